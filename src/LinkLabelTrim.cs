/*
 * Draws a LinkLabel's text itself, trimmed with an ellipsis when it does not fit. The base painter
 * is never called, so only the plain black text appears.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
    public class LinkLabelTrim : LinkLabel
    {
        private System.ComponentModel.IContainer components;

        public LinkLabelTrim() : base()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The ellipsis trimming takes effect because the text is drawn inside ClientRectangle;
            // black is fixed regardless of ForeColor or link state.
            var MyString = new StringFormat();
            MyString.Trimming = StringTrimming.EllipsisCharacter;
            e.Graphics.DrawString(Text, Font, Brushes.Black, ClientRectangle, MyString);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components is object)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
