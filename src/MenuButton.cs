/*
 * Draws a menu-style button with an optional 32x32 icon, a title line and a word-wrapped
 * description, and picks its background colour from the pressed, active and hover state. The mouse
 * handlers set private flags and call Invalidate, so OnPaint redraws from those flags; the Title,
 * Description and Active setters also repaint, but setting IconImage does not. OnPaint also
 * resizes the control's height to fit the description. When the top-level control is a Form, it
 * changes that form's height and moves its Top by the same amount, which keeps the form's bottom
 * edge in place. Translate runs the title and description through the shared translator.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Resources;

namespace UCClientUI
{
    /// <summary>
    /// Provides a visual button that works like a menu option
    /// </summary>
    /// <remarks>Has properties for menu description and title</remarks>
    public class MenuButton : System.Windows.Forms.Control
    {
        #region Private Variables

        /// <summary>
        /// Set through Active. It outranks hover when the background is chosen, but a pressed
        /// button outranks it.
        /// </summary>
        private bool _Active;
        /// <summary>
        /// True between OnMouseEnter and OnMouseLeave, and read only by OnPaint.
        /// </summary>
        private bool _MouseOver;
        /// <summary>
        /// True between OnMouseDown and OnMouseUp. It overrides every other colour choice in
        /// OnPaint.
        /// </summary>
        private bool _MouseDown;
        private string _Title;
        private string _Description;
        private System.Drawing.Image _IconImage;

        #endregion
        

        #region Properties
        
        /// <summary>
        /// Holds the buttons Title.
        /// </summary>
        /// <value>Usual usage string</value>
        /// <returns>String</returns>
        [System.ComponentModel.Category("Properties"), System.ComponentModel.Description("Availibility Title.")]
        public string Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Holds the buttons Description.
        /// </summary>
        /// <value>Usual usage string</value>
        /// <returns>String</returns>
        [System.ComponentModel.Category("Properties"), System.ComponentModel.Description("Availibility Description.")]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
                Invalidate();
            }
        }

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
                Invalidate();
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
                // The new image appears on the next repaint, because this setter does not call
                // Invalidate.
                _IconImage = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the Menu Button
        /// </summary>
        public MenuButton()
            : base()
        {
            // Turn on DoubleBuffering
            DoubleBuffered = true;
        }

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
                // ORing the flag in keeps every extended style the base class already set.
                CreateParams cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000;
                // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _MouseOver = true;
            Invalidate();
            this.Cursor = Cursors.Hand;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            _MouseDown = true;
            Invalidate();
            this.Cursor = Cursors.Hand;
            base.OnMouseDown(e);
        }

        /// <summary>
        /// Resets the cursor to Default even while the pointer stays over the control. The hand
        /// cursor returns on the next mouse down or enter.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            _MouseDown = false;
            Invalidate();
            this.Cursor = Cursors.Default;
            base.OnMouseUp(e);
        }

        protected override void OnResize(System.EventArgs e)
        {
            // The whole layout in OnPaint depends on Width and Height, so any size change needs a
            // full redraw.
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _MouseOver = false;
            Invalidate();
            this.Cursor = Cursors.Default;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Renders button control
        /// </summary>
        /// <param name="e">PaintEventArgs object</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Determine colours of text to use
            Color titleSelectedColor = StyleProvider.TrayMenuTitleColor;
            Color descSelectedColor = StyleProvider.TrayMenuDescriptionColor;
            Color frameColor = Color.White;
            // The colour priority is pressed, then active, then hover, then white. For example,
            // hovering over an active, unpressed button shows MenuButtonActiveColor, not the hover
            // colour.
            if (_MouseOver)
            {
                frameColor = StyleProvider.MenuButtonHoverColor;
            }
            // Pressing also turns both the title and the description white.
            if (_MouseDown)
            {
                frameColor = StyleProvider.TrayButtonActiveColor;
                titleSelectedColor = Color.White;
                descSelectedColor = Color.White;
            }
            else
            {
                if (_Active)
                {
                    frameColor = StyleProvider.MenuButtonActiveColor;
                }
            }

            // Render background rectangle
            e.Graphics.FillRectangle(new SolidBrush(frameColor), e.ClipRectangle);


            // Work out vertical position of text
            int descTop = 0;
            // In left-to-right layout the icon starts at x = 15 (5 + leftBuffer), and the title
            // box starts at x = 56 (textLeft + leftBuffer).
            int leftBuffer = 10;
            int textLeft = 46;
            int rightBuffer = 25;
            int contentLeft = 5 + leftBuffer;
            StringFormat sf = new System.Drawing.StringFormat();
            if (RightToLeft.Yes == RightToLeft)
            {
                // This mirrors the icon to the right edge. With Width 300, contentLeft becomes 300
                // - 15 - 32 = 253, so the icon ends 15 pixels from the right. The text then starts
                // at 14 + 10 = 24 and is 300 - 14 - 10 - 57 = 219 wide, ending at 243, left of the
                // icon.
                contentLeft = this.Width - contentLeft - 32;
                sf.FormatFlags = StringFormatFlags.DirectionRightToLeft;
                rightBuffer += 32;
                textLeft -= 32;
            }

        
            // This is the vertical offset shared by the icon, title and description: 0 at a height
            // of 42, 8 at 57, and 4 at any other height. It uses the current height, which this
            // same method may change below.
            descTop = Height == 42 ? 0 : 4;
                
            if (Height == 57)
            {
                descTop = 8;
            }

            if (_IconImage != null)
            {
                // The icon is scaled to a 32x32 box whatever its own size.
                e.Graphics.DrawImage(_IconImage, contentLeft, 3 + descTop, 32, 32);
            }

            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            if (!string.IsNullOrEmpty(_Title))
            {
                SizeF sz = e.Graphics.MeasureString(_Title, StyleProvider.TrayMenuFont);
                // The title is clipped to a 20-pixel-high band at the top, shifted down by
                // descTop.
                e.Graphics.DrawString(_Title, StyleProvider.TrayMenuFont, new SolidBrush(titleSelectedColor), new Rectangle(textLeft + leftBuffer, descTop, Width - textLeft - leftBuffer - rightBuffer, 20), sf);
            }

            // Make sure we have description and use it for the subtitle
            if (!string.IsNullOrEmpty(_Description))
            {
                int descRightBuffer = 15;
                // With Width 300 in left-to-right layout, the description box is at x = 57 and y =
                // 20 + descTop, and is 300 - 46 - 10 - 25 - 15 = 204 wide.
                Rectangle descRect = new Rectangle(textLeft + 1 + leftBuffer, 20 + descTop, Width - textLeft - leftBuffer - rightBuffer - descRightBuffer, Height - (20 + descTop));
                Size descSize = new Size(Width - textLeft - leftBuffer - rightBuffer - descRightBuffer, Height - (20 + descTop));
                // Measures how tall the description is when wrapped to the box width. This height
                // decides the control's new Height.
                Size measuredSize = TextRenderer.MeasureText(_Description, StyleProvider.TrayMenuDescFont, descSize, TextFormatFlags.WordBreak);
                
                // Need to make sure we have sized the height so it fits the content
                int heightMod = this.Height;
                // The new height is the wrapped description height plus the 20-pixel title band,
                // descTop and a 10-pixel bottom margin. For example, a measured 30 with descTop 4
                // gives 64. Changing Height here raises OnResize, which invalidates again, so a
                // second paint follows.
                this.Height = measuredSize.Height + 20 + descTop + 10;

                // Now we need to update the parent
                if (this.TopLevelControl is Form && this.Height - heightMod != 0)
                {
                    ((Form)this.TopLevelControl).Height = ((Form)this.TopLevelControl).Height + (this.Height - heightMod);
                    ((Form)this.TopLevelControl).Top = ((Form)this.TopLevelControl).Top - (this.Height - heightMod);
                    // Both the control and the form are invalidated so they redraw at their new
                    // sizes.
                    this.Invalidate();
                    ((Form)TopLevelControl).Invalidate();
                }

                // The drawing box adds descRightBuffer back, so DrawString gets 15 more pixels
                // than the wrap width used to compute the height.
                Rectangle rect = new Rectangle(descRect.X, descRect.Y, descRect.Width + descRightBuffer, descRect.Height);
                e.Graphics.DrawString(_Description, StyleProvider.TrayMenuDescFont, new SolidBrush(descSelectedColor), rect, sf);
            }

            // Runs after the custom drawing, so Paint event handlers draw on top of it.
            base.OnPaint(e);
        }


        /// <summary>
        /// The title is translated with true as the second argument and the description with false.
        /// Each setter invalidates, so the translated text shows on the next paint.
        /// UCClientUi.Translate then handles the control itself.
        /// </summary>
        public void Translate()
        {
            this.Title = UCClientUi.gTranslate.Translate(this.Title, true);
            this.Description = UCClientUi.gTranslate.Translate(this.Description, false);
            UCClientUi.Translate(this);
        }

    }
}
