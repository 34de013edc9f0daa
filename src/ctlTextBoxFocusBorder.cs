/*
 * Gives a text box its own flat border by handling two non-client window messages. It shrinks the
 * client area by clientPadding on each side, then paints a 4-pixel border over the whole window,
 * white normally and orange while focused. The focus overrides only track _Focused for that
 * painting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace UCClientUI
{
	public class ctlTextBoxFocusBorder : TextBox
	{
		public ctlTextBoxFocusBorder()
		{
			InitializeComponent();
		}
		private int clientPadding = 1;
		private int actualBorderWidth = 4;
		private System.Drawing.Color borderColorFocused = System.Drawing.Color.Orange;

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			pe.Graphics.DrawRectangle(Pens.Red, pe.ClipRectangle);
		}

		protected override void WndProc(ref Message m)
		{
			// 131 is WM_NCCALCSIZE. With WParam zero, LParam points to one RECT; otherwise it
			// points to NCCALCSIZE_PARAMS, whose first rectangle is the proposed window. Both are
			// shrunk by 1 pixel per side, and the message still falls through to base.WndProc,
			// which then works on the shrunk rectangle.
			if (m.Msg == 131)
			{
				if (m.WParam == IntPtr.Zero)
				{
					RECT rc = (RECT)Marshal.PtrToStructure(m.LParam, typeof(RECT));
					rc.left += clientPadding;
					rc.right -= clientPadding;
					rc.top += clientPadding;
					rc.bottom -= clientPadding;
					Marshal.StructureToPtr(rc, m.LParam, false);
				}
				else
				{
					NCCALSIZE_PARAMS rc = (NCCALSIZE_PARAMS)Marshal.PtrToStructure(m.LParam, typeof(NCCALSIZE_PARAMS));
					rc.newWindow.left += clientPadding;
					rc.newWindow.right -= clientPadding;
					rc.newWindow.top += clientPadding;
					rc.newWindow.bottom -= clientPadding;
					Marshal.StructureToPtr(rc, m.LParam, false);
				}
			}
			// 133 is WM_NCPAINT. It is not passed to base.WndProc, so only this border is drawn.
			// GetWindowDC covers the whole window, including the non-client edge.
			if (m.Msg == 133)
			{
				IntPtr hdc = GetWindowDC(Handle);
				using (var g = Graphics.FromHdc(hdc))
				{
					var borderColor = System.Drawing.Color.White;
					if (_Focused)
						borderColor = borderColorFocused;
					ControlPaint.DrawBorder(g, new Rectangle(0, 0, Size.Width, Size.Height),
						borderColor, actualBorderWidth, ButtonBorderStyle.Solid,
						borderColor, actualBorderWidth, ButtonBorderStyle.Solid,
						borderColor, actualBorderWidth, ButtonBorderStyle.Solid,
						borderColor, actualBorderWidth, ButtonBorderStyle.Solid);
				}
				ReleaseDC(Handle, hdc);
			}
			else
				base.WndProc(ref m);
		}

		/// <summary>
		/// The field order must match the native NCCALCSIZE_PARAMS, three RECTs followed by a
		/// window-position pointer, so that PtrToStructure and StructureToPtr map it correctly.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private struct NCCALSIZE_PARAMS
		{
			public RECT newWindow;
			public RECT oldWindow;
			public RECT clientWindow;
			private IntPtr windowPos;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		[System.Runtime.InteropServices.DllImport("user32", EntryPoint = "GetWindowDC")]
		private static extern IntPtr GetWindowDC(IntPtr hwnd);

		[System.Runtime.InteropServices.DllImport("user32", EntryPoint = "ReleaseDC")]
		private static extern int ReleaseDC(IntPtr hwnd, IntPtr hdc);
		private bool _Focused;

		protected override void OnGotFocus(EventArgs e)
		{
			_Focused = true;
			base.OnGotFocus(e);
			this.Invalidate();
		}

		protected override void OnLostFocus(EventArgs e)
		{
			_Focused = false;
			base.OnLostFocus(e);
			this.Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private IContainer components;

		private void InitializeComponent()
		{
			components = new Container();
		}
	}
}
