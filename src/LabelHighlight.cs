using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI.Controls
{
    /// <summary>
    /// Label that renders the text before a '|' in bold and the rest in the normal font
    /// </summary>
    internal class LabelHighlight : Label
    {
        /// <summary>
        /// Renders the label text
        /// </summary>
        /// <param name="e">PaintEventArgs object</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The text is split on every '|'. The highlight layout applies only when there are
            // exactly two parts.
            Point origin = new Point(0, 0);
            string[] parts = this.Text.Split(new char[] { '|' });

            // Text with no '|' or with several falls through and is drawn whole in the normal
            // font, pipes included.
            if (parts.Length == 2)
            {
                Font normalFont = this.Font;
                Font boldFont = new Font(normalFont, FontStyle.Bold);
                Size boldSize = TextRenderer.MeasureText(parts[0], boldFont);
                Size normalSize = TextRenderer.MeasureText(parts[1], normalFont);
                Rectangle boldRect = new Rectangle(origin, boldSize);
                // The normal part starts where the bold part ends, on the same top edge. For
                // example, bold text measured 40 px wide puts the normal text at x = 40.
                Rectangle normalRect = new Rectangle(boldRect.Right, boldRect.Top, normalSize.Width, normalSize.Height);
                TextRenderer.DrawText(e.Graphics, parts[0], boldFont, boldRect, this.ForeColor);
                TextRenderer.DrawText(e.Graphics, parts[1], normalFont, normalRect, this.ForeColor);
                return;
            }

            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, origin, this.ForeColor);
        }
    }
}
