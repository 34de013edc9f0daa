/*
 * Draws a 4-pixel underline along the bottom of a picture box: orange while Active, light gray
 * while the pointer is over it, and nothing otherwise. Setting Active, and the mouse entering or
 * leaving, store the state and invalidate, so OnPaint redraws with it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
	public class ctlSessionStatusAvailabilityPicture : PictureBox
	{
		public ctlSessionStatusAvailabilityPicture()
		{
			InitializeComponent();
		}
		[Category("Properties")]
		[Description("Button Active State.")]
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
		private bool _MouseOver, _Active;

		protected override void OnMouseEnter(EventArgs e)
		{
			_MouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_MouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// Active is tested first, so hovering over an active picture keeps the orange bar.
			if (_Active)
			{
				pe.Graphics.FillRectangle(Brushes.Orange, new Rectangle(0, Height - 4, Width, 4)); // 4 is height of underline
			}
			else if (_MouseOver)
			{
				pe.Graphics.FillRectangle(Brushes.LightGray, new Rectangle(0, Height - 4, Width, 4)); // 4 is height of underline
			}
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
