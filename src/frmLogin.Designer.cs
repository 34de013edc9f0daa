using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated]
    internal partial class frmLogin : System.Windows.Forms.Form
    {

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmLogin));
            OK = new System.Windows.Forms.Button();
            OK.Click += new System.EventHandler(OK_Click);
            Cancel = new System.Windows.Forms.Button();
            Cancel.Click += new System.EventHandler(Cancel_Click);
            Advanced = new System.Windows.Forms.Button();
            Label1 = new System.Windows.Forms.Label();
            Label2 = new System.Windows.Forms.Label();
            chkRemember = new System.Windows.Forms.CheckBox();
            txtUser = new System.Windows.Forms.TextBox();
            txtPassword = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // OK
            // 
            OK.Location = new System.Drawing.Point(353, 43);
            OK.Name = "OK";
            OK.Size = new System.Drawing.Size(101, 27);
            OK.TabIndex = 5;
            OK.Text = "OK";
            OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Cancel.Location = new System.Drawing.Point(353, 76);
            Cancel.Name = "Cancel";
            Cancel.Size = new System.Drawing.Size(101, 27);
            Cancel.TabIndex = 6;
            Cancel.Text = "Cancel";
            Cancel.UseVisualStyleBackColor = true;
            // 
            // Advanced
            // 
            Advanced.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Advanced.Location = new System.Drawing.Point(353, 110);
            Advanced.Name = "Advanced";
            Advanced.Size = new System.Drawing.Size(101, 27);
            Advanced.TabIndex = 7;
            Advanced.Text = "&Advanced >>";
            Advanced.UseVisualStyleBackColor = true;
            Advanced.Visible = false;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.BackColor = System.Drawing.Color.Transparent;
            Label1.Location = new System.Drawing.Point(22, 48);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(33, 15);
            Label1.TabIndex = 0;
            Label1.Text = "&User:";
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.BackColor = System.Drawing.Color.Transparent;
            Label2.Location = new System.Drawing.Point(22, 82);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(60, 15);
            Label2.TabIndex = 2;
            Label2.Text = "&Password:";
            // 
            // chkRemember
            // 
            chkRemember.AutoSize = true;
            chkRemember.BackColor = System.Drawing.Color.Transparent;
            chkRemember.Location = new System.Drawing.Point(111, 114);
            chkRemember.Name = "chkRemember";
            chkRemember.Size = new System.Drawing.Size(137, 19);
            chkRemember.TabIndex = 4;
            chkRemember.Text = "&Remember password";
            chkRemember.UseVisualStyleBackColor = false;
            // 
            // txtUser
            // 
            txtUser.Location = new System.Drawing.Point(111, 45);
            txtUser.Name = "txtUser";
            txtUser.Size = new System.Drawing.Size(213, 23);
            txtUser.TabIndex = 1;
            // 
            // txtPassword
            // 
            txtPassword.Location = new System.Drawing.Point(111, 78);
            txtPassword.Name = "txtPassword";
            txtPassword.Size = new System.Drawing.Size(213, 23);
            txtPassword.TabIndex = 3;
            txtPassword.UseSystemPasswordChar = true;
            // 
            // frmLogin
            // 
            AcceptButton = OK;
            AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            CancelButton = Cancel;
            ClientSize = new System.Drawing.Size(481, 182);
            Controls.Add(txtPassword);
            Controls.Add(txtUser);
            Controls.Add(chkRemember);
            Controls.Add(Label2);
            Controls.Add(Label1);
            Controls.Add(Advanced);
            Controls.Add(Cancel);
            Controls.Add(OK);
            Font = new System.Drawing.Font("Segoe UI", 9.0f);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmLogin";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Login";
            TopMost = true;
            ResumeLayout(false);
            PerformLayout();

        }

        private System.Windows.Forms.Button OK;
        private System.Windows.Forms.Button Cancel;
        internal System.Windows.Forms.Button Advanced;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.CheckBox chkRemember;
        internal System.Windows.Forms.TextBox txtUser;
        internal System.Windows.Forms.TextBox txtPassword;
    }
}
