/*
 * Shows a short message bar that fades out. Init sets the text, starts a fade counter at 130 and
 * restarts Timer1. Each 200 ms tick blends the text and the top line from black toward the
 * background color, and a later tick hides the control.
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
	public class ctlTransparent : UserControl
	{
		public delegate void Init_Delegate(string sText);
		public override string Text
		{
			get
			{
				return lblMessage.Text;
			}

			set
			{
				lblMessage.Text = value;
			}
		}


		private int m_Percent;

		private void Timer1_Tick(object sender, EventArgs e)
		{
			int r, g, b;
			r = 0;
			g = 0;
			b = 0;
			// Init's own call leaves the counter at 120. After that, 13 ticks fade the text, one
			// tick at -10 changes nothing, and the tick at -20 hides the control, about 3 seconds
			// in all.
			if (m_Percent < -10)
			{
				Timer1.Enabled = false;
				Visible = false;
			}
			else if (m_Percent >= 0)
			{
				// For m_Percent of 100 or more the factor is 0, giving black. At 50 with R 238,
				// the integer math gives 50 * 238 / 100 = 119. At 0 the color equals the
				// background.
				r = Common.ConvertToInt32((100 - Math.Min(100, m_Percent)) * BackColor.R / 100);
				g = Common.ConvertToInt32((100 - Math.Min(100, m_Percent)) * BackColor.G / 100);
				b = Common.ConvertToInt32((100 - Math.Min(100, m_Percent)) * BackColor.B / 100);
				lblLine.BackColor = Color.FromArgb(r, g, b);
				lblMessage.ForeColor = lblLine.BackColor;
			}

			m_Percent -= 10;
		}

		[BrowsableAttribute(true)]
		public bool ShowLine
		{
			get
			{
				return lblLine.Visible;
			}

			set
			{
				lblLine.Visible = value;
			}
		}

		public void Init(string sText)
		{
			if (Strings.Len(sText) == 0)
				return;
			// Calls from other threads are re-posted to the UI thread and return at once.
			if (InvokeRequired)
			{
				BeginInvoke(new Init_Delegate(this.Init), new object[] { sText });
				return;
			}

			lblLine.Width = Width;
			BringToFront();
			Text = sText;
			m_Percent = 130;
			Timer1_Tick(null, null);
			Visible = true;
			Timer1.Enabled = false;
			Timer1.Enabled = true;
		}

		private void ctlTransparent_Load(System.Object sender, System.EventArgs e)
		{
		}

		public ctlTransparent()
		{
			Load += new System.EventHandler(ctlTransparent_Load);
			InitializeComponent();
			Timer1.Tick += new System.EventHandler(Timer1_Tick);
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private IContainer components;
		internal
		Label lblMessage;
		internal
		Timer Timer1;
		internal
		Label lblLine;
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			components = new Container();
			lblMessage = new Label();
			Timer1 = new Timer(components);
			lblLine = new Label();
			SuspendLayout();
			lblMessage.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lblMessage.AutoSize = true;
			lblMessage.BackColor = Color.Transparent;
			lblMessage.Font = new Font("Segoe UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
			lblMessage.Location = new Point(10, 10);
			lblMessage.Margin = new Padding(3);
			lblMessage.Name = "lblMessage";
			lblMessage.Size = new Size(0, 17);
			lblMessage.TabIndex = 6;
			Timer1.Interval = 200;
			lblLine.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblLine.BackColor = Color.Black;
			lblLine.Location = new Point(0, 0);
			lblLine.Name = "lblLine";
			lblLine.Size = new Size(583, 1);
			lblLine.TabIndex = 7;
			AutoScaleDimensions = new SizeF(7f, 15f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.FromArgb(Common.ConvertToInt32(Conversions.ToByte(238)), Common.ConvertToInt32(Conversions.ToByte(238)), Common.ConvertToInt32(Conversions.ToByte(238)));
			Controls.Add(lblLine);
			Controls.Add(lblMessage);
			Font = new Font("Segoe UI", 9f);
			ForeColor = Color.Black;
			Name = "ctlTransparent";
			Size = new Size(405, 44);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
