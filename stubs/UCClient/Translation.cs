// Part of the stand-in for the missing core library (namespace UCClient).
// Stands in for the library's Translation: it ships no dictionaries, so texts come back as
// written, with the <1>/<2> placeholders filled in; it also walks controls to set their texts
// and formats dates and durations.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;

namespace UCClient
{
	public class Translation
	{
		private readonly string m_Product;
		private readonly string m_Language;

		public Translation() : this("", "") { }

		public Translation(string sProduct, string sLanguage)
		{
			m_Product = sProduct ?? "";
			m_Language = string.IsNullOrEmpty(sLanguage) ? "en" : sLanguage;
		}

		public string LanguageCode
		{
			get { return m_Language; }
		}

		public RightToLeft RightToLeft
		{
			get
			{
				string sCode = m_Language.Length >= 2 ? m_Language.Substring(0, 2).ToLowerInvariant() : m_Language;
				return sCode == "ar" || sCode == "he" || sCode == "fa" || sCode == "ur" ? RightToLeft.Yes : RightToLeft.No;
			}
		}

		/// <summary>The text as written with "&lt;1&gt;" and "&lt;2&gt;" replaced by the parameters.</summary>
		public string Translate(string sText, bool bAccelerator = false, string sP1 = "", string sP2 = "")
		{
			if (string.IsNullOrEmpty(sText))
				return sText ?? "";
			return sText.Replace("<1>", sP1 ?? "").Replace("<2>", sP2 ?? "");
		}

		/// <summary>Sets the texts of a control, menu or grid and everything inside it.</summary>
		public void TranslateComponent(Component oComponent)
		{
			if (oComponent == null)
				return;
			if (oComponent is ToolStripItem)
			{
				ToolStripItem xItem = (ToolStripItem)oComponent;
				xItem.Text = Translate(xItem.Text, true);
				if (!string.IsNullOrEmpty(xItem.ToolTipText))
					xItem.ToolTipText = Translate(xItem.ToolTipText);
				if (xItem is ToolStripDropDownItem)
					foreach (ToolStripItem xSub in ((ToolStripDropDownItem)xItem).DropDownItems)
						TranslateComponent(xSub);
				return;
			}
			if (oComponent is ColumnHeader)
			{
				((ColumnHeader)oComponent).Text = Translate(((ColumnHeader)oComponent).Text);
				return;
			}
			Control xControl = oComponent as Control;
			if (xControl == null)
				return;
			if (!(xControl is TextBoxBase) && !(xControl is ComboBox) && !(xControl is ListControl))
				xControl.Text = Translate(xControl.Text, true);
			if (xControl is ToolStrip)
				foreach (ToolStripItem xItem in ((ToolStrip)xControl).Items)
					TranslateComponent(xItem);
			if (xControl is DataGridView)
				foreach (DataGridViewColumn xColumn in ((DataGridView)xControl).Columns)
					xColumn.HeaderText = Translate(xColumn.HeaderText);
			if (xControl is ListView)
				foreach (ColumnHeader xColumn in ((ListView)xControl).Columns)
					TranslateComponent(xColumn);
			if (xControl.ContextMenuStrip != null)
				TranslateComponent(xControl.ContextMenuStrip);
			foreach (Control xChild in xControl.Controls)
				TranslateComponent(xChild);
		}

		/// <summary>As TranslateComponent (grids, context menus).</summary>
		public void TranslateControl(Component oComponent)
		{
			TranslateComponent(oComponent);
		}

		/// <summary>With bDateOnly: "Today", "Yesterday" or the long date; otherwise date and time.</summary>
		public string TranslateDateTime(object oDate, bool bDateOnly)
		{
			DateTime dDate = Convert.ToDateTime(oDate, CultureInfo.CurrentCulture);
			string sDay;
			if (dDate.Date == DateTime.Today)
				sDay = Translate("Today");
			else if (dDate.Date == DateTime.Today.AddDays(-1))
				sDay = Translate("Yesterday");
			else
				sDay = dDate.ToString("D", CultureInfo.CurrentCulture);
			return bDateOnly ? sDay : sDay + " " + dDate.ToString("t", CultureInfo.CurrentCulture);
		}

		/// <summary>The duration in at most iPlaces units from the largest ("1h 5m", "1 hour 5 minutes").</summary>
		public string TranslateDuration(int iSeconds, int iPlaces, bool bAbbreviate)
		{
			int[] aSizes = { 86400, 3600, 60, 1 };
			string[] aShort = { "d", "h", "m", "s" };
			string[] aLong = { "day", "hour", "minute", "second" };
			int iLeft = Math.Max(0, iSeconds);
			List<string> lParts = new List<string>();
			for (int i = 0; i < aSizes.Length && lParts.Count < Math.Max(1, iPlaces); i++)
			{
				int n = iLeft / aSizes[i];
				iLeft -= n * aSizes[i];
				if (n == 0 && (lParts.Count == 0 && i < aSizes.Length - 1))
					continue;
				if (bAbbreviate)
					lParts.Add(n + Translate(aShort[i]));
				else
					lParts.Add(n + " " + Translate(aLong[i] + (n == 1 ? "" : "s")));
			}
			return string.Join(" ", lParts);
		}
	}
}
