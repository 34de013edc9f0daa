/*
 * A selectable navigation row made of a label, an optional icon and a narrow marker panel on the
 * left, with separate idle, hover and selected colours. The constructor routes mouse events from
 * the row, its picture and its label to the same three handlers, so the whole row reacts as one. A
 * click reports the row's Tag to the parent frmConfig3 through ItemClick, then marks the row
 * selected. The selected state keeps the highlight after the mouse leaves, until Deselect restores
 * the idle colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	public class ctlItem3 : UserControl
	{
		private string m_Picture;
		internal System.Windows.Forms.Label Label;
		public System.Windows.Forms.PictureBox Pic;
		private System.Windows.Forms.Panel pnlSelected;
		/// <summary>
		/// Text reads and writes the inner label, so the row's caption is that label's text.
		/// </summary>
		public override string Text
		{
			get
			{
				return Label.Text;
			}

			set
			{
				Label.Text = value;
			}
		}
		bool m_Hover;
		public static ctlItem3 FirstItem;
		private bool _Selected;

		public override System.Windows.Forms.RightToLeft RightToLeft
		{
			get
			{
				return base.RightToLeft;
			}

			set
			{
				base.RightToLeft = value;
				if (value == System.Windows.Forms.RightToLeft.Yes)
				{
					// Mirrors a child horizontally inside the row. For example, the label at Left
					// 40 with width 144 in a 185-wide row moves to 185 - 184 = 1. Only the Yes
					// value repositions anything.
					Label.Left = this.Width - (Label.Left + Label.Width);
					Label.RightToLeft = value;
					Pic.Left = this.Width - (Pic.Left + Pic.Width);
					Pic.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
				}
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
				// Spaces are removed before the resource lookup, so "Call list" looks up
				// "Calllist".
				Pic.Image = (Image)Resources.GetPicture(Strings.Replace(value, " ", "", 1, -1, CompareMethod.Binary));
			}
		}

		private void Item_MouseClick(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			((frmConfig3)this.ParentForm).ItemClick(Convert.ToString(this.Tag), this);
			this.Selected();
		}

		public void Deselect()
		{
			this._Selected = false;
			this.pnlSelected.BackColor = Color.FromArgb(66, 79, 90);
			this.BackColor = ColorTranslator.FromHtml("#262626");
		}

		public void Selected()
		{
			this._Selected = true;
			this.pnlSelected.BackColor = Color.FromArgb(255, 149, 0);
			this.BackColor = ColorTranslator.FromHtml("#343f48");
		}

		private void Item_MouseLeave(System.Object sender, System.EventArgs e)
		{
			if (!_Selected)
			{
				this.BackColor = ColorTranslator.FromHtml("#262626");
			}
			m_Hover = false;
		}

		private void Item_MouseMove(System.Object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The hover flag limits colour changes to the first move after entering;
			// Item_MouseLeave resets it.
			if (m_Hover)
			{
				return;
			}
			this.BackColor = ColorTranslator.FromHtml("#343f48");
			m_Hover = true;
		}

		public ctlItem3()
		{
			this.MouseMove += Item_MouseMove;
			this.MouseLeave += Item_MouseLeave;
			this.MouseClick += Item_MouseClick;
			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
			Pic.MouseClick += Item_MouseClick;
			Pic.MouseLeave += Item_MouseLeave;
			Pic.MouseMove += Item_MouseMove;
			Label.MouseClick += Item_MouseClick;
			Label.MouseLeave += Item_MouseLeave;
			Label.MouseMove += Item_MouseMove;
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.Label = new System.Windows.Forms.Label();
			this.Pic = new System.Windows.Forms.PictureBox();
			this.pnlSelected = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)this.Pic).BeginInit();
			this.SuspendLayout();
			//
			// Label
			//
			this.Label.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.Label.AutoEllipsis = true;
			this.Label.BackColor = System.Drawing.Color.Transparent;
			this.Label.Font = new System.Drawing.Font("Segoe UI", 11f);
			this.Label.ForeColor = System.Drawing.Color.White;
			this.Label.Location = new System.Drawing.Point(40, 4);
			this.Label.Name = "Label";
			this.Label.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Label.Size = new System.Drawing.Size(144, 23);
			this.Label.TabIndex = 0;
			this.Label.Text = "";
			this.Label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			// Pic
			//
			this.Pic.BackColor = System.Drawing.Color.Transparent;
			this.Pic.Location = new System.Drawing.Point(10, 3);
			this.Pic.Name = "Pic";
			this.Pic.Size = new System.Drawing.Size(16, 16);
			this.Pic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Pic.TabIndex = 3;
			this.Pic.TabStop = false;
			this.Pic.Visible = false;
			//
			// pnlSelected
			//
			this.pnlSelected.BackColor = System.Drawing.Color.FromArgb(66, 79, 90);
			this.pnlSelected.Location = new System.Drawing.Point(0, 0);
			this.pnlSelected.Name = "pnlSelected";
			this.pnlSelected.Size = new System.Drawing.Size(6, 30);
			this.pnlSelected.TabIndex = 4;
			//
			// ctlItem3
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(38, 38, 38);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add(this.pnlSelected);
			this.Controls.Add(this.Pic);
			this.Controls.Add(this.Label);
			this.Font = new System.Drawing.Font("Segoe UI", 9f);
			this.Name = "ctlItem3";
			this.Size = new System.Drawing.Size(185, 30);
			((System.ComponentModel.ISupportInitialize)this.Pic).EndInit();
			this.ResumeLayout(false);
		}
	}
}
