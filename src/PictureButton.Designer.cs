using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace UCClientUI 
{
    /// <summary>
    /// Provides a visual Picture Button
    /// </summary>
    /// <remarks>Has properties for Picture and Active state</remarks>
    public class PictureButton : System.Windows.Forms.Control
    {
        #region Private Variables

        private bool _Active;
        private bool _MouseOver;
        private bool _pressed = false;
        private System.Drawing.Image _IconImage;
        #endregion

        /// <summary>
        /// Applies styles to control
        /// </summary>
        /// <value>Create param structure</value>
        /// <returns>CreateParams</returns>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000;
                // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        #region Properties

        /// <summary>
        /// Stores if button is active
        /// </summary>
        /// <value>Active state</value>
        /// <returns>Boolean</returns>
        [System.ComponentModel.Category("Properties"), System.ComponentModel.Description("Button Active State.")]
        public bool Active
        {
            get
            {
                return _Active;
            }
            set
            {
                _Active = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Holds buttons icon image
        /// </summary>
        /// <value>Icon Image</value>
        /// <returns>Image</returns>
        [System.ComponentModel.Category("Images"), System.ComponentModel.Description("Transparent Icon.")]
        public System.Drawing.Image IconImage
        {
            get { return _IconImage; }
            set
            {
                _IconImage = value;
            }

        }
        #endregion

        protected override void OnMouseEnter(EventArgs e)
        {
            _MouseOver = true;
            this.Invalidate();
            this.Cursor = Cursors.Hand;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _MouseOver = false;
            this.Invalidate();
            this.Cursor = Cursors.Default;
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _pressed = true;
            this.Invalidate();
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            _pressed = false;
            this.Invalidate();
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Renders button control
        /// </summary>
        /// <param name="e">PaintEventArgs object</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Render background rectangle
            if (_MouseOver == true)
            {
                // Mouse hovering
                e.Graphics.FillRectangle(new SolidBrush(StyleProvider.TrayButtonHoverColor), e.ClipRectangle);
            }
            else if (_Active == true)
            {
                // Active
                e.Graphics.FillRectangle(new SolidBrush(StyleProvider.TrayButtonActiveColor), e.ClipRectangle);
            }
            else
            {
                // Normal
                e.Graphics.FillRectangle(new SolidBrush(StyleProvider.TrayButtonNormalColor), e.ClipRectangle);
            }

            // Render image if set
            if (_IconImage != null)
            {
                if(this.Width != 16)
                {
                    e.Graphics.DrawImage(_IconImage, (this.Width/2) - (_IconImage.Width/2), 11);
                }
                else
                {
                    e.Graphics.DrawImage(_IconImage, 0, 0);
                }
            }

            if(this.Text.Length > 0)
            {
                SizeF textsize = e.Graphics.MeasureString(this.Text, this.Font);
                float offset_x = (this.ClientSize.Width - textsize.Width)/2;
                float offset_y = (this.ClientSize.Height - textsize.Height)/2;

                e.Graphics.DrawString(this.Text, this.Font, new SolidBrush(this.ForeColor), offset_x, offset_y);
            }

            // Call base
            base.OnPaint(e);
        }
    }
}
