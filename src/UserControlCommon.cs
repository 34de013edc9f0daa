/*
 * Static helpers shared by the client's WinForms controls. They cover feature switches held in
 * static fields, composing and resizing icon bitmaps, choosing presence icons, sizing grid rows
 * and flow panels, painting a call-state strip on a panel, and drawing rounded rectangles. All
 * state is static and nothing here is tied to an instance. GetPresenceIcon32 reads
 * CommPilotEnabled to choose its icon set. FillRoundRectangle and DrawRoundRectangle both build
 * their outline through GetRoundedRect, which passes to GetCapsule when the radius is too large
 * for straight edges.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data.SqlTypes;
using UCClient;
using UCClientUI.Properties;

namespace UCClientUI

{
    public class UserControlCommon
    {
        #region Members

        #region feature settings

        /// <summary>
        /// Process-wide switches that any code can set. Within this class only CommPilotEnabled is
        /// read, so changing it switches the presence icon set for every later GetPresenceIcon32
        /// call.
        /// </summary>
        public static bool Presence_HistoryEnabled = false;
        public static bool Presence_ChatEnabled = false;
        public static bool CallHistory_ShowDuration = true;
        public static bool CommPilotEnabled = false;
        public static bool FirstPartyOnly = false;
        public static bool Basic = false;
        public static bool ExtendedSupport = false;

        /// <summary>
        /// Created once at type initialization and shared through this static field.
        /// </summary>
        public static dbPacket Caps = new dbPacket();

        #endregion

        #endregion

        #region Constructor
        #endregion

        /// <summary>
        /// Same signature as SetStatusPanel, so that method can re-post itself onto the panel's UI
        /// thread through BeginInvoke.
        /// </summary>
        public delegate void Delegate_SetStatusPanel(string State, Panel aPanel, bool FlashOn, bool DND, string Forward);

        /// <summary>
        /// True only when the control is hosted on a form and that form is the application's active
        /// form. A control not yet on a form, a form behind another one, or an application without
        /// focus (ActiveForm is null) all give false.
        /// </summary>
        public static bool ParentFormActive(Control aControl)
        {
            Form parentForm = aControl.FindForm();
            if (parentForm != null)
            {
                if (parentForm == Form.ActiveForm)
                    return true;
                else
                    return false;
            }
            else return false;
        }

        /// <summary>
        /// Draws Icon centred on a new copy of Background, so the caller's background bitmap is
        /// left untouched. A null Icon returns the plain copy.
        /// </summary>
        public static Bitmap GetCRMIcon(Bitmap Background, Bitmap Icon, bool bMulti)
        {
            Bitmap CompositeImage = null;
            int x;
            int y;

            CompositeImage = new Bitmap((Image)Background);
            using (Graphics aGraphics = Graphics.FromImage(CompositeImage))
            {
                aGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

                if (Icon != null)
                {
                    // Integer division centres the icon. A 32x32 background with a 16x16 icon
                    // gives x = y = 16 - 8 = 8. With a 15-pixel icon it gives 16 - 7 = 9, so odd
                    // sizes lean right and down.
                    x = (Background.Width / 2) - (Icon.Width / 2);
                    y = (Background.Height / 2) - (Icon.Height / 2);

                    // Multi mode draws two copies, each shrunk by 2 pixels and offset 4 pixels
                    // apart, to suggest a stack. For the 16x16 example these are 14x14 copies at
                    // (7,7) and (11,11).
                    if (bMulti)
                    {
                        aGraphics.DrawImage(Icon, new Rectangle(x - 1, y - 1, (int)(Icon.Width - 2), (int)(Icon.Height - 2)));
                        aGraphics.DrawImage(Icon, new Rectangle(x + 3, y + 3, (int)(Icon.Width - 2), (int)(Icon.Height - 2)));
                    }
                    else
                    {
                        aGraphics.DrawImage(Icon, new Point(x, y));
                    }
                }
            }
            return CompositeImage;
        }

        /// <summary>
        /// Builds a 16x16 transparent canvas. A single icon is drawn at native size from the
        /// top-left corner, so anything larger than 16 pixels is clipped.
        /// </summary>
        public static Bitmap GetCRMIcon16(Bitmap Icon, bool bMulti)
        {
            Bitmap CompositeImage = new Bitmap(16, 16);
            int x;
            int y;

            // Multi mode first rescales to 8x8 into a new bitmap held only in the local variable,
            // so the caller's bitmap is not changed. The two copies at (0,0) and (4,4) then
            // overlap by a 4-pixel square.
            if (bMulti)
                Icon = new Bitmap((Image)Icon, new Size(8, 8));

            using (Graphics aGraphics = Graphics.FromImage(CompositeImage))
            {
                aGraphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;

                if (Icon != null)
                {   
                    x = 0;
                    y = 0;
                    if (bMulti)
                    {
                        aGraphics.DrawImage(Icon, x, y, Icon.Width, Icon.Height);
                        aGraphics.DrawImage(Icon, x + 4, y + 4, Icon.Width, Icon.Height);
                    }
                    else
                    {
                        aGraphics.DrawImage(Icon, new Point(x, y));
                    }
                }
            }
            return CompositeImage;
        }

        /// <summary>
        /// Maps an availability keyword to a 32-pixel icon with exact, case-sensitive matching. The
        /// normal set has ten states from embedded resources. The alternative set has five keywords
        /// plus the empty string, loaded by name through libBranding. Any other value, including
        /// null, returns null. For example, "HOLIDAY" yields null once CommPilotEnabled is true.
        /// </summary>
        public static Bitmap GetPresenceIcon32(string sAvailability)
        {
            Bitmap aBitmap = null;

            if (!CommPilotEnabled)
            {
                switch (sAvailability)
                {
                    case "AVAILABLE":
                        aBitmap = Properties.Resources.Availability_Available32;
                        break;
                    case "AWAY":
                        aBitmap = Properties.Resources.Availability_Away32;
                        break;
                    case "BREAK":
                        aBitmap = Properties.Resources.Availability_Break32;
                        break;
                    case "BUSY":
                        aBitmap = Properties.Resources.Availability_Busy32;
                        break;
                    case "HOLIDAY":
                        aBitmap = Properties.Resources.Availability_Holiday32;
                        break;
                    case "IDLE":
                        aBitmap = Properties.Resources.Availability_Idle32;
                        break;
                    case "NOTWORKTIME":
                        aBitmap = Properties.Resources.Availability_NotWorktime32;
                        break;
                    case "TRAVELING":
                        aBitmap = Properties.Resources.Availability_Traveling32;
                        break;
                    case "UNAVAILABLE":
                        aBitmap = Properties.Resources.Availability_Unavailable32;
                        break;
                    case "WEBINAR":
                        aBitmap = Properties.Resources.Availability_Webinar32;
                        break;
                }
            }
            else
            {
                switch (sAvailability)
                {
                    case "AVAILABLE":
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("CommPilot_Available32");
                        break;
                    case "BUSY":
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("CommPilot_Busy32");
                        break;
                    case "AWAY":
                        // In this set "AWAY" is shown with the out-of-office image.
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("CommPilot_OutOfOffice32");
                        break;
                    case "UNAVAILABLE":
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("CommPilot_Unavailable32");
                        break;
                    case "NONE":
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("CommPilot_None32");
                        break;
                    case "":
                        aBitmap = (Bitmap)libBranding.GetBrandingImage("Blank1");
                        break;
                }
            }

            return aBitmap;
        }

        /// <summary>
        /// Stretches the image to exactly width by height without keeping the aspect ratio, and
        /// returns null for a null image.
        /// </summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            if (image != null)
            {
                Rectangle destRect = new Rectangle(0, 0, width, height);
                Bitmap destImage = new Bitmap(width, height);

                // Carries the source DPI over so the new bitmap reports the same resolution as the
                // original.
                destImage.SetResolution(image.HorizontalResolution, image.VerticalResolution);

                using (Graphics graphics = Graphics.FromImage(destImage))
                {
                    // SourceCopy overwrites destination pixels, alpha included, instead of
                    // blending them with the blank canvas.
                    graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                    graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

                    using (ImageAttributes wrapMode = new ImageAttributes())
                    {
                        // Mirrored tiling gives bicubic sampling real pixels beyond the source
                        // border, which keeps a faint halo off the resized edges.
                        wrapMode.SetWrapMode(System.Drawing.Drawing2D.WrapMode.TileFlipXY);
                        graphics.DrawImage(image, destRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, wrapMode);
                    }
                }

                return destImage;
            }
            return null;
        }

        /// <summary>
        /// The row rectangle is clipped to the visible area. The extra pixel means the row must end
        /// at least one pixel above the grid's height: in a 200-pixel grid, Top 170 with Height 22
        /// gives 193 and counts as shown, while Top 180 with Height 20 gives 201 and does not.
        /// </summary>
        public static bool RowFullyDisplayed(DataGridView aDGV, int RowIndex)
        {
            Rectangle rowRect;

            rowRect = aDGV.GetRowDisplayRectangle(RowIndex, true);
            if (rowRect.Top + rowRect.Height + 1 <= aDGV.Height)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Works out a contact row height from cells 2 to 5 (full name, phone, email, address).
        /// Null cells count as empty text.
        /// </summary>
        public static int GetABRowHeight(DataGridViewRow aRow)
        {
            string[] NewLine = {"\r\n"};
            string sPhone = "";
            string sEmail = "";
            string sAddress = "";
            string sFullname = "";
            if (aRow.Cells[2].Value != null)
                sFullname = aRow.Cells[2].Value.ToString();
            if (aRow.Cells[3].Value != null)
                sPhone = aRow.Cells[3].Value.ToString();
            if (aRow.Cells[4].Value != null)
                sEmail = aRow.Cells[4].Value.ToString();
            if (aRow.Cells[5].Value != null)
                sAddress = aRow.Cells[5].Value.ToString();

            Size aSize;
            aSize = new Size();
            aSize.Width = aRow.DataGridView.Columns[2].Width;
            aSize.Height = int.MaxValue;
            // The height limit of int.MaxValue lets the text wrap freely, so only column 2's width
            // decides the line breaks.
            Size aNameSize = TextRenderer.MeasureText(sFullname, StyleProvider.ContactsContactFont, aSize, TextFormatFlags.WordBreak);
            // Only "\r\n" splits a value into lines, and an empty value still counts as one line,
            // so every field contributes at least one line.
            int iPhoneLines = sPhone.Split(NewLine, StringSplitOptions.None).Length;
            int iEmailLines = sEmail.Split(NewLine, StringSplitOptions.None).Length;
            int iAddressLines = sAddress.Split(NewLine, StringSplitOptions.None).Length;
            int iMaxLines = Math.Max(iPhoneLines, Math.Max(iEmailLines, iAddressLines));

            int iRowHeight = 0;
            // Up to two lines use a fixed 48 pixels. Beyond that it is 20 per line plus 3, so four
            // lines give 83.
            if (iMaxLines > 2)
            {
                //the Textrenderer seems to inprecisly render about 3 pixels too small, lets compensate for this
                //with an increased medium lines height
                iRowHeight = (iMaxLines * 20) + 3;
            }
            else
            {
                //two lines short
                iRowHeight = 48;
            }

            // The wrapped name can still enlarge the row. A name measuring 90 pixels high raises
            // 83 to 100.
            iRowHeight = Math.Max(iRowHeight, aNameSize.Height + 10);
            return iRowHeight;
        }

        /// <summary>
        /// Returns the right edge of the furthest visible child plus 8 pixels of padding. Hidden
        /// controls are ignored, and an empty panel returns 8.
        /// </summary>
        public static int GetRolloverWidth(FlowLayoutPanel flp)
        {
            int iMaxRight = 0;
            foreach (Control ctrl in flp.Controls)
            {
                if (ctrl.Visible)
                    iMaxRight = Math.Max((ctrl.Left + ctrl.Width), iMaxRight);
            }
            return iMaxRight + 8;
        }

        /// <summary>
        /// Calls from a non-UI thread are posted with BeginInvoke and return at once without
        /// waiting for the repaint.
        /// </summary>
        public static void SetStatusPanel(string State, Panel aPanel, bool FlashOn, bool DND, string Forward)
        {
            if (aPanel.InvokeRequired)
            {
                aPanel.BeginInvoke(new Delegate_SetStatusPanel(SetStatusPanel), new object[] { State, aPanel, FlashOn, DND, Forward });
                return;
            }

            // A null state resets the strip to transparent and hides the panel.
            if(State == null)
            {
                aPanel.BackgroundImage = Resources.resStripTrans;
                aPanel.Visible = false;
                return;
            }
            
            aPanel.Visible = true;

            // Active call states come first. Only idle states go on to check forwarding, then DND,
            // then the state itself. For example, "onhook" with Forward "Off" and DND true gives
            // the red/white strip.
            switch (State.ToLower())
            {
                case "offhook":
                    aPanel.BackgroundImage = Resources.resStripRed;
                    break;
                // Flashing comes from the caller calling again with FlashOn alternating, which
                // swaps between the colour and the transparent strip.
                case "held":
                    if (FlashOn)
                        aPanel.BackgroundImage = Resources.resStripYellow;
                    else
                        aPanel.BackgroundImage = Resources.resStripTrans;
                    break;
                case "ringing":
                    if (FlashOn)
                        aPanel.BackgroundImage = Resources.resStripRed;
                    else
                        aPanel.BackgroundImage = Resources.resStripTrans;
                    break;
                default:
                    // Any non-empty Forward value other than "off" in any case counts as active
                    // forwarding, and it wins over DND.
                    if(Forward != "" && Forward.ToLower() != "off")
                        aPanel.BackgroundImage = Resources.resStripBlueWhite;
                    else if (DND)
                        aPanel.BackgroundImage = Resources.resStripRedWhite;
                    else
                    {
                        // Offline, unknown and any unrecognised state show grey. The "nomonitor"
                        // and "nocalls" states stay transparent.
                        switch (State.ToLower())
                        {
                            case "offline":
                                aPanel.BackgroundImage = Resources.resStripGrey;
                                break;
                            case "unknown":
                                aPanel.BackgroundImage = Resources.resStripGrey;
                                break;
                            case "nomonitor":
                                aPanel.BackgroundImage = Resources.resStripTrans;
                                break;
                            case "nocalls":
                                aPanel.BackgroundImage = Resources.resStripTrans;
                                break;
                            case "onhook":
                                aPanel.BackgroundImage = Resources.resStripGreen;
                                break;
                            default:
                                aPanel.BackgroundImage = Resources.resStripGrey;
                                break;
                        }
                    }

                   break;
            }
        }

        /// <summary>
        /// Turns on anti-aliasing on the caller's Graphics and leaves it on, so later drawing on
        /// that Graphics is smoothed too.
        /// </summary>
        public static void FillRoundRectangle(Graphics g, Brush brush, float x, float y, float width, float height, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = GetRoundedRect(new RectangleF(x, y, width, height), radius);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            g.FillPath(brush, gp);
        }
        /// <summary>
        /// Draws the outline with whatever smoothing mode the Graphics already has.
        /// </summary>
        public static void DrawRoundRectangle(Graphics g, Pen pen, float x, float y, float width, float height, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = GetRoundedRect(new RectangleF(x, y, width, height), radius);
            g.DrawPath(pen, gp);
        }

        /// <summary>
        /// Builds the outline clockwise from four quarter arcs, and GDI+ joins consecutive arcs
        /// with straight edges. For a 100x40 rectangle with radius 10, the 20x20 arc boxes sit at
        /// (0,0), (80,0), (80,20) and (0,20). A radius of 20 or more switches to a capsule.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath GetRoundedRect(System.Drawing.RectangleF baseRect, float radius)
        {
            // if corner radius is less than or equal to zero, 
            // return the original rectangle
            if (radius <= 0.0F)
            {
                System.Drawing.Drawing2D.GraphicsPath mPath = new System.Drawing.Drawing2D.GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // if the corner radius is greater than or equal to 
            // half the width, or height (whichever is shorter) 
            // then return a capsule instead of a lozenge
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
                return GetCapsule(baseRect);

            // create the arc for the rectangle sides and declare
            // a graphics path object for the drawing
            float diameter = radius * 2.0F;
            System.Drawing.SizeF sizeF = new System.Drawing.SizeF(diameter, diameter);
            System.Drawing.RectangleF arc = new System.Drawing.RectangleF(baseRect.Location, sizeF);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            // top left arc
            path.AddArc(arc, 180, 90);

            // top right arc
            arc.X = baseRect.Right - diameter;
            // The single arc rectangle is moved in place, so the steps must stay in this order.
            // The top-right arc keeps the top Y, bottom-right keeps the new X, and bottom-left
            // resets X while keeping the bottom Y.
            path.AddArc(arc, 270, 90);

            // bottom right arc
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc 
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// The rounded ends are semicircles whose diameter is the shorter side. A horizontal
        /// capsule sweeps the left arc from 90 through 180 degrees and the right arc from 270,
        /// while a square gives a circle.
        /// </summary>
        private static System.Drawing.Drawing2D.GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            try
            {
                if (baseRect.Width > baseRect.Height)
                {
                    // horizontal capsule 
                    diameter = baseRect.Height;
                    System.Drawing.SizeF sizeF = new System.Drawing.SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // vertical capsule 
                    diameter = baseRect.Width;
                    System.Drawing.SizeF sizeF = new System.Drawing.SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // circle
                    path.AddEllipse(baseRect);
                }
            }
            catch (Exception ex)
            {
                // On any exception the error goes to the console and the outline falls back to an
                // ellipse in the same bounds. The finally block closes whichever figure was built.
                Console.WriteLine(ex.ToString());
                path.AddEllipse(baseRect);
            }
            finally
            {
                path.CloseFigure();
            }
            return path;
        }

    }
}
