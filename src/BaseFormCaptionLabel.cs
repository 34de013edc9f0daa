/*
 * Label whose window answers every WM_NCHITTEST as transparent, so mouse input over the caption
 * text reaches the window beneath it; painting and disposal only defer to the base Label.
 */
using System;
using System.Windows.Forms;

namespace UCClientUI
{
    public class BaseFormCaptionLabel : Label
    {
        private System.ComponentModel.IContainer components;

        public BaseFormCaptionLabel()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        protected override void WndProc(ref Message m)
        {
            // Only this one message is intercepted; every other message still reaches the base
            // Label handler.
            if (m.Msg == 0x84) // WM_NCHITTEST
            {
                m.Result = (IntPtr)(-1); // HTTRANSPARENT: let the parent handle the mouse
                return;
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
