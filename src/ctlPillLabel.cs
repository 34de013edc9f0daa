using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UCClientUI.Controls
{
    /// <summary>
    /// A label drawn as a rounded "pill" in its BackColor, with the text centred. Its width
    /// follows the text (never below MinimumSize).
    /// </summary>
    public class ctlPillLabel : Label
    {
        public ctlPillLabel()
        {
            // UserPaint makes OnPaint and OnPaintBackground draw everything, and ResizeRedraw
            // repaints on every resize, since the arcs depend on the size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            TextAlign = ContentAlignment.MiddleCenter;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            // Room for the text plus the two round ends.
            Width = Math.Max(MinimumSize.Width, TextRenderer.MeasureText(Text, Font).Width + Height);
            Invalidate();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Outside the pill the parent shows through.
            Control back = Parent;
            // Walks up past parents whose BackColor is not fully opaque, so the corners get a
            // solid colour. With no such parent it falls back to SystemColors.Control.
            while (back != null && back.BackColor.A < 255)
                back = back.Parent;
            using (SolidBrush brush = new SolidBrush(back == null ? SystemColors.Control : back.BackColor))
            {
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // One pixel less than the size, so the right and bottom edges of the path stay inside
            // the drawn area.
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            // Cap diameter. When the control is narrower than it is high, the two half circles
            // meet as one circle.
            int d = Math.Min(r.Height, r.Width);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (GraphicsPath path = new GraphicsPath())
            {
                // At zero size the path stays empty and nothing is filled.
                if (d > 0)
                {
                    // The left cap runs from 90 to 270 degrees (bottom, left, top). The right cap
                    // runs from 270 through 0 to 90.
                    path.AddArc(r.Left, r.Top, d, d, 90, 180);
                    path.AddArc(r.Right - d, r.Top, d, d, 270, 180);
                    path.CloseFigure();
                }
                using (SolidBrush brush = new SolidBrush(BackColor))
                {
                    e.Graphics.FillPath(brush, path);
                }
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
