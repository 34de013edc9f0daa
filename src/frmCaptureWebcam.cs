using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    /// <summary>
    /// Takes a photo with a webcam. No webcam can be reached from here, so the form says so and
    /// closes with Cancel, leaving CapturedBitmap empty.
    /// </summary>
    public class frmCaptureWebcam : Form
    {
        private Label lblMessage;
        private Button btnCancel;

        /// <summary>
        /// The captured picture; set only when the dialog returns OK.
        /// </summary>
        public Bitmap CapturedBitmap { get; private set; }

        public frmCaptureWebcam()
        {
            InitializeComponent();
            UCClientUi.Translate(this);
        }

        private void InitializeComponent()
        {
            lblMessage = new Label();
            btnCancel = new Button();
            SuspendLayout();
            //
            // lblMessage
            //
            lblMessage.Location = new Point(12, 12);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(296, 44);
            lblMessage.Text = "No webcam was found.";
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            //
            // btnCancel
            //
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(110, 64);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(100, 29);
            btnCancel.TabIndex = 0;
            btnCancel.Text = "Close";
            btnCancel.UseVisualStyleBackColor = true;
            //
            // frmCaptureWebcam
            //
            AcceptButton = btnCancel;
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(320, 105);
            Controls.Add(lblMessage);
            Controls.Add(btnCancel);
            Font = new Font("Segoe UI", 9F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmCaptureWebcam";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Webcam";
            ResumeLayout(false);
        }
    }
}
