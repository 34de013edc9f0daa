/*
 * Shows an update prompt whose title, icon, description and second button depend on the
 * UpdateAction, then downloads the installer and starts it. The first click on btnUpdateNow starts
 * an asynchronous WebClient download into a file named in _TempFile. Progress events drive
 * progressBar1, and the completion handler uses BeginInvoke to run DownloadNewVersionComplete,
 * which copies _TempFile into _DownloadedFile and relabels the button. A second click then closes
 * the form, starts the file with the runas verb and asks the tray menu to quit. The second button
 * stores the remote version in the registry for the Notify case, then closes the form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace UCClientUI
{
    public partial class frmUpdatesAvailable : Form
    {
        #region Private Variables

        /// <summary>
        /// Chooses the texts and icon, and whether btnRemindLater is shown.
        /// </summary>
        private UpdateAction _Action;
        /// <summary>
        /// Supplies the product "Name" shown on the form and the "UpdateUrl" to download from.
        /// </summary>
        private UCClient.dbPacket _Version;
        /// <summary>
        /// Written to the registry when a Notify prompt is dismissed.
        /// </summary>
        private string _RuleRemoteVersion;
        /// <summary>
        /// Stays null until a download completes. Once set, btnUpdateNow starts this file instead
        /// of downloading.
        /// </summary>
        private string _DownloadedFile;
        /// <summary>
        /// Set when a download starts. It is copied into _DownloadedFile only on success.
        /// </summary>
        private string _TempFile;

        #endregion 

        #region Constructors

        /// <summary>
        /// Show a dialog box which supports updatings in one click
        /// </summary>
        /// <param name="Action">Update Action to display</param>
        /// <param name="Version">Package information</param>
        public frmUpdatesAvailable(UpdateAction Action, UCClient.dbPacket Version, string RuleRemoteVersion)
        {
            InitializeComponent();

            // Runs before the texts below are assigned, so those texts are translated one by one
            // through QT.
            UCClientUi.Translate(this);

            this._Action = Action;
            this._Version = Version;
            this._RuleRemoteVersion = RuleRemoteVersion;

            // We need to setup the dialog with the appropriate messages and banner image
            Color bodyColor = ColorTranslator.FromHtml(libBranding.GetBrandingText("SuiteBackgroundColor", "#ffffff"));
            Image bannerImage = libBranding.GetBrandingImage("SuiteLogo");

            if (bannerImage != null)
            {
                // With a 120-pixel logo the bar is 160 pixels high, leaving 20 pixels above and
                // below the image. Any logo 90 pixels high or less gets a 90-pixel bar.
                int barHeight = 90;
                if (bannerImage.Height > 90)
                {
                    barHeight = bannerImage.Height + 40;
                }

                // Adjust the controls to support the graphic
                this.Height += barHeight;
                pnlBranding.Height = barHeight;
                pnlBranding.Width = this.Width;
                pnlBranding.BackColor = bodyColor;

                pbBrandingImage.BackColor = bodyColor;
                pbBrandingImage.Image = bannerImage;
                pbBrandingImage.Height = bannerImage.Height;
                pbBrandingImage.Width = bannerImage.Width;
                pbBrandingImage.Top = (barHeight / 2) - (bannerImage.Height / 2);
                // Setting Left equal to Top makes the left inset the same as the vertical margin.
                pbBrandingImage.Left = pbBrandingImage.Top;

                // The side bar and the content panel move below the banner and fill the rest of
                // the form's new height.
                pnlSideBar.Top = pnlBranding.Height;
                pnlSideBar.Height = this.Height - pnlBranding.Height;
                pnlUpdateContent.Top = pnlBranding.Height;
                pnlUpdateContent.Height = this.Height - pnlBranding.Height;
                
            }

            this.lblProductDetails.Text = Convert.ToString(_Version.get_Value("Name"));

            // Only Notify and Remind set btnRemindLater.Tag, which its click handler reads. Force
            // hides that button, so closing is left to the download path.
            switch (_Action)
            {
                case UpdateAction.Notify:
                    this.lblUpdateTitle.Text = UCClientUi.QT("Optional update available");
                    this.pictureBoxUpdateType.Image = Resources.GetPicture("green_update");
                    this.lblUpdateDescription.Text = UCClientUi.QT("There is an optional update available. To ensure best performance it is recommended you upgrade this software.");
                    this.btnRemindLater.Text = UCClientUi.QT("&Ignore", true);
                    this.btnRemindLater.Tag = "notify";
                    break;
                case UpdateAction.Remind:
                    this.lblUpdateTitle.Text = UCClientUi.QT("Recommended update available");
                    this.pictureBoxUpdateType.Image = Resources.GetPicture("orange_update");
                    this.lblUpdateDescription.Text = UCClientUi.QT("There is a recommended update available. To ensure system stability we recommend you install it as soon as possible.");
                    this.btnRemindLater.Text = UCClientUi.QT("&Remind me later", true);
                    this.btnRemindLater.Tag = "remind";
                    break;
                case UpdateAction.Force:
                    this.lblUpdateTitle.Text = UCClientUi.QT("Mandatory update required");
                    this.pictureBoxUpdateType.Image = Resources.GetPicture("red_update");
                    this.lblUpdateDescription.Text = UCClientUi.QT("There is a mandatory update available. This is a critical update so it should be installed now.");
                    this.btnRemindLater.Visible = false;
                    break;
            }
        }

        #endregion 

        #region Events

        private void btnUpdateNow_Click(object sender, EventArgs e)
        {
            // We stop a topmost if we have an installation to run, otherwise its very annoying and ties up the system.
            this.TopMost = false;

            // The button is disabled for the duration of the download and comes back on either
            // completion or failure.
            if (this._DownloadedFile == null)
            {
                btnUpdateNow.Enabled = false;
                DownloadNewVersion(_Version.get_Value("UpdateUrl"));
            }
            else
            {
                this.Close();
                try
                {
                    ProcessStartInfo pi = new ProcessStartInfo();
                    pi.FileName = Convert.ToString(_DownloadedFile);
                    pi.UseShellExecute = true;
                    // The runas verb, with shell execute, asks Windows to start the installer
                    // elevated.
                    pi.Verb = "runas";
                    // Process.Start returns null when no new process was started. Otherwise the
                    // application is told to quit so the installer can run.
                    if (!Object.ReferenceEquals(System.Diagnostics.Process.Start(pi), null))
                    {
                        UCClientUi.gTrayMenu3.RaiseAction("Quit", null);
                    }
                    else
                    {
                        Interaction.MsgBox(UCClientUi.QT("Could not upgrade. Please speak to your administrator."), MsgBoxStyle.Exclamation, Common.gAppDisplayName);
                    }
                }
                catch (Exception ex)
                {
                    // Covers failures to start the file, such as the elevation prompt being
                    // declined.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        public void DownloadNewVersion(object state)
        {
            // The state argument is converted to the download URL string.
            string DownloadPackageUrl = Convert.ToString(state);

            WebClient myWebClient = new WebClient();
            myWebClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(myWebClient_DownloadProgressChanged);
            myWebClient.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(myWebClient_DownloadFileCompleted);

            // The file is downloaded to the internet cache
            this._TempFile = Environment.GetFolderPath(Environment.SpecialFolder.InternetCache) + "\\" + Common.gAppName + "-" + Strings.Left(Common.GetGuid(true), 8) + ".exe";
            // DownloadFileAsync returns at once; progress and completion arrive later through the
            // two handlers.
            myWebClient.DownloadFileAsync(new Uri(DownloadPackageUrl), this._TempFile);
        }

        // Display progress of the download
        private void myWebClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The download can outlive the form, so events after it has closed are ignored.
            if (this.IsDisposed)
                return;

            // The bar is visible only strictly between 0 and 100 percent, so it hides at both 0
            // and 100.
            this.progressBar1.Visible = e.ProgressPercentage > 0 && e.ProgressPercentage < 100;
            this.progressBar1.Value = Convert.ToInt32(e.ProgressPercentage);
        }

        // a file has been Downloaded
        private void myWebClient_DownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (this.IsDisposed)
                return;

            // On a cancel or an error, _DownloadedFile stays null and the button is enabled again,
            // so the next click downloads again.
            if (e.Cancelled || e.Error != null)
            {
                this.BeginInvoke(new MethodInvoker(delegate { btnUpdateNow.Enabled = true; }));
                return;
            }

            // Queues the completion step on the thread that owns the form.
            this.BeginInvoke(new Delegate_DownloadNewVersionComplete(DownloadNewVersionComplete));
        }

        public delegate void Delegate_DownloadNewVersionComplete();

        public void DownloadNewVersionComplete()
        {
            // From now on btnUpdateNow launches this file instead of downloading.
            this._DownloadedFile = this._TempFile;

            WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());

            btnUpdateNow.Text = UCClientUi.QT("Up&date now");
            btnUpdateNow.Enabled = true;

            // For users who are not administrators, the button shows the elevation shield.
            // BCM_SETSHIELD only takes effect on buttons with FlatStyle.System.
            if (!pricipal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                btnUpdateNow.FlatStyle = FlatStyle.System;
                Win32.SendMessage(Common.ConvertToInt32(btnUpdateNow.Handle), (int)Win32.Messages.BCM_SETSHIELD, 0, -1);
            }

        }



        private void btnRemindLater_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Notify prompt ("Ignore") stores the version. "Remind me later" just
                // closes. Any exception here is logged through DealError, and the form closes
                // either way.
                if (((Button)sender).Tag.ToString() == "notify")
                {
                    My.Computer.Registry.SetValue("HKEY_CURRENT_USER\\Software\\UC", "UpdateNotifed", this._RuleRemoteVersion);
                }
            }
            catch (Exception ex)
            {
                Common.DealError("Write Registry UpdateNotifed - Exception " + ex.Message);
            }

            
            this.Close();

        }

        #endregion 
    }

}
