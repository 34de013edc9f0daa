/*
 * Login dialog that can be shown more than once. AttemptConnect shows it up to three times,
 * calling gSession.AutoConnect with the trimmed user and password and repeating only after an
 * INVALIDUSER failure; AttemptLogin shows it once and calls gSession.Login. Cancel returns
 * FAILURE/ABORTED without calling the session.
 */
using System;
using System.Windows.Forms;
using UCClient;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	partial class frmLogin : Form
	{

		public frmLogin()
		{
			Load += new EventHandler(frmLogin_Load);
			InitializeComponent();
		}

        private void OK_Click(System.Object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void Cancel_Click(System.Object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		public dbResult AttemptConnect(string sServer, string sApplication, string sUser, string sPassword, string sResource)
		{
			dbResult objResult = null;
			
			const int MaxAttempt = 3;
			
			int nAttempt = MaxAttempt;

			// With MaxAttempt 3 the test passes at 3, 2 and 1, so three dialogs; after a third
			// INVALIDUSER the failed result is returned.
			while (nAttempt-- > 0)
			{
				DialogResult res = ShowDialog();
							
				// Trimmed values are written back, so a repeated dialog shows them.
				txtUser.Text = Strings.Trim(txtUser.Text);
				txtPassword.Text = Strings.Trim(txtPassword.Text);

				if (res == DialogResult.OK)
				{
					objResult = UCClientUi.gSession.AutoConnect(sServer, sApplication, txtUser.Text, txtPassword.Text, sResource);
				}
				else
				{
					return new dbResult("FAILURE", "ABORTED");
				}

				if (objResult.Success | (objResult.ErrorCode != "INVALIDUSER"))
				{
					break;
				}
			}
			
			return objResult;
		}
		
		public dbResult AttemptLogin(string sApplication)
		{
			DialogResult res = ShowDialog();
						
			txtUser.Text = Strings.Trim(txtUser.Text);
			txtPassword.Text = Strings.Trim(txtPassword.Text);
			
			if (res == DialogResult.OK)
			{
				return UCClientUi.gSession.Login(sApplication, txtUser.Text, txtPassword.Text);
			}

			return new dbResult("FAILURE", "ABORTED");
		}

		private void frmLogin_Load(System.Object sender, EventArgs e)
		{
			UCClientUi.Translate(this);
			txtUser.Focus();
		}
	}
	
}
