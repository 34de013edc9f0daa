/*
 * Builds a collapsible section: a header panel holding an icon, a label and an arrow, above an
 * item panel that stacks top-docked ctlItem3 rows or nested sections. Add, Clear and ShowItem
 * change that stack and then call RedrawSize, which sizes the control to fit the header and the
 * visible children. A click on the header, icon, label or arrow goes to Panel_Click, which toggles
 * between the collapsed and expanded heights.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
	[DesignerGenerated()]
	public class ctlSection3 : UserControl
	{
		private string m_Picture;

		internal bool ImageRight;
		private const int ADDHEIGHT = 16;
		internal Label Label;
		public PictureBox Pic;
		internal Panel Panel;
		internal Panel ItemPanel;
		private PictureBox pbOpenClose;
		public override string Text
		{
			get
			{
				return Label.Text;
			}

			set
			{
				Label.Text = value;
				RightToLeft = RightToLeft;
			}
		}

		public override RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}

			set
			{
				base.RightToLeft = value;
				Label.RightToLeft = value;
			}
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{
				base.BackColor = value;
			}
		}

		public string PictureName
		{
			get
			{
				return m_Picture;
			}

			set
			{
				m_Picture = value;
				Pic.Image = (Image)Resources.GetPicture(value);
			}
		}

		public Image Picture
		{
			set
			{
				Pic.Image = value;
			}
		}
		public void Clear()
		{
			ItemPanel.Controls.Clear();
			RedrawSize();
		}

		public void Add(string sId, string sText, bool bTop = false, bool bSelected = false)
		{
			var Item = new ctlItem3();

			// FirstItem is static on ctlItem3, so only the first item created across every section
			// is recorded there.
			if (ctlItem3.FirstItem is null)
			{
				ctlItem3.FirstItem = Item;
			}

			Item.Dock = DockStyle.Top;
			if (m_Translate)
			{
				Item.Text = UCClientUi.QT(sText, false, "", "");
			}
			else
			{
				Item.Text = sText;
			}

			Item.Tag = sId;
			Item.RightToLeft = RightToLeft;
			Item.ForeColor = Color.Black;

			// Both tests always run because & does not short-circuit. For sId "abc:Mail01", InStr
			// finds the colon at 4 and Mid returns "Mail01", giving the path
			// \Accounts\Mail01\Icon16. If that leaves Pic.Image null, the section picture is used
			// instead.
			if (Strings.UCase(m_Picture) == "INTEGRATION24" & Strings.Len(sId) > 6)
			{
				Item.Pic.Image = (Image)Resources.GetPicture(@"\Accounts\" + Strings.Mid(sId, Strings.InStr(sId + ":", ":", CompareMethod.Binary) + 1) + @"\Icon16");
				if (Item.Pic.Image is null)
					Item.PictureName = m_Picture;
			}

			else
			{
				// Without a section picture, the icon name is the text before the first colon plus
				// 16, so "Mail:1" gives "Mail16".
				Item.PictureName = Conversions.ToString(Strings.Len(m_Picture) > 0 ? m_Picture : Strings.Left(sId, Strings.InStr(sId + ":", ":", CompareMethod.Binary) - 1) + "16");
			}

			ItemPanel.Controls.Add(Item);
			// Top-docked controls stack in reverse z-order, so SendToBack puts the new item above
			// the others and BringToFront places it last.
			if (bTop)
			{
				Item.SendToBack();
			}
			else
			{
				Item.BringToFront();
			}

			RedrawSize();
			if (bSelected)
				Item.Selected();
		}

		public void Add(ctlSection3 s)
		{
			s.Dock = DockStyle.Top;
			s.RightToLeft = RightToLeft;
			ItemPanel.Controls.Add(s);
			s.BringToFront();
			RedrawSize();
		}

		public void ShowItem(string sId, bool bShow)
		{
			foreach (Control c in ItemPanel.Controls)
			{
				if (Conversions.ToString(c.Tag) == sId)
					c.Visible = bShow;
			}

			RedrawSize();
		}

		public void RedrawSize()
		{
			int n = 0;
			foreach (Control c in ItemPanel.Controls)
			{
				if (c.Visible)
				{
					n += c.Height;
				}
			}

			// With a 34-pixel header and two visible 24-pixel items, this gives 34 + 48 + 7 = 89.
			Height = Panel.Height + n + 7;
		}

		internal bool m_Translate = true;
		public ctlSection3()
		{
			InitializeComponent();
			this.ForeColor = Color.White;
			if (Common.IsFalse(Conversions.ToString(libBranding.GetBrandingInteger("ConfigSectionIcons", 1))))
			{
				Pic.Visible = false;
				Label.Left = Pic.Left;
			}

			Label.Click += Panel_Click;
			Pic.Click += Panel_Click;
			Panel.Click += Panel_Click;
		}

		public void Panel_Click(object sender, EventArgs e)
		{
			int OldHeight = 0;
			int NewHeight = 0;
			int n = 0;
			DateTime dtOpen = System.DateTime.Now;
			float f = 0f;
			// Start shrinking or growing the panel
			OldHeight = Height;
			// Collapsed means exactly header height plus 6. RedrawSize leaves header plus children
			// plus 7, so after Add or Clear the section counts as expanded.
			if (Height == Panel.Height + 6)
			{
				ItemPanel.Visible = true;
				foreach (Control c in ItemPanel.Controls)
				{
					if (c.Visible)
					{
						NewHeight += c.Height;
					}
				}

				NewHeight += Panel.Height;
				// Each pass adds the milliseconds elapsed since the previous pass to n, plus the
				// loop's own increment, so the growth follows time. When the loop runs, its last
				// assignment gives NewHeight + 16 - 9, the same header + children + 7 that
				// RedrawSize sets.
				for (n = OldHeight; n <= NewHeight; n++)
				{
					f = System.DateTime.Now.Subtract(dtOpen).Milliseconds;
					dtOpen = System.DateTime.Now;
					n = Common.ConvertToInt32(n + f);
					Height = Math.Min(n, NewHeight) + ADDHEIGHT - 7 - 2;
				}

				pbOpenClose.Image = (Image)Resources.GetPicture(@"Configuration_Sections_UpArrow");
			}
			else
			{
				NewHeight = Panel.Height + 6;
				// Shrinks the same way, subtracting the elapsed milliseconds and ending at the
				// collapsed height. The item panel is hidden only afterwards.
				for (n = OldHeight; n >= NewHeight; n += -1)
				{
					f = System.DateTime.Now.Subtract(dtOpen).Milliseconds;
					dtOpen = System.DateTime.Now;
					n = Common.ConvertToInt32(n - f);
					Height = Math.Max(n, NewHeight);
				}

				pbOpenClose.Image = (Image)Resources.GetPicture(@"Configuration_Sections_DownArrow");
				ItemPanel.Visible = false;
			}
		}

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			ItemPanel = new Panel();
			Panel = new Panel();
			Label = new Label();
			pbOpenClose = new PictureBox();
			Pic = new PictureBox();
			Panel.SuspendLayout();
			((ISupportInitialize)pbOpenClose).BeginInit();
			((ISupportInitialize)Pic).BeginInit();
			SuspendLayout();
			ItemPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			ItemPanel.BackColor = Color.FromArgb(38, 38, 38);
			ItemPanel.Location = new Point(0, 34);
			ItemPanel.Name = "ItemPanel";
			ItemPanel.Size = new Size(164, 63);
			ItemPanel.TabIndex = 1;
			Panel.BackColor = Color.FromArgb(66, 79, 90);
			Panel.BackgroundImageLayout = ImageLayout.Stretch;
			Panel.Controls.Add(pbOpenClose);
			Panel.Controls.Add(Pic);
			Panel.Controls.Add(Label);
			Panel.Dock = DockStyle.Top;
			Panel.Location = new Point(0, 0);
			Panel.Margin = new Padding(0);
			Panel.Name = "Panel";
			Panel.Size = new Size(164, 34);
			Panel.TabIndex = 0;
			Label.AutoSize = true;
			Label.BackColor = Color.Transparent;
			Label.Font = new Font("Segoe UI", 12f);
			Label.Location = new Point(41, 7);
			Label.Name = "Label";
			Label.RightToLeft = RightToLeft.No;
			Label.Size = new Size(0, 21);
			Label.TabIndex = 0;
			pbOpenClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			pbOpenClose.Image = Properties.Resources.Configuration_Sections_UpArrow;
			pbOpenClose.Location = new Point(144, 11);
			pbOpenClose.Name = "pbOpenClose";
			pbOpenClose.Size = new Size(12, 12);
			pbOpenClose.TabIndex = 2;
			pbOpenClose.TabStop = false;
			pbOpenClose.Click += new EventHandler(Panel_Click);
			Pic.BackColor = Color.Transparent;
			Pic.Location = new Point(13, 5);
			Pic.Name = "Pic";
			Pic.Size = new Size(24, 24);
			Pic.SizeMode = PictureBoxSizeMode.StretchImage;
			Pic.TabIndex = 1;
			Pic.TabStop = false;
			AutoScaleDimensions = new SizeF(7f, 15f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			Controls.Add(ItemPanel);
			Controls.Add(Panel);
			Font = new Font("Segoe UI", 9f);
			ForeColor = Color.Black;
			Name = "ctlSection3";
			Size = new Size(164, 100);
			Panel.ResumeLayout(false);
			Panel.PerformLayout();
			((ISupportInitialize)pbOpenClose).EndInit();
			((ISupportInitialize)Pic).EndInit();
			ResumeLayout(false);
		}
	}
}
