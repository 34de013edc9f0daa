/*
 * Draws a button in one of several styles. Setting Style applies flat appearance, alignment and
 * cursor settings through StyleChange, and OnPaint then draws the Menu and Flat styles by hand
 * while the other styles use the standard painting. Normal gets no property changes at all, and
 * the Banner styles differ from the standard look only through the properties StyleChange sets.
 */
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI;

[DesignerGenerated]
public class ctlButton : Button
{
	public enum ButtonStyles
	{
		Normal,
		Menu,
		Flat,
		BannerLeft,
		BannerCenter,
		BannerRight
	}

	private string m_Description = "";

	private ButtonStyles m_Style;

	public string Description
	{
		get
		{
			return m_Description;
		}
		set
		{
			m_Description = value;
		}
	}

	public ButtonStyles Style
	{
		get
		{
			return m_Style;
		}
		set
		{
			m_Style = value;
			// Applies the style's properties at once, so each assignment restyles the button.
			StyleChange();
		}
	}

	public void StyleChange()
	{
		switch (m_Style)
		{
		case ButtonStyles.Menu:
			BackColor = Color.Transparent;
			FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
			FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			ImageAlign = ContentAlignment.TopLeft;
			TextAlign = ContentAlignment.TopCenter;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Cursor = Cursors.Hand;
			break;
		case ButtonStyles.Flat:
			FlatAppearance.BorderColor = Color.FromArgb(10, 0, 0, 0);
			FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			ImageAlign = ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Cursor = Cursors.Hand;
			break;
		case ButtonStyles.BannerLeft:
		case ButtonStyles.BannerCenter:
		case ButtonStyles.BannerRight:
			BackColor = Color.Transparent;
			FlatAppearance.BorderSize = 0;
			FlatAppearance.MouseDownBackColor = Color.FromArgb(20, 255, 255, 255);
			FlatAppearance.MouseOverBackColor = Color.FromArgb(20, 0, 0, 0);
			FlatStyle = FlatStyle.Flat;
			Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
			ForeColor = Color.White;
			ImageAlign = ContentAlignment.MiddleLeft;
			TextAlign = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;
			Cursor = Cursors.Hand;
			break;
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		Graphics graphics = e.Graphics;
		switch (m_Style)
		{
		// Menu buttons up to 35px tall draw a 24px icon with the text on one line. Taller ones
		// draw a 32px icon, the title, a separator line at y=30, and the Description in 7pt text
		// wrapped below.
		case ButtonStyles.Menu:
			OnPaintBackground(e);
			graphics.FillRectangle(new SolidBrush(BackColor), new Rectangle(0, 0, base.Width, base.Height));
			if (base.Height <= 35)
			{
				if (Image != null)
				{
					graphics.DrawImage(Image, 3, 3, 24, 24);
				}
				graphics.DrawString(Text, Font, Brushes.Navy, 32f, 6f);
			}
			else
			{
				if (Image != null)
				{
					graphics.DrawImage(Image, 5, 10, 32, 32);
				}
				graphics.DrawString(Text, Font, Brushes.Navy, 44f, 10f);
				graphics.DrawLine(Pens.LightGray, 46, 30, base.Width - 6, 30);
				graphics.DrawString(Description, new Font(Font.FontFamily, 7f, FontStyle.Regular), Brushes.DimGray, new Rectangle(44, 34, base.Width - 50, base.Height - 34));
			}
			break;
		case ButtonStyles.Flat:
			OnPaintBackground(e);
			if (Image != null)
			{
				// Buttons up to 20px tall draw the image unscaled and clipped to 16x16 at the
				// corner. Taller ones centre it at x=2, so a 40px button gives y=12.
				if (base.Height <= 20)
				{
					graphics.DrawImageUnscaledAndClipped(Image, new Rectangle(0, 0, 16, 16));
				}
				else
				{
					graphics.DrawImage(Image, 2, Conversions.ToInteger((double)(base.Height / 2 - 8)));
				}
			}
			// Integer division places the text, so a 25px button gives y=25/2-8=4.
			graphics.DrawString(Text, Font, Brushes.Black, 20f, base.Height / 2 - 8);
			break;
		default:
			base.OnPaint(e);
			break;
		}
	}
}
