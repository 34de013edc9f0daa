/*
 * Draws a custom border on a ComboBox after the native control has painted itself. The border
 * depends on a focus flag: OnGotFocus and OnLostFocus set the flag and call Invalidate, which
 * triggers a new WM_PAINT. WndProc then draws either a double border (focused) or a single black
 * border (unfocused).
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace UCClientUI
{
	public class ctlComboWithBorder : ComboBox
	{
		public ctlComboWithBorder()
		{
			InitializeComponent();
		}

		private static int WM_PAINT = 0x0f;

		private bool _Focused = false;

		// Border color of the tool
		private Color _borderColor = System.Drawing.Color.Black;

		// Style for the border
		private ButtonBorderStyle _borderStyle = ButtonBorderStyle.Solid;

		Color borderColorFocused = Color.Orange;

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}

		protected override void WndProc(ref Message m)
		{

			// The base handler runs first so the native paint is finished; the border drawn
			// afterwards sits on top and is not painted over.
			base.WndProc(ref m);

			if (m.Msg == WM_PAINT)
			{
				// Graphics.FromHwnd draws on the control's own window. The object is disposed at
				// the end of this block.
				Graphics g = Graphics.FromHwnd(Handle);
				Rectangle bounds = new Rectangle(0, 0, Width, Height);
				if (_Focused == true)
				{

					ControlPaint.DrawBorder(g, bounds, borderColorFocused, _borderStyle);
					// The inner rectangle is inset one pixel on each side. For example, a 120x23
					// control gives (1,1,118,21), so both outlines stay visible.
					Rectangle BL = new Rectangle(1, 1, Width - 2, Height - 2);
					ControlPaint.DrawBorder(g, BL, Color.Black, _borderStyle);
				}
				else
				{
					// BorderStyle returns the same _borderStyle field that the focused branch
					// uses.
					ControlPaint.DrawBorder(g, bounds, System.Drawing.Color.Black, this.BorderStyle);
				}
				g.Dispose();
			}
		}

		[Category("Appearance")]
		public Color BorderColor
		{
			get
			{
				return _borderColor;
			}
			set
			{
				_borderColor = value;
				Invalidate();
			}
		}

		[Category("Appearance")]
		public ButtonBorderStyle BorderStyle
		{
			get
			{
				return _borderStyle;
			}
			set
			{
				_borderStyle = value;
				Invalidate();
			}
		}

		protected override void OnGotFocus(EventArgs e)
		{
			_Focused = true;
			base.OnGotFocus(e);
			// Invalidate after changing the flag so the next WM_PAINT draws the border that
			// matches the new focus state.
			Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			_Focused = false;
			base.OnLostFocus(e);
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
