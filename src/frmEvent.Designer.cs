using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated]
    internal partial class frmEvent : System.Windows.Forms.Form
    {

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEvent));
            OK = new System.Windows.Forms.Button();
            Cancel = new System.Windows.Forms.Button();
            Label1 = new System.Windows.Forms.Label();
            txtParams = new System.Windows.Forms.TextBox();
            Label2 = new System.Windows.Forms.Label();
            txtExe = new System.Windows.Forms.TextBox();
            Label3 = new System.Windows.Forms.Label();
            cmbEvent = new System.Windows.Forms.ComboBox();
            btnExe = new System.Windows.Forms.Button();
            Label4 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            txtText = new System.Windows.Forms.TextBox();
            lText = new System.Windows.Forms.Label();
            cmbDirection = new System.Windows.Forms.ComboBox();
            Label6 = new System.Windows.Forms.Label();
            cmbExternal = new System.Windows.Forms.ComboBox();
            Label7 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // OK
            // 
            OK.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            OK.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            OK.Location = new System.Drawing.Point(282, 346);
            OK.Name = "OK";
            OK.Size = new System.Drawing.Size(101, 29);
            OK.TabIndex = 20;
            OK.Text = "OK";
            OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            Cancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Cancel.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Cancel.Location = new System.Drawing.Point(394, 346);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(101, 29);
            Cancel.TabIndex = 21;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.BackColor = System.Drawing.Color.Transparent;
            Label1.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label1.Location = new System.Drawing.Point(13, 17);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(39, 15);
            Label1.TabIndex = 0;
            Label1.Text = "&Event:";
            // 
            // txtParams
            // 
            txtParams.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            txtParams.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            txtParams.Location = new System.Drawing.Point(121, 238);
            txtParams.Name = "txtParams";
            txtParams.Size = new System.Drawing.Size(374, 23);
            txtParams.TabIndex = 12;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.BackColor = System.Drawing.Color.Transparent;
            Label2.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label2.Location = new System.Drawing.Point(13, 241);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(69, 15);
            Label2.TabIndex = 11;
            Label2.Text = "Para&meters:";
            // 
            // txtExe
            // 
            txtExe.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            txtExe.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            txtExe.Location = new System.Drawing.Point(121, 143);
            txtExe.Name = "txtExe";
            txtExe.Size = new System.Drawing.Size(343, 23);
            txtExe.TabIndex = 9;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.BackColor = System.Drawing.Color.Transparent;
            Label3.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label3.Location = new System.Drawing.Point(13, 147);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(56, 15);
            Label3.TabIndex = 8;
            Label3.Text = "&Program:";
            // 
            // cmbEvent
            // 
            cmbEvent.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            cmbEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbEvent.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            cmbEvent.FormattingEnabled = true;
            cmbEvent.Location = new System.Drawing.Point(121, 13);
            cmbEvent.Name = "cmbEvent";
            cmbEvent.Size = new System.Drawing.Size(374, 23);
            cmbEvent.TabIndex = 1;
            // 
            // btnExe
            // 
            btnExe.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            btnExe.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            btnExe.Location = new System.Drawing.Point(469, 143);
            btnExe.Name = "btnExe";
            btnExe.Size = new System.Drawing.Size(28, 25);
            btnExe.TabIndex = 10;
            btnExe.Text = "...";
            btnExe.UseVisualStyleBackColor = true;
            // 
            // Label4
            // 
            Label4.BackColor = System.Drawing.Color.Transparent;
            Label4.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label4.Location = new System.Drawing.Point(118, 264);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(383, 73);
            Label4.TabIndex = 66;
            Label4.Text = "Enter the web page (including HTTP://) or parameter to pass to the executable. E.g: -Caller=%Call\\CallerContact\\Tel%";
            Label4.UseMnemonic = false;
            // 
            // Label5
            // 
            Label5.BackColor = System.Drawing.Color.Transparent;
            Label5.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label5.Location = new System.Drawing.Point(118, 170);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(383, 65);
            Label5.TabIndex = 67;
            Label5.Text = "Enter the full path of the program to run. To launch a browser window, leave this box blank.";
            Label5.UseMnemonic = false;
            // 
            // txtText
            // 
            txtText.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            txtText.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            txtText.Location = new System.Drawing.Point(121, 113);
            txtText.Name = "txtText";
            txtText.Size = new System.Drawing.Size(374, 23);
            txtText.TabIndex = 7;
            // 
            // lText
            // 
            lText.AutoSize = true;
            lText.BackColor = System.Drawing.Color.Transparent;
            lText.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            lText.Location = new System.Drawing.Point(13, 117);
            lText.Name = "lText";
            lText.Size = new System.Drawing.Size(32, 15);
            lText.TabIndex = 6;
            lText.Text = "&Text:";
            // 
            // cmbDirection
            // 
            cmbDirection.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            cmbDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbDirection.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            cmbDirection.FormattingEnabled = true;
            cmbDirection.Location = new System.Drawing.Point(121, 46);
            cmbDirection.Name = "cmbDirection";
            cmbDirection.Size = new System.Drawing.Size(374, 23);
            cmbDirection.TabIndex = 3;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.BackColor = System.Drawing.Color.Transparent;
            Label6.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label6.Location = new System.Drawing.Point(13, 51);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(58, 15);
            Label6.TabIndex = 2;
            Label6.Text = "&Direction:";
            // 
            // cmbExternal
            // 
            cmbExternal.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            cmbExternal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbExternal.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            cmbExternal.FormattingEnabled = true;
            cmbExternal.Location = new System.Drawing.Point(121, 80);
            cmbExternal.Name = "cmbExternal";
            cmbExternal.Size = new System.Drawing.Size(374, 23);
            cmbExternal.TabIndex = 5;
            // 
            // Label7
            // 
            Label7.AutoSize = true;
            Label7.BackColor = System.Drawing.Color.Transparent;
            Label7.Font = new System.Drawing.Font("Segoe UI", 9.0f);
            Label7.Location = new System.Drawing.Point(13, 84);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(35, 15);
            Label7.TabIndex = 4;
            Label7.Text = "Ca&lls:";
            // 
            // frmEvent
            // 
            AcceptButton = OK;
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = Cancel;
            ClientSize = new System.Drawing.Size(513, 389);
            Controls.Add(cmbExternal);
            Controls.Add(Label7);
            Controls.Add(cmbDirection);
            Controls.Add(Label6);
            Controls.Add(txtText);
            Controls.Add(lText);
            Controls.Add(Label4);
            Controls.Add(txtParams);
            Controls.Add(Label2);
            Controls.Add(Label5);
            Controls.Add(btnExe);
            Controls.Add(cmbEvent);
            Controls.Add(txtExe);
            Controls.Add(Label3);
            Controls.Add(Label1);
            Controls.Add(Cancel);
            Controls.Add(OK);
            Font = new System.Drawing.Font("Segoe UI", 9.0f);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmEvent";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Event";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();

        }

        internal System.Windows.Forms.Button OK;
        internal System.Windows.Forms.Button Cancel;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox txtParams;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.TextBox txtExe;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.ComboBox cmbEvent;
        internal System.Windows.Forms.Button btnExe;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.TextBox txtText;
        internal System.Windows.Forms.Label lText;
        internal System.Windows.Forms.ComboBox cmbDirection;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.ComboBox cmbExternal;
        internal System.Windows.Forms.Label Label7;
    }
}
