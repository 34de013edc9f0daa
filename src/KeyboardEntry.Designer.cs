using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class KeyboardEntry : UserControl
    {

        // NOTE: Das folgende ist für den Windows Forms-Designer erforderlich
        // Sie kann mit dem Windows Forms-Designer modifiziert werden.  
        // Verwenden Sie nicht den Code-Editor zur Bearbeitung.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            Button3 = new Label();
            Button1 = new Label();
            Button3.Click += new EventHandler(Button_Click);
            Button3.MouseEnter += new EventHandler(Back_MouseEnter);
            Button3.MouseLeave += new EventHandler(Back_MouseLeave);
            Button1.Click += new EventHandler(Button_Click);
            Button1.MouseEnter += new EventHandler(Back_MouseEnter);
            Button1.MouseLeave += new EventHandler(Back_MouseLeave);
            pnlText = new Panel();
            picStatus = new PictureBox();
            txtText = new Label();
            txtText.GotFocus += new EventHandler(TextBox1_GotFocus);
            txtTel = new Label();
            txtName = new Label();
            txtHidden = new Label();
            Back3 = new Panel();
            Back1 = new Panel();
            pnlText.Paint += new PaintEventHandler(Back_Paint);
            Back2 = new Panel();
            Button2 = new Label();
            Button2.Click += new EventHandler(Button_Click);
            Button2.MouseEnter += new EventHandler(Back_MouseEnter);
            Button2.MouseLeave += new EventHandler(Back_MouseLeave);
            this.Resize += new EventHandler(KeyboardEntry_Resize);
            this.Disposed += new EventHandler(KeyboardEntry_Disposed);
            pnlText.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)picStatus).BeginInit();
            Back3.SuspendLayout();
            Back1.SuspendLayout();
            Back2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Button3
            // 
            Button3.BackColor = Color.FromArgb(192, 255, 255, 255);
            Button3.Dock = DockStyle.Fill;
            Button3.Enabled = false;
            Button3.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button3.ImageAlign = ContentAlignment.MiddleLeft;
            Button3.Location = new Point(0, 0);
            Button3.Name = "Button3";
            Button3.Size = new Size(139, 31);
            Button3.TabIndex = 33;
            Button3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // Button1
            // 
            Button1.BackColor = Color.FromArgb(192, 255, 255, 255);
            Button1.Dock = DockStyle.Fill;
            Button1.Enabled = false;
            Button1.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button1.ImageAlign = ContentAlignment.MiddleLeft;
            Button1.Location = new Point(0, 0);
            Button1.Name = "Button1";
            Button1.Size = new Size(139, 31);
            Button1.TabIndex = 32;
            Button1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlText
            // 
            pnlText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            pnlText.BackColor = Color.Transparent;
            pnlText.Controls.Add(picStatus);
            pnlText.Controls.Add(txtText);
            pnlText.Controls.Add(txtTel);
            pnlText.Controls.Add(txtName);
            pnlText.Location = new Point(0, 0);
            pnlText.Name = "pnlText";
            pnlText.Size = new Size(274, 113);
            pnlText.TabIndex = 3;
            // 
            // picStatus
            // 
            picStatus.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            picStatus.Location = new Point(220, 24);
            picStatus.Name = "picStatus";
            picStatus.Size = new Size(32, 32);
            picStatus.SizeMode = PictureBoxSizeMode.StretchImage;
            picStatus.TabIndex = 3;
            picStatus.TabStop = false;
            picStatus.Visible = false;
            // 
            // txtText
            // 
            txtText.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            txtText.BackColor = Color.White;
            txtText.FlatStyle = FlatStyle.System;
            txtText.Font = new Font("Arial Narrow", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtText.Location = new Point(10, 57);
            txtText.Margin = new Padding(0);
            txtText.Name = "txtText";
            txtText.Size = new Size(6, 25);
            txtText.TabIndex = 0;
            // 
            // txtTel
            // 
            txtTel.AutoSize = true;
            txtTel.BackColor = SystemColors.Control;
            txtTel.FlatStyle = FlatStyle.System;
            txtTel.Font = new Font("Arial Narrow", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtTel.ForeColor = Color.Silver;
            txtTel.Location = new Point(10, 36);
            txtTel.Name = "txtTel";
            txtTel.Size = new Size(0, 25);
            txtTel.TabIndex = 2;
            // 
            // txtName
            // 
            txtName.AutoSize = true;
            txtName.BackColor = SystemColors.Control;
            txtName.FlatStyle = FlatStyle.System;
            txtName.Font = new Font("Arial Narrow", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtName.ForeColor = Color.Silver;
            txtName.Location = new Point(10, 12);
            txtName.Name = "txtName";
            txtName.Size = new Size(0, 25);
            txtName.TabIndex = 1;
            // 
            // txtHidden
            // 
            txtHidden.AutoSize = true;
            txtHidden.BackColor = SystemColors.Control;
            txtHidden.FlatStyle = FlatStyle.System;
            txtHidden.Font = new Font("Arial Narrow", 15.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtHidden.ForeColor = Color.Black;
            txtHidden.Location = new Point(0, -2);
            txtHidden.Margin = new Padding(0);
            txtHidden.Name = "txtHidden";
            txtHidden.Size = new Size(0, 25);
            txtHidden.TabIndex = 3;
            txtHidden.Visible = false;
            // 
            // Back3
            // 
            Back3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Back3.BackColor = Color.FromArgb(99, 216, 99);
            Back3.Controls.Add(Button3);
            Back3.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Back3.Location = new Point(279, 70);
            Back3.Name = "Back3";
            Back3.Size = new Size(139, 31);
            Back3.TabIndex = 35;
            // 
            // Back1
            // 
            Back1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Back1.BackColor = Color.FromArgb(255, 82, 66);
            Back1.Controls.Add(Button1);
            Back1.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Back1.Location = new Point(279, 0);
            Back1.Name = "Back1";
            Back1.Size = new Size(139, 31);
            Back1.TabIndex = 34;
            // 
            // Back2
            // 
            Back2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Back2.BackColor = Color.FromArgb(192, 192, 255);
            Back2.Controls.Add(Button2);
            Back2.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Back2.Location = new Point(279, 35);
            Back2.Name = "Back2";
            Back2.Size = new Size(139, 31);
            Back2.TabIndex = 36;
            // 
            // Button2
            // 
            Button2.BackColor = Color.FromArgb(192, 255, 255, 255);
            Button2.Dock = DockStyle.Fill;
            Button2.Enabled = false;
            Button2.Font = new Font("Segoe UI", 9.0f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Button2.ImageAlign = ContentAlignment.MiddleLeft;
            Button2.Location = new Point(0, 0);
            Button2.Name = "Button2";
            Button2.Size = new Size(139, 31);
            Button2.TabIndex = 32;
            Button2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // KeyboardEntry
            // 
            this.AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(Back1);
            this.Controls.Add(Back2);
            this.Controls.Add(Back3);
            this.Controls.Add(pnlText);
            this.Controls.Add(txtHidden);
            this.Font = new Font("Segoe UI", 9.0f);
            this.Name = "KeyboardEntry";
            this.Size = new Size(422, 113);
            pnlText.ResumeLayout(false);
            pnlText.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)picStatus).EndInit();
            Back3.ResumeLayout(false);
            Back1.ResumeLayout(false);
            Back2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal System.Windows.Forms.Label txtText;
        internal System.Windows.Forms.Panel pnlText;
        internal System.Windows.Forms.Label Button3;
        internal System.Windows.Forms.Label Button1;
        internal System.Windows.Forms.Label txtName;
        internal System.Windows.Forms.Label txtTel;
        internal System.Windows.Forms.Label txtHidden;
        internal System.Windows.Forms.Panel Back3;
        internal System.Windows.Forms.Panel Back1;
        internal System.Windows.Forms.PictureBox picStatus;
        internal System.Windows.Forms.Panel Back2;
        internal System.Windows.Forms.Label Button2;
    }
}
