// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's Pictures: a basic thumbnail for a person without a photo, drawn as
// the initials of the name on a disc whose colour follows from the name.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;

namespace UCClient
{
	public static class Pictures
	{
		/// <summary>A square bitmap of the given size with up to two initials of the name.</summary>
		public static Image GetBasicThumbnail(string sName, int iSize)
		{
			iSize = Math.Max(iSize, 8);
			string[] saWords = (sName ?? "").Split(new[] { ' ', '.', ',', '_', '-', '@' }, StringSplitOptions.RemoveEmptyEntries)
				.Where(w => char.IsLetterOrDigit(w[0])).ToArray();
			string sInitials = saWords.Length == 0 ? "?"
				: saWords.Length == 1 ? saWords[0].Substring(0, 1)
				: saWords[0].Substring(0, 1) + saWords[saWords.Length - 1].Substring(0, 1);
			sInitials = sInitials.ToUpperInvariant();

			int iHash = 17;
			foreach (char c in (sName ?? "").ToUpperInvariant())
				iHash = unchecked(iHash * 31 + c);
			Color cBack = Color.FromArgb(255, 64 + (iHash & 0x7F), 64 + ((iHash >> 7) & 0x7F), 64 + ((iHash >> 14) & 0x7F));

			Bitmap bm = new Bitmap(iSize, iSize);
			using (Graphics g = Graphics.FromImage(bm))
			using (SolidBrush bBack = new SolidBrush(cBack))
			using (Font f = new Font(FontFamily.GenericSansSerif, iSize * 0.36f, FontStyle.Bold, GraphicsUnit.Pixel))
			using (StringFormat sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
			{
				g.Clear(Color.Transparent);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				g.TextRenderingHint = TextRenderingHint.AntiAlias;
				g.FillEllipse(bBack, 0, 0, iSize - 1, iSize - 1);
				g.DrawString(sInitials, f, Brushes.White, new RectangleF(0, 0, iSize, iSize), sf);
			}
			return bm;
		}
	}
}
