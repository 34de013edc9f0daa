/*
 * A dial-and-search entry strip for a telephony device: typed characters build a search text or
 * number, shown with a blinking cursor, a matching name and number suggestion, and three action
 * labels. Keys arrive through ProcessKeyPress, either forwarded from a form or produced by a
 * low-level keyboard hook, and go to SetText. SetText updates the suggestion through SuggestText,
 * recomputes the labels in RedrawButtons, and starts a delayed thread-pool callback that raises
 * TextChangedDelay only for the latest edit. Each label's Tag encodes an action name and
 * connection ids that Button_Click parses and forwards to the IDeviceTelephony device. Initialize
 * must run before any device access; device events and pool callbacks return to the UI thread
 * through BeginInvoke.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient.Interfaces;
using UCClient;

using res = UCClientUI.Properties.Resources;

namespace UCClientUI
{
    public partial class KeyboardEntry : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Raised only by the Hold action in Button_Click, with "HOLDPRESSED" and a null packet.
        /// </summary>
        public event DoActionEventHandler DoAction;
        public delegate void DoActionEventHandler(string sAction, dbPacket xValues);

        public KeyboardEntry()
        {
            // The delegate is kept in a field so the garbage collector cannot reclaim it while the
            // native hook still points at it; it is assigned before the hook can be installed.
            KeyboardHookProcedure = new Win32.HookProc(KeyboardProc);
            InitializeComponent();
        }

        private IDeviceTelephony _m_Device;

        /// <summary>
        /// The setter moves the DeviceEvent subscription from the old device to the new one, so
        /// replacing or clearing the device never leaves a stale handler attached.
        /// </summary>
        private IDeviceTelephony m_Device
        {
            get
            {
                return _m_Device;
            }

            set
            {
                if (_m_Device is object)
                {
                    ((IDevice)_m_Device).DeviceEvent -= m_Device_DeviceEvent;
                }

                _m_Device = value;
                if (_m_Device is object)
                {
                    ((IDevice)_m_Device).DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }

        /// <summary>
        /// Only connection-change events cause a redraw; the event name is upper-cased, so matching
        /// ignores case. A null packet or any other event returns without redrawing. The event may
        /// arrive on a non-UI thread; RedrawButtons marshals itself through BeginInvoke.
        /// </summary>
        private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
        {
            if (Packet == null)
                return;


            var pState = Conversions.ToString(Packet.get_Value("State", null));
            var pId = Packet.Id;

            lock (mrEvent)
            {
                switch ((Strings.UCase(Conversions.ToString(Packet.get_Value("Event", null)))) ?? "")
                {
                    case "CONNECTIONREMOVE":
                        break;
                    case "CONNECTIONUPDATE":
                        break;
                    default:
                        return;
                }
            }

            RedrawButtons();
        }

        private string m_Text = "";
        /// <summary>
        /// The setter goes through SetText, so assigning it has the same effects as typing: it
        /// resets the idle count, updates the suggestion, redraws the buttons and restarts the
        /// delayed notification.
        /// </summary>
        public string Text
        {
            get
            {
                return m_Text;
            }

            set
            {
                SetText(value);
            }
        }

        private string m_Tel = "";
        /// <summary>
        /// Read-only; it is filled by SetText when the entry looks like a number, and by
        /// SuggestText from the suggested number otherwise.
        /// </summary>
        public string Tel
        {
            get
            {
                return m_Tel;
            }
        }

        /// <summary>
        /// Milliseconds TextChangedTimer waits before checking whether the text is still the latest
        /// edit; this is the debounce window for TextChangedDelay and the presence lookup.
        /// </summary>
        public int TimerDelay = 500;

        private string m_SuggestName = "";
        private string m_SuggestTel = "";

        private string m_ViewId = "x";
        private string Hint1 = "";
        private string Hint2 = "";
        private string Hint3 = "";

        /// <summary>
        /// Edit counter; each SetText increments it and passes the new value to the delayed
        /// callback, which acts only if no later edit has happened.
        /// </summary>
        private int iIter;

        public delegate void Delegate_RedrawButtons();
        /// <summary>
        /// Rebuilds the three labels from the device's connection ids for several state groups,
        /// checked in priority order: held for transfer, then connected, then text entered, then
        /// ringing, then idle. Button2 is always Hold and is enabled only when a held or connected
        /// id exists. Tags use "Name(id1,id2" so Button_Click can split them. Example: with
        /// HELDXFER id "H1", Transfer id "T2" and no ringing, Button1 gets "Cancel(H1,T2" and
        /// Button3 gets "Complete(H1,T2", enabled because T2 is non-empty.
        /// </summary>
        public void RedrawButtons()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_RedrawButtons(RedrawButtons));
                return;
            }

            // Any of these states counts as the second leg of a transfer; the empty string means
            // no such connection.
            string cTransfer = m_Device.GetConnectionId("Busy,Conferenced,Connected,Dialing,Dialtone,Disconnected,Network,Ringback");
            string cConnected = m_Device.GetConnectionId("CONNECTED");
            string cHeld = m_Device.GetConnectionId("HELD");
            string cHeldXfer = m_Device.GetConnectionId("HELDXFER");
            string cRinging = m_Device.GetConnectionId("RINGING,DIALBACK");

            Button1.Enabled = true;
            Button2.Enabled = false;
            Button3.Enabled = true;

            Button1.Tag = "";
            Button2.Tag = "";
            Button3.Tag = "Hold";

            Button2.Text = UCClientUi.QT("Hold", false, "", "") + Hint2;

            Button2.Tag = "Hold";
            Button2.Image = res.Hold16;

            if (Strings.Len(cHeld + cConnected) > 0)
                Button2.Enabled = true;

            if (Strings.Len(cHeldXfer) > 0)
            {
                Button1.Text = UCClientUi.QT("Cancel", false, "", "") + Hint1;
                Button1.Tag = "Cancel(" + cHeldXfer + "," + cTransfer;
                Button1.Image = res.Cancel16;

                // During a held transfer with no active second leg but a ringing call, the third
                // label answers the ringing call instead of completing the transfer.
                if (Strings.Len(cTransfer) == 0 & Strings.Len(cRinging) > 0)
                {
                    Button3.Text = UCClientUi.QT("Answer", false, "", "") + Hint3;
                    Button3.Tag = "Answer(" + cRinging;
                    Button3.Image = res.Answer16;
                    Button3.Enabled = true;
                }
                else
                {
                    Button3.Text = UCClientUi.QT("Complete", false, "", "") + Hint3;
                    Button3.Tag = "Complete(" + cHeldXfer + "," + cTransfer;
                    Button3.Image = res.Complete16;
                    Button3.Enabled = Strings.Len(cTransfer) > 0;
                }
            }
            else if (Strings.Len(cConnected) > 0)
            {
                // While connected, typed text turns the labels into Clear and Consult to that
                // number; with no text, Consult stays disabled and Button1 hangs up.
                if (Strings.Len(m_Tel) > 0 | Strings.Len(m_Text) > 0)
                {
                    Button1.Text = UCClientUi.QT("Clear", false, "", "") + Hint1;
                    Button3.Text = UCClientUi.trConsult + Hint3;
                    Button1.Tag = "Clear";
                    Button3.Tag = "Consult(" + cConnected;
                    Button1.Image = res.Configuration_Remove;
                    Button3.Image = res.Consult16;
                }
                else
                {
                    Button1.Text = UCClientUi.QT("Hangup", false, "", "") + Hint1;
                    Button3.Text = UCClientUi.trConsult + Hint3;
                    Button1.Tag = "Hangup(" + cTransfer;
                    Button3.Tag = "";
                    Button1.Image = res.Hangup16;
                    Button3.Image = res.Consult16;
                    Button3.Enabled = false;
                }
            }
            else if (Strings.Len(m_Tel) > 0 | Strings.Len(m_Text) > 0)
            {
                Button1.Text = UCClientUi.QT("Clear", false, "", "") + Hint1;
                Button3.Text = UCClientUi.QT("Make call", false, "", "") + Hint3;
                Button1.Tag = "Clear";
                Button3.Tag = "MakeCall";
                Button1.Image = res.Configuration_Remove;
                Button3.Image = res.MakeCall16;
                Button1.Enabled = true;
                Button3.Enabled = true;
            }
            else if (Strings.Len(cRinging) > 0)
            {
                Button1.Text = UCClientUi.QT("Hangup", false, "", "") + Hint1;
                Button3.Text = UCClientUi.QT("Answer", false, "", "") + Hint3;
                Button1.Tag = "Hangup(" + cTransfer;
                Button3.Tag = "Answer(" + cRinging;
                Button1.Image = res.Hangup16;
                Button3.Image = res.Answer16;
                Button1.Enabled = false;
                Button3.Enabled = true;
            }
            else
            {
                Button1.Text = UCClientUi.QT("Hangup", false, "", "") + Hint1;
                Button3.Text = UCClientUi.QT("Make call", false, "", "") + Hint3;
                Button1.Tag = "Hangup(" + cTransfer;
                Button3.Tag = "MakeCall";
                Button1.Image = res.Hangup16;
                Button3.Image = res.MakeCall16;
                // In the idle case, Hangup is offered only when some transfer-state connection
                // still exists.
                Button1.Enabled = Strings.Len(cTransfer) > 0;
                Button3.Enabled = false;
            }

            pnlText.Text = "";
        }

        private dbPacket m_Peer;
        private bool m_Reverse;
        /// <summary>
        /// Disposal removes the global keyboard hook, because any value other than "ALWAYS"
        /// uninstalls it.
        /// </summary>
        private void KeyboardEntry_Disposed(object sender, EventArgs e)
        {
            SetActive("INACTIVE");
        }

        private void KeyboardEntry_Resize(object sender, EventArgs e)
        {
            // The border drawn by Back_Paint depends on the panel size, so the panel is repainted
            // after each resize.
            pnlText.Invalidate();
        }

        /// <summary>
        /// Handles one key for the entry. Each key is marked handled; control keys either edit the
        /// text or press the enabled action label that shows the same hint ([-], [+], Enter). The
        /// hook calls this with a null sender.
        /// </summary>
        public void ProcessKeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)27:
                    // Esc
                    e.Handled = true;
                    SetText("");
                    break;

                case (char)22:
                    // Ctrl+V
                    e.Handled = true;
                    // At most 25 characters of clipboard text are appended, upper-cased and not
                    // filtered.
                    SetText(m_Text + Strings.UCase(Strings.Left(Clipboard.GetText(), 25)));
                    break;

                case (char)13:
                    // Enter
                    e.Handled = true;
                    if (Button3.Enabled)
                    {
                        Button_Click(Button3, null);
                    }

                    break;

                case (char)8:
                    // Backspace
                    e.Handled = true;
                    if (Strings.Len(m_Text) > 0)
                    {
                        SetText(Strings.Left(m_Text, Strings.Len(m_Text) - 1));
                    }

                    break;

                case (char)43:
                    // +
                    e.Handled = true;
                    if (Button2.Enabled)
                    {
                        Button_Click(Button2, null);
                    }

                    break;

                case (char)45:
                    // -
                    e.Handled = true;
                    if (Button1.Enabled)
                    {
                        Button_Click(Button1, null);
                    }

                    break;

                case (char)47:
                    // /
                    e.Handled = true;

                    // Minimizing first and then maximizing always leaves the parent form
                    // maximized.
                    if (ParentForm.WindowState != FormWindowState.Minimized)
                        ParentForm.WindowState = FormWindowState.Minimized;

                    ParentForm.WindowState = FormWindowState.Maximized;
                    break;

                default:
                    // Characters whose upper and lower case are equal are not letters; among
                    // those, only dial characters and space are kept, while letters are always
                    // accepted and upper-cased.
                    e.Handled = true;
                    if (Strings.UCase(e.KeyChar.ToString()) == Strings.LCase(e.KeyChar.ToString()))
                    {
                        string sUCase = "*#1234567890- ";
                        if (Strings.InStr(sUCase, e.KeyChar.ToString(), CompareMethod.Binary) == 0)
                        {
                            return;
                        }
                    }

                    string m_Text_prev = m_Text;
                    // LTrim drops leading spaces, so a space typed into an empty entry has no
                    // effect.
                    SetText(Strings.LTrim(m_Text_prev + Strings.UCase(e.KeyChar.ToString())));
                    break;
            }
        }

        /// <summary>
        /// Central update after any text change; it must run on the UI thread because it touches
        /// labels directly.
        /// </summary>
        public void SetText(string sText)
        {
            // Resetting the blink phase and the idle counter restarts the cursor blink and the
            // 360-tick auto-clear.
            m_Tick = false;
            m_Text = sText;

            m_Idle = 0;

            if ((m_SuggestName ?? "") == "")
            {
                // Only without a suggestion is the mode decided by the first character: a digit, *
                // or # means a number. Appending a space makes an empty text yield " ", which
                // gives text mode.
                m_IsTel = Strings.InStr("01234567890*#", Strings.Left(m_Text + " ", 1), CompareMethod.Binary) > 0;
            }

            // The suggestion is kept only while the typed text still occurs, ignoring case, in the
            // suggested name; otherwise it and the number are cleared.
            if (Strings.Len(sText) > 0 && Strings.InStr(m_SuggestName, m_Text, CompareMethod.Text) > 0)
            {
                SuggestText(m_SuggestName, m_SuggestTel, m_Peer);
            }
            else
            {
                SuggestText("", "", null);
                m_Tel = "";
            }

            // txtHidden is an auto-sized label used only to measure the text width; txtText is
            // sized from it, less 12 pixels.
            txtHidden.Text = txtText.Text;
            txtText.Width = txtHidden.Width - 12;
            if (m_IsTel)
            {
                m_Tel = sText;
                // In number mode the typed text sits on the number row; otherwise it sits on the
                // name row and the suggested number is shown below.
                txtText.Location = txtTel.Location;
            }
            else
            {
                txtTel.Text = m_SuggestTel;
                txtText.Location = txtName.Location;
            }

            RedrawButtons();

            iIter += 1;
            if (TextChanged != null) TextChanged(this, new System.EventArgs());
            UpdateStatus("", null);
            // The current counter value travels with the work item. Example: typing "1" then "2"
            // queues 1 and 2; when both wake after TimerDelay, only item 2 matches iIter and acts.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(TextChangedTimer), iIter);
        }

        private object mrEvent = new object();
        /// <summary>
        /// Runs every 500 ms once Initialize has started the timer. It toggles the cursor blink,
        /// shows a gray prompt when the text is empty, and counts idle ticks otherwise.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            m_Tick = !m_Tick;
            string ntxtText = null;
            Color ntxtColor;
            var Focused = false;
            // The prompt's cursor blinks only while the parent form is the foreground window.
            if (ParentForm is object && ParentForm.Handle.ToInt32() == Win32.GetForegroundWindow())
            {
                Focused = true;
            }

            if (Strings.Len(m_Text) == 0)
            {
                ntxtText = UCClientUi.QT("(Enter search text or number to dial)", false, "", "");
                ntxtColor = Color.Gray;
                txtTel.Text = "" + (m_Tick & Focused ? "|" : "");
                txtTel.ForeColor = Color.Black;
            }
            else
            {
                m_Idle += 1;
                // At 500 ms per tick, the text is cleared after 361 ticks, about three minutes
                // without an edit.
                if (m_Idle > 360)
                    SetText("");
                ntxtText = Strings.Replace(m_Text, "*", "✻", 1, -1, CompareMethod.Binary) + "" + (m_Tick & Strings.Len(m_Text) > 0 ? "|" : "");
                ntxtColor = Color.Black;
            }

            // Labels are updated only when the shown text changes, which avoids resizing on every
            // tick.
            if (ntxtText != txtText.Text)
            {
                txtText.Text = ntxtText;
                txtText.ForeColor = ntxtColor;
                txtHidden.Text = txtText.Text;
                txtText.Width = txtHidden.Width - 12;
            }
        }

        private void TextBox1_GotFocus(object sender, EventArgs e)
        {
            // Focus is moved off the display label to its parent so it never keeps keyboard focus.
            Parent.Focus();
        }

        /// <summary>
        /// Runs on a thread-pool thread; the sleep gives later edits a chance to increment iIter
        /// before the check on the UI thread.
        /// </summary>
        public void TextChangedTimer(object state)
        {
            // Apparently, Userworkitems do not have a message loop and therefore require a delay.
            int iNo = Conversions.ToInteger(state);
            System.Threading.Thread.Sleep(TimerDelay);
            // BeginInvoke marshals back to the UI thread, because this runs on a thread-pool
            // thread that must not touch controls.
            // A control that is disposed, or has no handle yet, has no UI thread to run the check.
            try
            {
                BeginInvoke(new Delegate_TextChangedTimer2(TextChangedTimer2), iNo);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Acts only for the latest edit. It raises TextChangedDelay and, when a presence view is
        /// present, shows the status of the single entry whose ShortName matches the text; zero or
        /// several matches hide the status picture.
        /// </summary>
        public void TextChangedTimer2(int iNo)
        {
            if (iIter == iNo)
            {
                if (TextChangedDelay != null)
                    TextChangedDelay(this, new System.EventArgs());

                if (m_View is null == false)
                {
                    var xSelect = m_View.GetFilteredList("ShortName", m_Text);

                    if (xSelect.Count == 1)
                    {
                        xSelect = xSelect.get_SubPacket(1);
                        UpdateStatus(m_Text, xSelect);
                    }
                    else
                    {
                        UpdateStatus("", null);
                    }
                }
            }
        }

        public delegate void Delegate_UpdateStatus(string sTel, dbPacket xItem);
        /// <summary>
        /// Records the peer for RingTimer_Tick and stores its Id in m_ViewId, so m_View_ItemChanged
        /// refreshes only that item. A null item hides the picture and empties m_ViewId, which also
        /// stops the ring blinking.
        /// </summary>
        public void UpdateStatus(string sTel, UCClient.dbPacket xItem)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_UpdateStatus(UpdateStatus), sTel, xItem);
                return;
            }

            m_Peer = xItem;
            if ((xItem) is object)
            {
                picStatus.Image = (Image)UCClientUi.PeerPicture("DEVICE", Conversions.ToString(xItem.get_Value("State", null)), Conversions.ToString(xItem.get_Value("Availability", null)), Conversions.ToString(xItem.get_Value("DirectionState", null)), Conversions.ToString(xItem.get_Value("ForwardState", null)), Conversions.ToString(xItem.get_Value("DndState", null)), "");
                picStatus.Visible = true;
                m_ViewId = xItem.Id;
            }
            else
            {
                picStatus.Visible = false;
                m_ViewId = "";
            }
        }

        /// <summary>
        /// Splits the Tag "Name(id1,id2" into parts. Example: "Cancel(H1,T2" gives iName "Cancel",
        /// cID "H1", cOtherID "T2". A Tag without "(", such as "Clear", gives empty ids, and an
        /// empty Tag matches no case, so nothing happens.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Appending "(" ensures InStr finds one, so a Tag without it yields the whole Tag as
            // the name.
            var iName = Strings.Left(Conversions.ToString(((Control)sender).Tag), Strings.InStr(Conversions.ToString(((Control)sender).Tag) + "(", "(", CompareMethod.Binary) - 1);
            var cID = Strings.Mid(Conversions.ToString(((Control)sender).Tag), Strings.InStr(Conversions.ToString(((Control)sender).Tag) + "(", "(", CompareMethod.Binary) + 1);
            var cOtherID = Strings.Mid(cID, Strings.InStr(cID + ",", ",", CompareMethod.Binary) + 1);
            cID = Strings.Left(cID, Strings.InStr(cID + ",", ",", CompareMethod.Binary) - 1);
            switch ((Strings.UCase(iName)) ?? "")
            {
                case "CLEAR":
                    {
                        SetText("");
                        break;
                    }

                case "HANGUP":
                    {
                        m_Device.Hangup(cID);
                        break;
                    }

                case "ANSWER":
                    {
                        m_Device.Answer(cID);
                        break;
                    }

                // Hold acts on the connected call found now, not on an id from the Tag.
                case "HOLD":
                    {
                        var cConnected = m_Device.GetConnectionId("CONNECTED");
                        if (Strings.Len(cConnected) > 0)
                        {
                            m_Device.Hold(cConnected);
                        }

                        if (DoAction is object)
                            DoAction("HOLDPRESSED", null);
                        break;
                    }

                case "CONSULT":
                    {
                        // A number containing "V", ignoring case, is sent to TransferVM; otherwise
                        // a consult transfer is set up. Either way, the entry is cleared.
                        if (Conversions.ToBoolean(Strings.InStr(m_Tel, "V", CompareMethod.Text)))
                        {
                            m_Device.TransferVM(cID, m_Tel);
                            SetText("");
                        }
                        else
                        {
                            m_Device.SetupTransfer(cID, m_Tel);
                            SetText("");
                        }

                        break;
                    }

                case "CANCEL":
                    {
                        m_Device.TransferCancel(cID, cOtherID);
                        break;
                    }

                case "COMPLETE":
                    {
                        m_Device.TransferComplete(cID, cOtherID);
                        break;
                    }

                case "MAKECALL":
                    {
                        // The call is placed to m_Tel, the typed number or the suggested one, not
                        // to the raw search text.
                        m_Device.MakeCall(m_Tel, "");
                        SetText("");
                        break;
                    }
            }
        }

        public delegate void TextChangedDelayEventHandler(object sender, EventArgs e);
        public event TextChangedDelayEventHandler TextChangedDelay;
        public delegate void TextChangedEventHandler(object sender, EventArgs e);
        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Shows a suggested name and number and may switch the entry out of number mode. Example:
        /// text "SM" and name "JOHN SMITH" give " JOHN SMITH", which contains " SM", so a word
        /// starts with the text and number mode ends.
        /// </summary>
        public void SuggestText(string sText, string sTel, UCClient.dbPacket xPeer)
        {
            m_SuggestName = sText;
            m_SuggestTel = sTel;

            if (m_IsTel)
            {
                m_IsTel = Strings.InStr(" " + m_SuggestName, " " + m_Text, CompareMethod.Text) <= 0;

                // A suggested number that does not begin with the typed digits is not shown.
                if (m_IsTel & Strings.Left(sTel, Strings.Len(m_Text)) != m_Text)
                {
                    sTel = "";
                }
            }

            if (Strings.Len(m_Text) > 0 & !m_IsTel)
            {
                // Appending the text guarantees a match, so the name is cut to start at the match,
                // or becomes empty when there is none. Example: "JOHN SMITH" with "SM" gives InStr
                // 6, so the name shown is "SMITH".
                sText = Strings.Mid(sText, Strings.InStr(sText + m_Text, m_Text, CompareMethod.Text));
            }

            txtName.Text = Strings.UCase(sText);
            txtTel.Text = sTel;

            txtText.Location = m_IsTel ? txtTel.Location : txtName.Location;
            txtHidden.Text = txtText.Text;
            txtText.Width = txtHidden.Width - 12;

            // m_Tel follows the shown number, so an empty or dropped suggestion empties it.
            m_Tel = txtTel.Text;
            UpdateStatus(sTel, xPeer);
            RedrawButtons();
        }

        private void Back_Paint(object sender, PaintEventArgs e)
        {
            // Width and height minus one keep the right and bottom edges of the rectangle inside
            // the client area.
            e.Graphics.DrawRectangle(Pens.LightBlue, new Rectangle(0, 0, ((Control)sender).Width - 1, ((Control)sender).Height - 1));
        }

        /// <summary>
        /// Each label sits docked inside a colored Back panel; lowering the white overlay's alpha
        /// on hover lets more of the panel color show.
        /// </summary>
        private void Back_MouseEnter(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.FromArgb(64, 255, 255, 255);
        }

        private void Back_MouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).BackColor = Color.FromArgb(192, 255, 255, 255);
        }

        /// <summary>
        /// Reacts only to changes of the item currently shown in the status picture.
        /// </summary>
        private void m_View_ItemChanged(string sId, ListViewItem Item)
        {
            if (sId != m_ViewId)
                return;

            UpdateStatus(sId, (dbPacket)Item.Tag);
        }

        /// <summary>
        /// Must be called once before use: SetText and RedrawButtons query m_Device, so the device
        /// is assigned before SetText. A background color with alpha 0 is not copied to the labels.
        /// Ring blinking is attached only with a presence view.
        /// </summary>
        public void Initialize(IDeviceTelephony Device, PresenceView2 MasterView = null)
        {
            m_Timer = new System.Windows.Forms.Timer();
            if ((int)BackColor.A > 0)
            {
                txtText.BackColor = BackColor;
                txtName.BackColor = BackColor;
                txtTel.BackColor = BackColor;
            }

            m_Device = Device;
            m_View = MasterView;

            Hint1 = " [-]";
            Hint2 = " [+]";
            Hint3 = " [" + UCClientUi.QT("Enter", false, "", "") + "]";

            SetText("");
            if (m_View is object)
                UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);
            m_Timer.Interval = 500;
            m_Timer.Start();
            RedrawButtons();
        }

        private System.Windows.Forms.Timer _m_Timer;

        /// <summary>
        /// The setter moves the Tick handler from the old timer to the new one.
        /// </summary>
        private System.Windows.Forms.Timer m_Timer
        {
            get
            {
                return _m_Timer;
            }

            set
            {
                if (_m_Timer is object)
                {
                    _m_Timer.Tick -= m_Timer_Tick;
                }

                _m_Timer = value;
                if (_m_Timer is object)
                {
                    _m_Timer.Tick += m_Timer_Tick;
                }
            }
        }

        public void SetLayout(string sLayout)
        {
            m_Reverse = Operators.CompareString(Strings.UCase(sLayout), "REVERSE", false) == 0;
        }

        /// <summary>
        /// "ALWAYS", in any case, installs the keyboard hook so keys are captured while other
        /// windows have focus; any other value removes it. Calls from other threads are marshalled
        /// to the UI thread.
        /// </summary>
        public void SetActive(string sActive)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_SetActive(SetActive), sActive);
                return;
            }

            if (Operators.CompareString(Strings.UCase(sActive), "ALWAYS", false) == 0)
            {
                InstallHooks(Handle.ToInt32());
            }
            else
            {
                UninstallHooks();
            }
        }

        public delegate void Delegate_SetActive(string sActive);

        private bool m_Tick = false;
        private int m_Idle;
        private bool m_IsTel;
        private PresenceView2 _m_View;

        private PresenceView2 m_View
        {
            get
            {
                return _m_View;
            }

            set
            {
                if (_m_View is object)
                {
                    _m_View.ItemChanged -= m_View_ItemChanged;
                }

                _m_View = value;
                if (_m_View is object)
                {
                    _m_View.ItemChanged += m_View_ItemChanged;
                }
            }
        }

        /// <summary>
        /// Blinks the status picture of a ringing or held peer: quarter 0 shows the state image and
        /// quarter 2 the "UNKNOWN" image, while quarters 1 and 3 leave it unchanged. Other states
        /// are not animated.
        /// </summary>
        private void RingTimer_Tick(int Quarter)
        {
            if (m_Peer is null)
                return;

            if (Strings.Len(m_ViewId) == 0)
                return;

            var cState = Conversions.ToString(m_Peer.get_Value("State", null));
            switch ((cState) ?? "")
            {
                case "RINGING":
                    {
                        switch (Quarter)
                        {
                            case 0:
                                {
                                    picStatus.Image = (Image)UCClientUi.PeerPicture(Conversions.ToString(m_Peer.get_Value("Type", null)), "RINGING", Conversions.ToString(m_Peer.get_Value("Availability", null)), Conversions.ToString(m_Peer.get_Value("DirectionState", null)), Conversions.ToString(m_Peer.get_Value("ForwardState", null)), Conversions.ToString(m_Peer.get_Value("DndState", null)), "");
                                    break;
                                }

                            case 1:
                                {
                                    break;
                                }

                            case 2:
                                {
                                    picStatus.Image = (Image)UCClientUi.PeerPicture(Conversions.ToString(m_Peer.get_Value("Type", null)), "UNKNOWN", Conversions.ToString(m_Peer.get_Value("Availability", null)), Conversions.ToString(m_Peer.get_Value("DirectionState", null)), Conversions.ToString(m_Peer.get_Value("ForwardState", null)), Conversions.ToString(m_Peer.get_Value("DndState", null)), "");
                                    break;
                                }

                            case 3:
                                {
                                    break;
                                }
                        }

                        break;
                    }

                case "HELD":
                    {
                        switch (Quarter)
                        {
                            case 0:
                                {
                                    picStatus.Image = (Image)UCClientUi.PeerPicture(Conversions.ToString(m_Peer.get_Value("Type", null)), "HELD", Conversions.ToString(m_Peer.get_Value("Availability", null)), Conversions.ToString(m_Peer.get_Value("DirectionState", null)), Conversions.ToString(m_Peer.get_Value("ForwardState", null)), Conversions.ToString(m_Peer.get_Value("DndState", null)), "");
                                    break;
                                }

                            case 1:
                                {
                                    break;
                                }

                            case 2:
                                {
                                    picStatus.Image = (Image)UCClientUi.PeerPicture(Conversions.ToString(m_Peer.get_Value("Type", null)), "UNKNOWN", Conversions.ToString(m_Peer.get_Value("Availability", null)), Conversions.ToString(m_Peer.get_Value("DirectionState", null)), Conversions.ToString(m_Peer.get_Value("ForwardState", null)), Conversions.ToString(m_Peer.get_Value("DndState", null)), "");
                                    break;
                                }

                            case 3:
                                {
                                    break;
                                }
                        }

                        break;
                    }
            }
        }

        public delegate void Delegate_TextChangedTimer2(int iNo);
        /// <summary>
        /// Installs a Windows low-level keyboard hook (WH_KEYBOARD_LL, 13) for all threads; the
        /// zero check prevents a second hook from being installed.
        /// </summary>
        public void InstallHooks(int hWnd)
        {
            if (m_hook == 0)
                m_hook = Win32.SetWindowsHookEx(13, KeyboardHookProcedure, System.Diagnostics.Process.GetCurrentProcess().MainModule.BaseAddress, 0);
        }

        public void UninstallHooks()
        {
            if (m_hook != 0)
                Win32.UnhookWindowsHookEx(m_hook);
            // Reset even when no hook exists, so a later InstallHooks can install a new one.
            m_hook = 0;
        }

        private int m_hook = 0;

        [MarshalAs(UnmanagedType.FunctionPtr)]
        private Win32.HookProc KeyboardHookProcedure;
        /// <summary>
        /// Hook callback. Codes other than zero are passed on. Only key-down (256) and key-up (257)
        /// messages are examined. Number-pad keys and number-pad Enter are swallowed on both
        /// messages, but ProcessKeyPress runs only on key-up, so each press counts once.
        /// </summary>
        private int KeyboardProc(int code, int wParam, IntPtr lParam)
        {
            if (code != 0)
            {
                return Win32.CallNextHookEx(0, code, wParam, (IntPtr)lParam);
            }

            if (wParam != 257 & wParam != 256)
            {
                // When an old-fashioned window is open while using the Form Owner property,
                // the key-up events don't get passed through.
                return Win32.CallNextHookEx(0, code, wParam, (IntPtr)lParam);
            }

            // The first field of the hook structure is the virtual key code.
            int nHookCode = Marshal.ReadInt32(lParam);
            var xKey = (Keys)nHookCode;

            char ccChar;
            switch (xKey)
            {
                case Keys.NumPad0:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                    {
                        // NumPad0 is virtual key 96 and '0' is character 48, so NumPad3 (99)
                        // becomes '3' (51).
                        ccChar = Strings.Chr(nHookCode - 96 + 48);
                        break;
                    }

                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                    {
                        ccChar = Strings.Chr(nHookCode - 96 + 48);
                        break;
                    }

                case Keys.Add:
                    {
                        ccChar = '+';
                        break;
                    }

                case Keys.Subtract:
                    {
                        ccChar = '-';
                        break;
                    }

                case Keys.Multiply:
                    {
                        ccChar = '*';
                        break;
                    }

                case Keys.Divide:
                    {
                        ccChar = '/';
                        break;
                    }

                case Keys.Decimal:
                    {
                        // The number-pad decimal key is entered as '#'.
                        ccChar = '#';
                        break;
                    }

                case Keys.Return:
                    {
                        // Bit 0 of the flags field at offset 8 marks an extended key; only
                        // number-pad Enter has it set, so the main Enter key is passed on.
                        if ((Marshal.ReadInt32((IntPtr)lParam, 8) & 1) == 0)
                        {
                            return Win32.CallNextHookEx(0, code, wParam, (IntPtr)lParam);
                        }

                        ccChar = (char)13;
                        break;
                    }

                default:
                    {
                        return Win32.CallNextHookEx(0, code, wParam, (IntPtr)lParam);
                    }
            }

            if (wParam == 257)
                ProcessKeyPress(null, new KeyPressEventArgs(Conversions.ToChar(ccChar)));

            // A non-zero return keeps the key from reaching the rest of the hook chain and the
            // target window.
            return -1;
        }
    }
}
