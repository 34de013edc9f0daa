/*
 * Displays one chat message in a rounded, colored bubble with an optional contact picture, name
 * and time stamp, and can also act as a text entry box. Setting MessageType or ClassType restyles
 * the bubble from both values together. Rich text passes through the Rtf property. On the way out,
 * bold, italic and underline control words become tokens such as #BD1#, and on the way in they are
 * turned back into control words while ExpandEmoticons is true. Key presses become events or
 * formatting toggles, and text changes can resize the control to fit its content.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Runtime.InteropServices;

namespace UCClientUI
{
	public class ctlMessage3TM : System.Windows.Forms.UserControl
	{
		private const int WS_VSCROLL = 0x200000;
		private const int GWL_STYLE = -16;
		/// <summary>
		/// When true, each text change made while the control is visible calls SizeToFit.
		/// </summary>
		public bool AllowExpand;
		
		int m_BottomGap;
		
		private System.Windows.Forms.Label lblTimeStamp;
		private System.Windows.Forms.Panel pnlRoundedBack;
		public System.Windows.Forms.RichTextBox rtb;
		private System.Windows.Forms.Label lblContactName;
		private System.Windows.Forms.PictureBox pbContact;
		
		/// <summary>
		/// Reads a window's style bits; SizeToFitOld uses it to test whether the rich text box
		/// shows a vertical scroll bar.
		/// </summary>
		[DllImport("user32", EntryPoint="GetWindowLongA", CharSet=CharSet.Ansi, ExactSpelling=true, SetLastError=true)]
		public static extern int GetWindowLong(System.Int32 hwnd, System.Int32 nIndex);
		
		public enum ChatMessageType : int
		{
			Myself,
			Other
		}
		
		ChatMessageType _MessageType;
		public ChatMessageType MessageType {
			get {
				return _MessageType;
			}
			set {
				_MessageType = value; 
				// Restyles with the current ClassType; the ClassType setter does the same with the
				// current MessageType, so either order ends with the same look.
				this.SetMessageStyle(_MessageType,_ClassType);
			} 
		}
		
		string m_From = "";
		
		public string FromText
		{
			get
			{
				return m_From;
			}
			set
			{
				m_From = value;
			}
		}
		
		string _TimeStamp;
		/// <summary>
		/// The message time stamp.
		/// </summary>
		public string TimeStamp {
			get {
				return _TimeStamp;
			}
			set {
				_TimeStamp = value; 
				lblTimeStamp.Text = _TimeStamp;
			}
		}
		
		string _ContactName;
		/// <summary>
		/// The name of the contact who sent the message. (Only shows when the MessageType is set to Other.)
		/// </summary>
		public string ContactName {
			get {
				return _ContactName;
			}
			set {
				_ContactName = value; 
				lblContactName.Text = _ContactName;
			}
		}
		
		string _ClassType;
		
		public string ClassType {
			get {
				return _ClassType;
			}
			set {
				_ClassType = value; 
				this.SetMessageStyle(_MessageType,_ClassType);
			}
		}
		
		/// <summary>
		/// The contact image to display.
		/// </summary>
		public Bitmap ContactImage {
			get {
				return pbContact.Image as Bitmap;
			}
			set {
				pbContact.Image = value;
			}
		}
		
		/// <summary>
		/// Only class "MM" tells Myself from Other. Other moves the bubble to 46 to leave room for
		/// the picture and lowers the text to 26, below the name. "MN" is pink and laid out like
		/// Myself. Any other class, null included, turns yellow and shows the picture but keeps the
		/// current positions.
		/// </summary>
		void SetMessageStyle(ChatMessageType mType,string ClassType)
		{
			switch (ClassType)
			{
				case "MM" :
					switch (mType) {
						case ChatMessageType.Myself:
							this.MessageColor = System.Drawing.Color.FromArgb(207, 237, 251);
							this.pnlRoundedBack.Left = 16;
							this.lblTimeStamp.Left = 25;
							this.rtb.Top = 10;
							this.lblContactName.Visible = false;
							this.pbContact.Visible = false;
							break;
						case ChatMessageType.Other:
							this.MessageColor = System.Drawing.Color.FromArgb(241, 243, 245);
							this.pnlRoundedBack.Left = 46;
							this.lblTimeStamp.Left = 55;
							this.rtb.Top = 26;
							this.lblContactName.Visible = true;
							this.pbContact.Visible = true;
							break;
					}
					break;
				case "MN" :
					this.MessageColor = System.Drawing.Color.LightPink;
					this.pnlRoundedBack.Left = 16;
					this.lblTimeStamp.Left = 25;
					this.rtb.Top = 10;
					this.lblContactName.Visible = false;
					this.pbContact.Visible = false;
					break;
				default :
					this.MessageColor = System.Drawing.Color.LightYellow;
					this.lblContactName.Visible = false;
					this.pbContact.Visible = true;
					break;
			}
		}
		
		public bool Readonly {
			get {
				return rtb.ReadOnly;
			}
			set {
				rtb.ReadOnly = value;
			}
		}
		
		public Color MessageColor {
			get {
				return rtb.BackColor;
			}
			set {
				rtb.BackColor = value;
			}
		}
		
		/// <summary>
		/// Controls whether the Rtf and Text setters turn formatting tokens back into RTF control
		/// words.
		/// </summary>
		public bool ExpandEmoticons = true;
		private const string emoTxtSmile    = ":-)";
		private const string emoTxtWink     = ";-)";
		private const string emoTxtSad      = ":-(";
		private const string emoTxtConfused = ":-S";
		/// <summary>
		/// Tokens that represent RTF bold, italic and underline switches in text exchanged through
		/// Rtf and Text.
		/// </summary>
		private const string fontBoldOn      = "#BD1#";
		private const string fontBoldOff     = "#BD0#";
		private const string fontItalicOn    = "#IT1#";
		private const string fontItalicOff   = "#IT0#";
		private const string fontUnderlineOn  = "#UL1#";
		private const string fontUnderlineOff = "#UL0#";

		public string Rtf {
			get {
				// Control words followed by a backslash are replaced first, keeping that backslash
				// for the next word; then words followed by a space, whose delimiting space is
				// dropped. For example "\b Hi\b0 " becomes "#BD1#Hi#BD0#". Matching ignores case.
				return Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(Strings.Replace(rtb.Rtf, "\\ul\\", fontUnderlineOn + "\\", 1, -1, CompareMethod.Text), "\\ulnone\\", fontUnderlineOff + "\\", 1, -1, CompareMethod.Text), "\\b\\", fontBoldOn + "\\", 1, -1, CompareMethod.Text), "\\b0\\", fontBoldOff + "\\", 1, -1, CompareMethod.Text), "\\i\\", fontItalicOn + "\\", 1, -1, CompareMethod.Text), "\\i0\\", fontItalicOff + "\\", 1, -1, CompareMethod.Text), "\\ul ", fontUnderlineOn, 1, -1, CompareMethod.Text), "\\ulnone ", fontUnderlineOff, 1, -1, CompareMethod.Text), "\\b ", fontBoldOn, 1, -1, CompareMethod.Text), "\\b0 ", fontBoldOff, 1, -1, CompareMethod.Text), "\\i ", fontItalicOn, 1, -1, CompareMethod.Text), "\\i0 ", fontItalicOff, 1, -1, CompareMethod.Text);
			} set {
				string sText = value;
				
				// Each token becomes its control word plus a delimiting space, reversing the
				// getter; with the flag off the tokens stay as literal text.
				if (ExpandEmoticons) {
					sText = Strings.Replace(sText, fontUnderlineOn, "\\ul ", 1, -1, CompareMethod.Text);
					sText = Strings.Replace(sText, fontUnderlineOff, "\\ulnone ", 1, -1, CompareMethod.Text);
					sText = Strings.Replace(sText, fontBoldOn, "\\b ", 1, -1, CompareMethod.Text);
					sText = Strings.Replace(sText, fontBoldOff, "\\b0 ", 1, -1, CompareMethod.Text);
					sText = Strings.Replace(sText, fontItalicOn, "\\i ", 1, -1, CompareMethod.Text);
					sText = Strings.Replace(sText, fontItalicOff, "\\i0 ", 1, -1, CompareMethod.Text);
				}
				rtb.Rtf = sText;
			}
		}
		
		public override string Text {
			get {
				// Works through a throwaway RichTextBox loaded with the tokenized Rtf, so
				// formatting shows up as literal tokens in the returned plain text.
				System.Windows.Forms.RichTextBox rtbConvert = new System.Windows.Forms.RichTextBox();
				string result = "";

				rtbConvert.Rtf = this.Rtf;
				result = rtbConvert.Text;
				rtbConvert.Dispose();
				return result;
			}
			set {
				string sText = value;
				string rtf = "";

				// Strip the last line-feed
				if (sText.EndsWith("\n")) {
					// Only one trailing "\n" is removed; a null value throws at EndsWith.
					sText = sText.Remove(sText.Length-1);
				}
				
				// Setting plain text first lets the box escape it as RTF. Tokens typed by the user
				// are then expanded, so "#BD1#" in the text turns bold on.
				rtb.Text = sText;
				rtf = rtb.Rtf;
				if (ExpandEmoticons) {
					rtf = Strings.Replace(rtf, fontUnderlineOn, "\\ul ", 1, -1, CompareMethod.Text);
					rtf = Strings.Replace(rtf, fontUnderlineOff, "\\ulnone ", 1, -1, CompareMethod.Text);
					rtf = Strings.Replace(rtf, fontBoldOn, "\\b ", 1, -1, CompareMethod.Text);
					rtf = Strings.Replace(rtf, fontBoldOff, "\\b0 ", 1, -1, CompareMethod.Text);
					rtf = Strings.Replace(rtf, fontItalicOn, "\\i ", 1, -1, CompareMethod.Text);
					rtf = Strings.Replace(rtf, fontItalicOff, "\\i0 ", 1, -1, CompareMethod.Text);
				}
				rtb.Rtf = rtf;
			}
		}
		
		public System.Windows.Forms.RichTextBox RichTextBox
		{
			get
			{
				return rtb;
			}
		}
		
		public event ChangedEventHandler Changed;
		public delegate void ChangedEventHandler(object sender, System.EventArgs e);
		
		/// <summary>
		/// Fires when Enter is pressed inside the entry window. This can be used to trigger the sending
		/// of a message.
		/// </summary>
		public event EnterPressedEventHandler EnterPressed;
		public delegate void EnterPressedEventHandler(object sender, System.EventArgs e);
		
		/// <summary>
		/// Fires when Escape is pressed inside the entry window. This can be used to clear the
		/// text if desired.
		/// </summary>
		public event EscapePressedEventHandler EscapePressed;
		public delegate void EscapePressedEventHandler(object sender, System.EventArgs e);
		
		/// <summary>
		/// Fires when Ctrl+Enter is pressed inside the entry window. This can be used to trigger the sending
		/// of a message.
		/// </summary>
		public event CtrlEnterPressedEventHandler CtrlEnterPressed;
		public delegate void CtrlEnterPressedEventHandler(object sender, System.EventArgs e);
		
		private void rtb_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			int FontStyle = default(int);

			// Enter arrives as "\r" and Ctrl+Enter as "\n". These and Escape only raise events and
			// are not marked handled.
			if (e.KeyChar.ToString() == "\r") {
				if (!(EnterPressed == null))
					EnterPressed(sender, e);
			} else if (e.KeyChar == Strings.Chr(27) ) {
				if (!(EscapePressed == null))
					EscapePressed(sender, e);
			} else if (e.KeyChar.ToString() == "\n") {
				if (!(CtrlEnterPressed == null))
					CtrlEnterPressed(sender, e);
			} else if (e.KeyChar == Strings.Chr(2) ) {
				// SelectionFont is null when the selection mixes fonts; the toggle is then
				// skipped, but the key is still swallowed.
				if (rtb.SelectionFont != null) {
					FontStyle = System.Convert.ToInt32(rtb.SelectionFont.Bold ? 0 : 1) + System.Convert.ToInt32(rtb.SelectionFont.Italic ? 2 : 0) + System.Convert.ToInt32(rtb.SelectionFont.Underline ? 4 : 0);
					rtb.SelectionFont = new System.Drawing.Font(rtb.SelectionFont, (System.Drawing.FontStyle)FontStyle);
				}
				e.Handled = true;
			} else if (e.KeyChar == '\t') {
				if (rtb.SelectionFont != null) {
					FontStyle = System.Convert.ToInt32(rtb.SelectionFont.Bold ? 1 : 0) + System.Convert.ToInt32(rtb.SelectionFont.Italic ? 0 : 2) + System.Convert.ToInt32(rtb.SelectionFont.Underline ? 4 : 0);
					rtb.SelectionFont = new System.Drawing.Font(rtb.SelectionFont, (System.Drawing.FontStyle)FontStyle);
				}
				e.Handled = true;
			} else if (e.KeyChar == Strings.Chr(21) ) {
				if (rtb.SelectionFont != null) {
					FontStyle = System.Convert.ToInt32(rtb.SelectionFont.Bold ? 1 : 0) + System.Convert.ToInt32(rtb.SelectionFont.Italic ? 2 : 0) + System.Convert.ToInt32(rtb.SelectionFont.Underline ? 0 : 4);
					rtb.SelectionFont = new System.Drawing.Font(rtb.SelectionFont, (System.Drawing.FontStyle)FontStyle);
				}
				e.Handled = true;
			}
		}
		
		private void rtb_TextChanged(object sender, System.EventArgs e)
		{
			if (AllowExpand && this.Visible) {
				SizeToFit();
			}
		}
		
		/// <summary>
		/// A function for resizing the text box to fit all of the message text.
		/// </summary>
		public void SizeToFitOld()
		{
			// Grows, and never shrinks, to at least one preferred line height per line. It then
			// adds 5 pixels at a time, for up to 50 steps (250 pixels), until WS_VSCROLL is
			// cleared. DoEvents lets the box lay itself out again between checks.
			this.Height = System.Math.Max(this.Height, rtb.PreferredHeight * rtb.Lines.Length + m_BottomGap + 5);

			System.Windows.Forms.Application.DoEvents();

			for (int i = 1; i <= 50; i++) {
				if ((long) (GetWindowLong(Common.ConvertToInt32(rtb.Handle), GWL_STYLE) & WS_VSCROLL) == 0L) {
					break;
				}
				this.Height += 5;

				System.Windows.Forms.Application.DoEvents();

			}
		}
		
		/// <summary>
		/// A function to fit the entry box to exactly the text it contains based on
		/// how much width is available in pixels.
		/// </summary>
		public void SizeToFit2()
		{
			Size Size12 = new Size(0, 0);
			Size Size22 = new Size(0, 0);
			int x = 10;

			// Measures the text plus padding spaces with word wrap against the box width and a
			// growing height allowance. While the measured width exceeds the box, the height
			// follows the measurement plus the allowance, which grows by 5 each pass, for at most
			// 50 passes.
			for (int i = 1; i <= 50; i++) {
				Size12 = new Size(rtb.Width, rtb.Height + x);
				Size22 = TextRenderer.MeasureText(rtb.Text + "                       ", rtb.Font, Size12, TextFormatFlags.WordBreak);

				if (Size22.Width <= Size12.Width) {
					break;
				} else {
					this.Height = Size22.Height + x;
					x += 5;
				}
			}

			System.Windows.Forms.Application.DoEvents();

		}
		
		/// <summary>
		/// A function to fit the entry box to exactly the text it contains based on
		/// how much width is available in pixels.
		/// </summary>
		public void SizeToFit()
		{
			int MoreHeightNeeded = 0;

			// Keeps the space around the text box, and Other messages get 20 more. With the
			// designer sizes, 83 - 48 = 35, plus 20 = 55; a text needing 30 pixels then gives
			// height 85.
			MoreHeightNeeded = this.Height - rtb.Height;
			if (MessageType != ChatMessageType.Myself) {
				MoreHeightNeeded += 20;
			}
			
			// A proposed height of 0 makes the box report the height it needs when wrapped at its
			// current width.
			System.Drawing.Size textSize = rtb.GetPreferredSize(new System.Drawing.Size(rtb.Width, 0));
			
			this.Height = textSize.Height + MoreHeightNeeded;
			// Changing the width and restoring it raises two resizes, which rerun
			// ctlMessage_Resize and the anchor layout.
			this.Width += 1;
			this.Width -= 1;
		}

		private void rtb_ContentsResized(object sender, System.Windows.Forms.ContentsResizedEventArgs e)
		{
		}

		public void InsertPicture(string sPicture)
		{
			// The caller supplies an RTF fragment; it is wrapped in an rtf1 group and replaces the
			// current selection.
			rtb.SelectedRtf = "{\\rtf1 " + sPicture + "}";
		}

		public void InsertPicture(System.Drawing.Image png)
		{
			string S = null;
			string Hex = null;
			System.IO.MemoryStream MS = new System.IO.MemoryStream();

			png.Save(MS, System.Drawing.Imaging.ImageFormat.Png);
			// BitConverter writes two hex digits per byte joined by hyphens; removing the hyphens
			// gives the continuous hex that \pngblip picture data expects.
			Hex = System.BitConverter.ToString(MS.ToArray(), 0).Replace("-", string.Empty);
			// picw and pich receive the image's pixel size, and the picture replaces the current
			// selection.
			S = "{\\rtf1\\ansi\\deff0 {\\pict\\pngblip\\picw" + png.Width + "\\pich" + png.Height + " \r\n" + Hex + "\r\n}}";
			rtb.SelectedRtf = S;
		}
		/// <summary>
		/// Clears the text inside the entry window
		/// </summary>
		public void Clear()
		{
			rtb.Clear();
		}

		/// <summary>
		/// Removes the last character typed in the entry window. This is
		/// typically used to remove the last new line inserting ctrl+enter.
		/// </summary>
		public void RemoveLastCharacter()
		{
			long Start = 0;

			Start = rtb.SelectionStart;
			// Deletes the one character just before the caret by selecting it and replacing it
			// with empty RTF.
			rtb.SelectionStart = Common.ConvertToInt32(Start - 1);
			rtb.SelectionLength = 1;
			rtb.SelectedRtf = "";
		}

		private void ctlMessage_Resize(object sender, System.EventArgs e)
		{
			Readonly = Readonly;
			this.Invalidate();
		}

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// Adds WS_EX_COMPOSITED, which makes Windows paint the control and its children
				// bottom to top with double buffering.
				cp.ExStyle |= 0x2000000;
				return cp;
			}
		}

		private void rtb_LinkClicked(object sender, System.Windows.Forms.LinkClickedEventArgs e)
		{
			Uri link;
			// Only links that TryGetWebLink accepts are passed to Process.Start.
			if (TryGetWebLink(e.LinkText, out link)) {
				System.Diagnostics.Process.Start(link.AbsoluteUri);
			}
		}

		private static bool TryGetWebLink(string text, out Uri link)
		{
			string s = (text ?? string.Empty).Trim();
			if (!Uri.TryCreate(s, UriKind.Absolute, out link) && s.StartsWith("www.", StringComparison.OrdinalIgnoreCase)) {
				Uri.TryCreate(Uri.UriSchemeHttp + Uri.SchemeDelimiter + s, UriKind.Absolute, out link);
			}
			return link != null && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps || link.Scheme == Uri.UriSchemeFtp || link.Scheme == Uri.UriSchemeMailto);
		}

		public ctlMessage3TM()
		{
			// The rtb handlers are attached after InitializeComponent because rtb is created
			// there. The box's ClientSizeChanged reuses the control's Resize handler.
			this.Resize += ctlMessage_Resize;
			
			InitializeComponent();
			
			this.rtb.KeyPress += this.rtb_KeyPress;
			this.rtb.TextChanged += this.rtb_TextChanged;
			this.rtb.ClientSizeChanged += this.ctlMessage_Resize;
			this.rtb.LinkClicked += this.rtb_LinkClicked;
		}
		
		private void ctlMessage3TM_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}
		
		private void pnlRoundedBack_Paint(object sender, PaintEventArgs e)
		{
			// Fills the whole panel with the current MessageColor through
			// UserControlCommon.FillRoundRectangle; the using block disposes the brush after each
			// paint.
			using (Brush LGBrush = new SolidBrush(this.MessageColor))
				UserControlCommon.FillRoundRectangle(e.Graphics, LGBrush, 0, 0, this.pnlRoundedBack.Width, this.pnlRoundedBack.Height, 10);
		}
		
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.lblTimeStamp = new System.Windows.Forms.Label();
			this.pnlRoundedBack = new System.Windows.Forms.Panel();
			this.lblContactName = new System.Windows.Forms.Label();
			this.rtb = new System.Windows.Forms.RichTextBox();
			this.pbContact = new System.Windows.Forms.PictureBox();
			this.pnlRoundedBack.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbContact).BeginInit();
			this.SuspendLayout();
			// 
			// lblTimeStamp
			// 
			this.lblTimeStamp.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.lblTimeStamp.AutoSize = true;
			this.lblTimeStamp.BackColor = System.Drawing.Color.Transparent;
			this.lblTimeStamp.Font = new System.Drawing.Font("Segoe UI", 8F);
			this.lblTimeStamp.ForeColor = System.Drawing.SystemColors.AppWorkspace;
			this.lblTimeStamp.Location = new System.Drawing.Point(55, 69);
			this.lblTimeStamp.Name = "lblTimeStamp";
			this.lblTimeStamp.Size = new System.Drawing.Size(38, 13);
			this.lblTimeStamp.TabIndex = 1;
			this.lblTimeStamp.Text = "";
			// 
			// pnlRoundedBack
			// 
			this.pnlRoundedBack.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlRoundedBack.Controls.Add(this.lblContactName);
			this.pnlRoundedBack.Controls.Add(this.rtb);
			this.pnlRoundedBack.Location = new System.Drawing.Point(46, 0);
			this.pnlRoundedBack.Name = "pnlRoundedBack";
			this.pnlRoundedBack.Size = new System.Drawing.Size(466, 69);
			this.pnlRoundedBack.TabIndex = 2;
			this.pnlRoundedBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlRoundedBack_Paint);
			// 
			// lblContactName
			// 
			this.lblContactName.AutoSize = true;
			this.lblContactName.BackColor = System.Drawing.Color.Transparent;
			this.lblContactName.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.lblContactName.Location = new System.Drawing.Point(7, 7);
			this.lblContactName.Name = "lblContactName";
			this.lblContactName.Size = new System.Drawing.Size(45, 19);
			this.lblContactName.TabIndex = 1;
			this.lblContactName.Text = "";
			// 
			// rtb
			// 
			this.rtb.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.rtb.BackColor = System.Drawing.Color.LightBlue;
			this.rtb.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.rtb.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.rtb.Location = new System.Drawing.Point(11, 10);
			this.rtb.Name = "rtb";
			this.rtb.ReadOnly = true;
			this.rtb.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
			this.rtb.Size = new System.Drawing.Size(448, 48);
			this.rtb.TabIndex = 0;
			this.rtb.Text = "";
			this.rtb.ContentsResized += new System.Windows.Forms.ContentsResizedEventHandler(this.rtb_ContentsResized);
			// 
			// pbContact
			// 
			this.pbContact.Location = new System.Drawing.Point(8, 14);
			this.pbContact.Name = "pbContact";
			this.pbContact.Size = new System.Drawing.Size(32, 32);
			this.pbContact.TabIndex = 3;
			this.pbContact.TabStop = false;
			// 
			// ctlMessage3TM
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pbContact);
			this.Controls.Add(this.pnlRoundedBack);
			this.Controls.Add(this.lblTimeStamp);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
			this.MinimumSize = new System.Drawing.Size(222, 40);
			this.Name = "ctlMessage3TM";
			this.Size = new System.Drawing.Size(540, 83);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.ctlMessage3TM_Paint);
			this.pnlRoundedBack.ResumeLayout(false);
			this.pnlRoundedBack.PerformLayout();
			((System.ComponentModel.ISupportInitialize)this.pbContact).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		
	}
}
