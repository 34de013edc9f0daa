/*
 * A Windows Forms control for writing and showing chat messages, built around the RichTextBox rtb.
 * The Rtf getter swaps RTF bold, italic and underline control words for #XXn# marker strings, and
 * the Rtf and Text setters swap the markers back when ExpandEmoticons is set, so formatting can
 * travel as plain marker text. Key presses in rtb either raise the Enter, Ctrl+Enter and Escape
 * events or toggle one font style on the selection. Render fills the box from a dbPacket, puts a
 * bold sender and time prefix in front, and then calls SizeToFit, which grows the control until
 * rtb has no vertical scrollbar. On each resize the buttons are placed again and Readonly is
 * reapplied so the right margin follows the width.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
    /// <summary>
    /// The control draws its own 1-pixel border in ctlMessage4_Paint; both buttons start hidden.
    /// </summary>
    [DesignerGenerated]
    public class ctlMessage4 : UserControl
    {
        // Events
        public delegate void ChangedEventHandler(object sender, EventArgs e);
        public event ChangedEventHandler Changed;
        public delegate void CtrlEnterPressedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised when KeyPress delivers a line feed ('\n'), which is the character Ctrl+Enter
        /// produces.
        /// </summary>
        public event CtrlEnterPressedEventHandler CtrlEnterPressed;
        public delegate void EnterPressedEventHandler(object sender, EventArgs e);
        public event EnterPressedEventHandler EnterPressed;
        public delegate void EscapePressedEventHandler(object sender, EventArgs e);
        public event EscapePressedEventHandler EscapePressed;

        // Fields
        private const int WS_VSCROLL = 0x200000;
        /// <summary>
        /// GWL_STYLE and WS_VSCROLL are the Win32 style index and scrollbar bit that SizeToFit
        /// reads through GetWindowLong.
        /// </summary>
        private const int GWL_STYLE = -16;
        public bool AllowExpand;
        /// <summary>
        /// Extra pixels added to the first height estimate in SizeToFit.
        /// </summary>
        private int m_BottomGap;
        private const string emoTxtSmile = ":-)";
        private const string emoTxtWink = ";-)";
        private const string emoTxtSad = ":-(";
        private const string emoTxtConfused = ":-S";
        /// <summary>
        /// Markers that stand in for RTF style control words, so "\b Hi\b0 " reads back as
        /// "#BD1#Hi#BD0#"; they hold no backslash or brace, so RTF escaping leaves them unchanged.
        /// </summary>
        private const string fontBoldOn = "#BD1#";
        private const string fontBoldOff = "#BD0#";
        private const string fontItalicOn = "#IT1#";
        private const string fontItalicOff = "#IT0#";
        private const string fontUnderlineOn = "#UL1#";
        private const string fontUnderlineOff = "#UL0#";
        public RichTextBox rtb;
        internal Button btnEmo;
        internal Button btnFont;
        /// <summary>
        /// When false, both setters pass marker text through unchanged.
        /// </summary>
        public bool ExpandEmoticons = true;
        private string m_From = "";

        // Properties
        public string FromText
        {
            get { return m_From; }
            set { m_From = value; }
        }

        public bool Readonly
        {
            get { return rtb.ReadOnly; }
            set
            {
                rtb.ReadOnly = value;
                btnEmo.Visible = !value;
                btnEmo.Visible = false;
                // Editable boxes wrap 30 px short of the control width (183 wide gives 153);
                // read-only boxes use 0. Math.Max keeps a narrow control from getting a negative
                // margin.
                rtb.RightMargin = Math.Max(Common.ConvertToInt32(value ? 0 : ClientSize.Width - 30), 0);
            }
        }

        public Color MessageColor
        {
            get { return rtb.BackColor; }
            set { rtb.BackColor = value; }
        }

        public string Rtf
        {
            get
            {
                string sRtf = rtb.Rtf;
                // The replacements ignore case. Backslash-ended forms run first and keep the
                // backslash, because it begins the next control word.
                sRtf = Strings.Replace(sRtf, @"\ul\", fontUnderlineOn + @"\", 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\ulnone\", fontUnderlineOff + @"\", 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\b\", fontBoldOn + @"\", 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\b0\", fontBoldOff + @"\", 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\i\", fontItalicOn + @"\", 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\i0\", fontItalicOff + @"\", 1, -1, CompareMethod.Text);
                // Space-ended forms drop the space: it only ends the control word, and the marker
                // already ends with '#'.
                sRtf = Strings.Replace(sRtf, @"\ul ", fontUnderlineOn, 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\ulnone ", fontUnderlineOff, 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\b ", fontBoldOn, 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\b0 ", fontBoldOff, 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\i ", fontItalicOn, 1, -1, CompareMethod.Text);
                sRtf = Strings.Replace(sRtf, @"\i0 ", fontItalicOff, 1, -1, CompareMethod.Text);
                return sRtf;
            }
            set
            {
                string sRtf = value;
                if (ExpandEmoticons)
                {
                    // The trailing space is added back so the RTF parser sees where the control
                    // word ends, e.g. "#BD1#Hi" becomes "\b Hi".
                    sRtf = Strings.Replace(sRtf, fontUnderlineOn, @"\ul ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontUnderlineOff, @"\ulnone ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontBoldOn, @"\b ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontBoldOff, @"\b0 ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontItalicOn, @"\i ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontItalicOff, @"\i0 ", 1, -1, CompareMethod.Text);
                }
                MonoWinForms.SetRtf(rtb, sRtf);
            }
        }

        /// <summary>
        /// Plain text is read by loading the marker form of Rtf into a throwaway box, so a styled
        /// span comes back as marker text, e.g. "#BD1#Hi#BD0#".
        /// </summary>
        public override string Text
        {
            get
            {
                using (RichTextBox tmp = new RichTextBox())
                {
                    MonoWinForms.SetRtf(tmp, Rtf);
                    return tmp.Text;
                }
            }
            set
            {
                // Plain text goes in first; markers inside it then appear in the generated RTF and
                // are turned into real style codes.
                rtb.Text = value;
                string sRtf = rtb.Rtf;
                if (ExpandEmoticons)
                {
                    sRtf = Strings.Replace(sRtf, fontUnderlineOn, @"\ul ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontUnderlineOff, @"\ulnone ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontBoldOn, @"\b ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontBoldOff, @"\b0 ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontItalicOn, @"\i ", 1, -1, CompareMethod.Text);
                    sRtf = Strings.Replace(sRtf, fontItalicOff, @"\i0 ", 1, -1, CompareMethod.Text);
                }
                MonoWinForms.SetRtf(rtb, sRtf);
            }
        }

        public RichTextBox RichTextBox
        {
            get { return rtb; }
        }

        // Constructors
        public ctlMessage4()
        {
            // Resize is hooked before InitializeComponent. The designer's final Size assignment
            // can therefore run ctlMessage_Resize, which is possible only because rtb and both
            // buttons already exist by then.
            Resize += new EventHandler(ctlMessage_Resize);
            InitializeComponent();
            rtb.KeyPress += new KeyPressEventHandler(rtb_KeyPress);
            rtb.TextChanged += new EventHandler(rtb_TextChanged);
            // A change in rtb's own client area, such as its scrollbar appearing, also reruns the
            // layout.
            rtb.ClientSizeChanged += new EventHandler(ctlMessage_Resize);
            rtb.LinkClicked += new LinkClickedEventHandler(rtb_LinkClicked);
            btnFont.Click += new EventHandler(btnFont_Click);
            btnEmo.Click += new EventHandler(btnEmo_Click);
        }

        // Methods
        [DllImport("user32", EntryPoint = "GetWindowLongA", CharSet = CharSet.Ansi, ExactSpelling = true, SetLastError = true)]
        public static extern int GetWindowLong(int hwnd, int nIndex);

        /// <summary>
        /// The characters come from the keyboard: '\r' is Enter, 27 is Escape, '\n' is Ctrl+Enter,
        /// and 2, 9 and 21 are Ctrl+B, Ctrl+I (also Tab) and Ctrl+U. Escape and Ctrl+Enter are not
        /// marked handled.
        /// </summary>
        private void rtb_KeyPress(object sender, KeyPressEventArgs e)
        {
            int newstyle = 0;
            if (e.KeyChar.ToString() == "\r")
            {
                var handler = EnterPressed;
                if (handler != null)
                    handler(sender, e);
                // Enter sends: its line break would stay behind in the box the send cleared.
                e.Handled = true;
            }
            else if (e.KeyChar == (char)27)
            {
                var handler = EscapePressed;
                if (handler != null)
                    handler(sender, e);
            }
            else if (e.KeyChar.ToString() == "\n")
            {
                var handler = CtrlEnterPressed;
                if (handler != null)
                    handler(sender, e);
            }
            else if (rtb.SelectionFont == null && (e.KeyChar == (char)2 || e.KeyChar == (char)9 || e.KeyChar == (char)21))
            {
                // A selection of mixed fonts has no SelectionFont to toggle.
                e.Handled = true;
            }
            else if (e.KeyChar == (char)2)
            {
                // The FontStyle is built from bits Bold=1, Italic=2, Underline=4 with only the
                // bold bit flipped; italic non-bold text gives 1+2 = 3 (Bold|Italic). Strikeout is
                // not carried over.
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Bold ? 0 : 1);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Italic ? 2 : 0);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Underline ? 4 : 0);
                rtb.SelectionFont = new Font(rtb.SelectionFont, (FontStyle)newstyle);
                e.Handled = true;
            }
            else if (e.KeyChar == (char)9)
            {
                // Same bit sum, but the italic bit is flipped.
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Bold ? 1 : 0);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Italic ? 0 : 2);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Underline ? 4 : 0);
                rtb.SelectionFont = new Font(rtb.SelectionFont, (FontStyle)newstyle);
                e.Handled = true;
            }
            else if (e.KeyChar == (char)21)
            {
                // Same bit sum, but the underline bit is flipped.
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Bold ? 1 : 0);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Italic ? 2 : 0);
                newstyle += Common.ConvertToInt32(rtb.SelectionFont.Underline ? 0 : 4);
                rtb.SelectionFont = new Font(rtb.SelectionFont, (FontStyle)newstyle);
                e.Handled = true;
            }
        }

        private void rtb_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only grows the control, never shrinks it. Parent must be a ScrollableControl once the
        /// scrollbar check finds a bar.
        /// </summary>
        public void SizeToFit()
        {
            // The first estimate counts only hard lines: PreferredHeight 20, 3 lines and a gap of
            // 0 give at least 65 px. Wrapped lines are not counted, which is why the loop follows.
            Height = Math.Max(Height, rtb.PreferredHeight * rtb.Lines.Length + m_BottomGap + 5);
            // Resize may fail in some cases, so double check and keep resizing...
            Application.DoEvents();
            // Each pass adds 5 px while the WS_VSCROLL bit is set, so at most 250 px are added.
            // DoEvents lets the new height apply before the style is read again.
            for (int i = 1; i <= 50; i++)
            {
                // Check for the presence of the vertical scrollbar
                if ((GetWindowLong(Common.ConvertToInt32(rtb.Handle), GWL_STYLE) & WS_VSCROLL) != 0)
                {
                    Height = Height + 5;
                    // Scroll to the bottom
                    ((ScrollableControl)Parent).ScrollControlIntoView(this);
                    Application.DoEvents();
                }
                else
                {
                    break;
                }
            }
        }

        public void InsertPicture(string sPicture)
        {
            // The caller's RTF fragment is wrapped in a document group that replaces the current
            // selection.
            rtb.SelectedRtf = @"{\rtf1 " + sPicture + "}";
        }

        public void InsertPicture(Image png)
        {
            string sRtf = null;
            string sPng = null;
            MemoryStream ms = new MemoryStream();
            png.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
            // The PNG bytes are hex-encoded without separators, e.g. "0A-FF" becomes "0AFF", which
            // is the form \pict data takes.
            sPng = BitConverter.ToString(ms.ToArray(), 0).Replace("-", string.Empty);
            // picw and pich take the image's pixel width and height.
            sRtf = @"{\rtf1\ansi\deff0 {\pict\pngblip\picw" + png.Width + @"\pich" + png.Height + " \r\n" + sPng + "\r\n}}";
            rtb.SelectedRtf = sRtf;
        }

        public void Clear()
        {
            rtb.Clear();
        }

        /// <summary>
        /// Expects the caret to sit after at least one character; at position 0 the start would be
        /// set to -1, which the box rejects.
        /// </summary>
        public void RemoveLastCharacter()
        {
            long lngLast = rtb.SelectionStart;
            rtb.SelectionStart = Common.ConvertToInt32(lngLast - 1L);
            rtb.SelectionLength = 1;
            // Assigning empty RTF to the one-character selection deletes it.
            rtb.SelectedRtf = "";
        }

        /// <summary>
        /// Assigning Readonly to itself recomputes the right margin for the new width.
        /// </summary>
        private void ctlMessage_Resize(object sender, EventArgs e)
        {
            Readonly = Readonly;
            if (Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft))
            {
                btnEmo.Left = 1;
                btnFont.Left = 1;
            }
            else
            {
                // The buttons sit 18 px in from rtb's client right edge, or at the left edge for
                // right-to-left layouts.
                btnEmo.Left = rtb.ClientSize.Width - 18;
                btnFont.Left = btnEmo.Left;
            }
            // rtb is 26 px narrower and 5 px shorter than the control: 183x178 gives the
            // designer's 157x173.
            rtb.Size = new Size(Width - 26, Height - 5);
        }

        private void btnFont_Click(object sender, EventArgs e)
        {

        }

        private void btnEmo_Click(object sender, EventArgs e)
        {

        }

        public void Render(dbPacket xMessage)
        {
            // A missing Sent value falls back to now. Messages from earlier days show the short
            // date ("d"), and today's show the short time ("t").
            DateTime dteMessage = Convert.ToDateTime(xMessage.get_Value("Sent", DateAndTime.Now));
            string strPrefix = Strings.Format(dteMessage, Convert.ToString(dteMessage.Date != DateAndTime.Now.Date ? "d" : "t"));
            rtb.Clear();
            Visible = false;
            Readonly = true;
            // Body is set through Text, so markers in it turn into formatting.
            Text = Convert.ToString(xMessage.get_Value("Body", null));
            rtb.SelectionStart = 0;
            rtb.SelectionLength = 0;
            // The sender name goes in front of the body in bold. Backslash is escaped first so the
            // escapes added for the braces are not doubled, e.g. "A{1}" becomes "A\{1\}".
            rtb.SelectedRtf = @"{\rtf1 \b1 " + Convert.ToString(xMessage.get_Value(@"CreateUser\Name", null)).Replace(@"\", @"\\").Replace("{", @"\{").Replace("}", @"\}") + @" \b0 (" + strPrefix + @"): }";
            Visible = true;
            SizeToFit();
        }

        /// <summary>
        /// Only absolute http, https, ftp and mailto links are passed to the shell; unparsable
        /// links and other schemes are ignored.
        /// </summary>
        private void rtb_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Uri uri;
            if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri))
                return;
            if (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps ||
                uri.Scheme == Uri.UriSchemeFtp || uri.Scheme == Uri.UriSchemeMailto)
            {
                Process.Start(uri.AbsoluteUri);
            }
        }

        private void btnEmo_Paint(object sender, PaintEventArgs e)
        {
        }

        private void ctlMessage4_Paint(object sender, PaintEventArgs e)
        {
            using (var pen = new Pen(StyleProvider.BorderColorFocused, 1.0f))
            {
                // Width-1 and Height-1 are used because DrawRectangle covers the right and bottom
                // edge pixels, which would otherwise fall outside the control.
                e.Graphics.DrawRectangle(pen, new Rectangle(0, 0, Width - 1, Height - 1));
            }
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlMessage4));
            rtb = new RichTextBox();
            btnEmo = new Button();
            btnFont = new Button();
            SuspendLayout();
            // 
            // rtb
            // 
            rtb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rtb.BorderStyle = BorderStyle.None;
            rtb.Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            rtb.Location = new Point(3, 3);
            rtb.Name = "rtb";
            rtb.ScrollBars = RichTextBoxScrollBars.Vertical;
            rtb.Size = new Size(157, 173);
            rtb.TabIndex = 0;
            rtb.Text = "";
            // 
            // btnEmo
            // 
            btnEmo.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnEmo.BackColor = Color.White;
            btnEmo.FlatAppearance.BorderSize = 0;
            btnEmo.FlatAppearance.MouseDownBackColor = Color.Silver;
            btnEmo.FlatAppearance.MouseOverBackColor = Color.FromArgb(224, 224, 224);
            btnEmo.FlatStyle = FlatStyle.Flat;
            btnEmo.Image = (Image)resources.GetObject("btnEmo.Image");
            btnEmo.Location = new Point(157, 153);
            btnEmo.Name = "btnEmo";
            btnEmo.Size = new Size(23, 23);
            btnEmo.TabIndex = 6;
            btnEmo.UseVisualStyleBackColor = false;
            btnEmo.Visible = false;
            btnEmo.Paint += new PaintEventHandler(btnEmo_Paint);
            // 
            // btnFont
            // 
            btnFont.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFont.BackColor = Color.White;
            btnFont.FlatAppearance.BorderSize = 0;
            btnFont.FlatAppearance.MouseDownBackColor = Color.Silver;
            btnFont.FlatAppearance.MouseOverBackColor = Color.FromArgb(224, 224, 224);
            btnFont.FlatStyle = FlatStyle.Flat;
            btnFont.Image = (Image)resources.GetObject("btnFont.Image");
            btnFont.Location = new Point(159, 6);
            btnFont.Name = "btnFont";
            btnFont.Size = new Size(23, 23);
            btnFont.TabIndex = 5;
            btnFont.UseVisualStyleBackColor = false;
            btnFont.Visible = false;
            // 
            // ctlMessage4
            // 
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(btnFont);
            Controls.Add(btnEmo);
            Controls.Add(rtb);
            Font = new Font("Segoe UI", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            Name = "ctlMessage4";
            Size = new Size(183, 178);
            Paint += new PaintEventHandler(ctlMessage4_Paint);
            ResumeLayout(false);
        }
    }
}
