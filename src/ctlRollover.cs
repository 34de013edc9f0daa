/*
 * A PictureBox acting as an image button that picks its picture from Resources by the
 * RolloverImage base name plus a state suffix: Enabled, Disabled, Hover or Click. Mouse, enable
 * and visibility events each call SetPicture with the state that fits. Setting RolloverImage
 * redraws at once.
 */
using System;
using System.Windows.Forms;

using Microsoft.VisualBasic;
using UCClient;
using UCClientUI;
namespace UCClientUI
{
    [Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public class ctlRollover : PictureBox
    {
        public ctlRollover()
        {
            this.MouseUp += ctlRollover_MouseUp;
            this.MouseLeave += ctlRollover_MouseLeave;
            this.MouseEnter += ctlRollover_MouseEnter;
            this.MouseDown += ctlRollover_MouseDown;
            // Visibility changes reuse the enable handler to refresh the resting image.
            this.VisibleChanged += ctlRollover_EnabledChanged;
            this.EnabledChanged += ctlRollover_EnabledChanged;
            this.Cursor = Cursors.Hand;
        }
        #region "Interface"

        private string m_RolloverImage = "";

        public string RolloverImage
        {
            get { return m_RolloverImage; }
            set { m_RolloverImage = value; SetPicture(this.Enabled ? "Enabled" : "Disabled"); }
        }

        private void ctlRollover_EnabledChanged(object sender, System.EventArgs e)
        {
            SetPicture(this.Enabled ? "Enabled" : "Disabled");
        }

        private void ctlRollover_MouseDown(object sender, MouseEventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            SetPicture("Click");
        }

        private void ctlRollover_MouseEnter(object sender, System.EventArgs e)
        {
            if (!this.Enabled)
            {
                return;
            }

            SetPicture("Hover");
        }

        private void ctlRollover_MouseLeave(object sender, System.EventArgs e)
        {
            SetPicture(this.Enabled ? "Enabled" : "Disabled");
        }

        private void ctlRollover_MouseUp(object sender, MouseEventArgs e)
        {
            // On release the image goes back to hover if the button is enabled.
            SetPicture(this.Enabled ? "Hover" : "Disabled");
        }

        /// <summary>
        /// A missing Click image falls back to Hover, and a missing Hover image falls back to
        /// Enabled.
        /// </summary>
        private void SetPicture(string sText)
        {
            System.Drawing.Image x = null;

            x = Resources.GetPicture(m_RolloverImage + sText);
            if (x == null)
            {
                switch (Strings.UCase(sText))
                {
                    case "CLICK":
                        x = Resources.GetPicture(m_RolloverImage + "Hover");
                        break;
                    case "HOVER":
                        x = Resources.GetPicture(m_RolloverImage + "Enabled");
                        break;
                }
            }
            // Any state still without an image, including Disabled and a Click whose Hover is also
            // missing, ends on the Enabled image.
            if (x == null)
            {
                x = Resources.GetPicture(m_RolloverImage + "Enabled");
            }

            Image = x;
        }

        #endregion
    }
}
