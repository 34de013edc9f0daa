/*
 * Selects the entry in setAppType whose name matches a CRM, falling back to LoadCrmConfig(""), and
 * declares callback delegate types for the form. A nested helper paints a control's clipped area
 * white.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using UCClient;

namespace UCClientUI {
    public partial class frmConfig3 : Form  { 
        #region Methods
        void ad() {
            LoadCrmConfig("");
        }
        public static class CustomPaint {
            public static void PaintSplitterWithHandle(object sender, PaintEventArgs p) {
                p.Graphics.FillRectangle(Brushes.White, p.ClipRectangle); // Draws a white background
            }
        }
        private void LoadContactSearchName(string crmName) {
            // Waits at most 10 seconds for the CRM info load unless m_CrmReady is already set; on
            // timeout or no match, control reaches the fallback below.
            if(m_CrmReady || crmInfoLoadAsync.AsyncWaitHandle.WaitOne( TimeSpan.FromSeconds( 10 ) )) {
                foreach(dbPacket addin in setAppType.AllItems) {
                    // Case-insensitive, so crmName "Foo" matches Name "addins.foo".
                    if(addin.get_Value("Name", null).ToString().Equals( "ADDINS." + crmName, StringComparison.OrdinalIgnoreCase )) {
                        // BeginInvoke moves the UI update to the form's thread, since this method
                        // may run off it.
                        BeginInvoke( (Action)(() => {
                            setAppType.SelectedItem = addin;
                        }) );
                        return;
                    }
                }
            }
            BeginInvoke( (Action)(() => {
                LoadCrmConfig("");
            }) );
        }
        #endregion
        public delegate void Delegate_VersionCheckComplete(dbPacket xVersion);
        public delegate void Delegate_DownloadNewVersionComplete(string sFile);
        public delegate void Udp_Set_Delegate(string sAddress);
        public delegate void Delegate_RenderSettingsCrm(object state);
    }
}
