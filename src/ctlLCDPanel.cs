/*
 * Shows a status text and an elapsed-time counter, each drawn as a black label nested inside a dim
 * gray copy. SetState(string,int) sets the state and a start time and switches Timer1, whose
 * one-second tick redraws the counter.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	public class ctlLCDPanel : UserControl
	{
		public delegate void SetState_Delegate(string sState, int iDuration);
		
		string m_State;
		DateTime m_Time;
		
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Label Label1A;
		internal System.Windows.Forms.Label Label1B;
		internal System.Windows.Forms.Label Label2A;
		internal System.Windows.Forms.Label Label2B;
		internal System.Windows.Forms.Timer Timer1;
		
		void LCDPane_Load(System.Object sender, System.EventArgs e)
		{
			// Nesting the black label in the gray one at Left -1 puts the two copies one pixel
			// apart, so both stay visible.
			Label1A.Parent = Label1B;
			Label1A.Top = 0;
			Label1A.Left = -1;
			Label2A.Parent = Label2B;
			Label2A.Top = 0;
			Label2A.Left = -1;
		}
		
		public void SetState(string sState, string sDuration)
		{
			Label1A.Text = sState;
			Label1B.Text = sState;
			Label2A.Text = sDuration;
			Label2B.Text = sDuration;
		}
		
		public void SetState(string sState, int iDuration)
		{
			// A call from another thread is re-posted to the UI thread through the parent form, so
			// the control must already sit on a form.
			if (ParentForm.InvokeRequired) {
				ParentForm.BeginInvoke (new SetState_Delegate(SetState), new object[] { sState, iDuration } );
				return;
			}
			
			m_State = Common.Proper(sState, false);
			// Counting runs only for a non-empty state that does not contain "..."; otherwise the
			// tick below blanks the counter.
			Timer1.Enabled = (Strings.Len(m_State) > 0) & (Strings.InStr(m_State, "...") == 0);
			if ((Strings.Len(m_State) == 0) & !UCClientUi.gSession.Connected) {
				m_State = "Not connected";
			}
			Label1A.Text = m_State;
			Label1B.Text = m_State;
			// Backdating the start by iDuration seconds makes the counter resume there: 65 shows
			// "00:01:05" at once, as hh:mm:ss.
			m_Time = DateAndTime.DateAdd(DateInterval.Second, -iDuration, DateAndTime.Now);
			Timer1_Tick(null, null);
		}
		
		void Timer1_Tick(System.Object sender, System.EventArgs e)
		{
			TimeSpan Diff;
			
			Diff = DateAndTime.Now.Subtract(System.Convert.ToDateTime(m_Time));
			if (Timer1.Enabled) {
				Label2A.Text = Strings.Mid(Diff.ToString(), 1, 8);
			} else {
				Label2A.Text = "";
			}
			Label2B.Text = Label2A.Text;
		}
		
		public ctlLCDPanel()
		{
			this.Load += new EventHandler(this.LCDPane_Load);
			
			InitializeComponent();
			
			Timer1.Tick += Timer1_Tick;
		}
		
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Label1A = new System.Windows.Forms.Label();
			this.Label1B = new System.Windows.Forms.Label();
			this.Label2A = new System.Windows.Forms.Label();
			this.Label2B = new System.Windows.Forms.Label();
			this.Timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// Label1A
			// 
			this.Label1A.AutoSize = true;
			this.Label1A.BackColor = System.Drawing.Color.Transparent;
			this.Label1A.ForeColor = System.Drawing.Color.Black;
			this.Label1A.Location = new System.Drawing.Point(-1, -1);
			this.Label1A.Name = "Label1A";
			this.Label1A.Size = new System.Drawing.Size(0, 13);
			this.Label1A.TabIndex = 0;
			// 
			// Label1B
			// 
			this.Label1B.AutoSize = true;
			this.Label1B.BackColor = System.Drawing.Color.Transparent;
			this.Label1B.ForeColor = System.Drawing.Color.DimGray;
			this.Label1B.Location = new System.Drawing.Point(0, 0);
			this.Label1B.Name = "Label1B";
			this.Label1B.Size = new System.Drawing.Size(0, 13);
			this.Label1B.TabIndex = 1;
			// 
			// Label2A
			// 
			this.Label2A.AutoSize = true;
			this.Label2A.BackColor = System.Drawing.Color.Transparent;
			this.Label2A.ForeColor = System.Drawing.Color.Black;
			this.Label2A.Location = new System.Drawing.Point(207, -1);
			this.Label2A.Name = "Label2A";
			this.Label2A.Size = new System.Drawing.Size(0, 13);
			this.Label2A.TabIndex = 2;
			// 
			// Label2B
			// 
			this.Label2B.AutoSize = true;
			this.Label2B.BackColor = System.Drawing.Color.Transparent;
			this.Label2B.ForeColor = System.Drawing.Color.DimGray;
			this.Label2B.Location = new System.Drawing.Point(208, 0);
			this.Label2B.Name = "Label2B";
			this.Label2B.Size = new System.Drawing.Size(0, 13);
			this.Label2B.TabIndex = 3;
			// 
			// Timer1
			// 
			this.Timer1.Interval = 1000;
			// 
			// ctlLCDPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(138, 157, 140);
			this.Controls.Add(this.Label2A);
			this.Controls.Add(this.Label2B);
			this.Controls.Add(this.Label1A);
			this.Controls.Add(this.Label1B);
			this.DoubleBuffered = true;
			this.ForeColor = System.Drawing.SystemColors.Control;
			this.Name = "ctlLCDPanel";
			this.Size = new System.Drawing.Size(300, 18);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
