using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UCClient;
using UCClientUI;
using Xunit;
using static UCClientUI.Tests.StartFixture;

namespace UCClientUI.Tests
{
	/// <summary>
	/// Call jobs: call control (C1), the call and chat preview (C2), the live call lists (C3), the
	/// call history and its filter (H1), recent calls in the tray (R1), the tray icon and menu (T1),
	/// sound muting and the message sound (T2), the dialling device (T3), softphone and video (T4).
	/// Bob (202), Carol (203), Dave (204) and outside numbers are the other parties, acting through
	/// the stand-in server; Alice (201) is the signed-in user.
	/// </summary>
	[Collection("Program")]
	public class CallTests
	{
		private static readonly string[] Parties = { "201", "202", "203", "204", "210", "01632960501", "07700900201" };
		private readonly StartFixture m_Start;

		public CallTests(StartFixture oStart)
		{
			m_Start = oStart;
			HangupAll();
		}

		private static Device Dev { get { return (Device)UCClientUi.gDevice; } }

		/// <summary>Runs the message loop until the condition holds, then a little longer, so that the
		/// device events of a command run on a pool thread (tray commands) reach the views before
		/// the next step.</summary>
		private static bool Pump(Func<bool> fDone, int iMilliseconds = 3000)
		{
			bool b = StartFixture.Pump(fDone, iMilliseconds);
			StartFixture.Pump(() => false, 100);
			return b;
		}

		/// <summary>Clears every call the parties are in, as each of them hanging up.</summary>
		private static void HangupAll()
		{
			foreach (string s in Parties)
				while (StandInServer.Hangup(s)) { }
			Pump(() => Dev.ConnectionsCount == 0 && UCClientUi.gTrayMenu3.PreviewWindow.ItemCount() == 0, 2000);
		}

		private static T Find<T>(Control oRoot, string sName) where T : Control
		{
			return (T)oRoot.Controls.Find(sName, true).First();
		}

		/// <summary>The shown action button of the call page with the text.</summary>
		private Button PageAction(string sText)
		{
			CallPage page = m_Start.Main.CallPage;
			return Enumerable.Range(1, 9).Select(i => Find<Button>(page, "calAction" + i)).FirstOrDefault(b => b.Visible && b.Text == sText);
		}

		private bool ClickPageAction(string sText)
		{
			if (!Pump(() => PageAction(sText) != null))
				return false;
			PageAction(sText).PerformClick();
			return true;
		}

		/// <summary>Clicks the page's action, then types the number into its dial panel and confirms.</summary>
		private void PageDial(string sAction, string sNumber)
		{
			CallPage page = m_Start.Main.CallPage;
			Assert.True(ClickPageAction(sAction), sAction + " is not offered");
			Assert.True(page.pnlDial.Visible);
			page.makTel.Text = sNumber;
			page.calAction1.PerformClick();
		}

		private static string ConnId(string sState)
		{
			return Dev.GetConnectionId(sState);
		}

		// ---- C1: call control ----

		[Fact]
		public void CallPageAnswersHoldsSendsDigitsAndHangsUp()
		{
			CallPage page = m_Start.Main.CallPage;
			try
			{
				StandInServer.PlaceCall("202", "201");
				Assert.True(Pump(() => page.conState.Text == "Ringing" && page.calContactName.Text == "Bob Baker"));
				Assert.Equal("202", page.calContactTel.Text);
				Assert.Equal("Internal", page.calDirection.Text);

				Assert.True(ClickPageAction("Answer"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));
				Assert.True(Pump(() => page.conState.Text == "Connected"));

				Assert.True(ClickPageAction("Hold"));
				Assert.Equal("HELD", StandInServer.PartyState("201"));
				Assert.True(ClickPageAction("Unhold"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));

				Assert.True(Pump(() => page.calActionDigits.Visible));
				page.calActionDigits.PerformClick();
				// A key typed in the window on the phone tab is sent as a tone, as a key of the pad.
				Type(page, "1");
				Click(Find<Label>(page, "calActionsDigitH"));
				Assert.Equal("1#", Convert.ToString(Dev.GetConnectionValue(ConnId("CONNECTED"), "SentDigits")));
				Pump(() => false, 200);
				Assert.True(page.calDigitsPanel.Visible, "the digit pad closed after a digit");

				Click(Find<Control>(page, "calActionActions"));
				Assert.True(ClickPageAction("Hangup"));
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("", StandInServer.PartyState("202"));
				Assert.True(Pump(() => page.calContactName.Text == "(No call)"));
			}
			finally
			{
				HangupAll();
			}
		}

		[Fact]
		public void CallPageConsultsThenConferencesAndTransfers()
		{
			CallPage page = m_Start.Main.CallPage;
			try
			{
				// A consultation call to Carol joined into a three-party conference.
				StandInServer.PlaceCall("202", "201");
				Assert.True(ClickPageAction("Answer"));
				PageDial("Consult", "203");
				Assert.Equal("HELDXFER", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				Assert.True(StandInServer.Answer("203"));
				Assert.True(ClickPageAction("Conference"));
				Assert.True(Pump(() => StandInServer.PartyState("202") == "CONFERENCED"));
				Assert.Equal("CONFERENCED", StandInServer.PartyState("203"));
				Assert.Equal("CONFERENCED", StandInServer.PartyState("201"));
				HangupAll();

				// The consultation completed as a transfer: Bob and Carol are left talking.
				StandInServer.PlaceCall("202", "201");
				Assert.True(ClickPageAction("Answer"));
				PageDial("Consult", "203");
				Assert.True(StandInServer.Answer("203"));
				Assert.True(ClickPageAction("Transfer"));
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("203"));
				Assert.True(Pump(() => page.calContactName.Text == "(No call)"));
			}
			finally
			{
				HangupAll();
			}
		}

		[Fact]
		public void CallPageMakesBlindTransfersDeflectsAndPicksUp()
		{
			try
			{
				// Make call, then a blind transfer of Dave to Carol.
				PageDial("Make call", "204");
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
				Assert.True(StandInServer.Answer("204"));
				PageDial("Transfer", "203");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("204"));
				HangupAll();

				// Bob's ringing call deflected to Carol.
				StandInServer.PlaceCall("202", "201");
				PageDial("Deflect", "203");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				HangupAll();

				// Bob's call ringing at Carol picked up here.
				StandInServer.PlaceCall("202", "203");
				PageDial("Pickup", "203");
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));
				Assert.Equal("", StandInServer.PartyState("203"));
			}
			finally
			{
				HangupAll();
			}
		}

		[Fact]
		public void TrayCommandsAndHotkeysControlTheCall()
		{
			const int WM_HOTKEY = 0x312;
			try
			{
				StandInServer.PlaceCall("202", "201");
				Assert.True(Pump(() => ConnId("RINGING").Length > 0));
				// The answer hotkey, as Windows sends it to the dial window.
				Win32.SendMessage(UCClientUi.gfrmDial.Handle.ToInt32(), WM_HOTKEY, 122, 0);
				Assert.True(Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
				string sId = ConnId("CONNECTED");

				UCClientUi.gTrayMenu3.RaiseAction("Hold(ConnectionId=" + sId + ")");
				Assert.True(Pump(() => StandInServer.PartyState("201") == "HELD"));
				UCClientUi.gTrayMenu3.RaiseAction("Unhold(ConnectionId=" + sId + ")");
				Assert.True(Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
				Win32.SendMessage(UCClientUi.gfrmDial.Handle.ToInt32(), WM_HOTKEY, 124, 0);
				Assert.True(Pump(() => StandInServer.PartyState("201") == "HELD"));
				UCClientUi.gTrayMenu3.RaiseAction("Hangup(ConnectionId=" + sId + ")");
				Assert.True(Pump(() => StandInServer.PartyState("201") == "" && StandInServer.PartyState("202") == ""));

				StandInServer.PlaceCall("202", "201");
				UCClientUi.gTrayMenu3.RaiseAction("Answer(ConnectionId=" + ConnId("RINGING") + ")");
				Assert.True(Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
				Win32.SendMessage(UCClientUi.gfrmDial.Handle.ToInt32(), WM_HOTKEY, 123, 0);
				Assert.True(Pump(() => StandInServer.PartyState("202") == ""));
			}
			finally
			{
				HangupAll();
			}
		}

		/// <summary>The operator's views (keyboard entry, call panel, dual call view), placed once
		/// the way the start places them for an operator.</summary>
		private void OperatorViews()
		{
			if (m_Start.Main.KeyboardEntry == null)
				m_Start.Main.AddOperatorViews();
		}

		/// <summary>Keys typed in the main window with the tab of the view (the operator's keyboard entry, the call page) shown.</summary>
		private void Type(Control oView, string sKeys)
		{
			TabControl oTabs = m_Start.Main.Tabs;
			int iTab = oTabs.SelectedIndex;
			oTabs.SelectedTab = oTabs.TabPages.Cast<TabPage>().First(p => p.Contains(oView));
			foreach (char c in sKeys)
				typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Start.Main, new object[] { new KeyPressEventArgs(c) });
			oTabs.SelectedIndex = iTab;
		}

		[Fact]
		public void KeyboardEntryDialsConsultsAndCompletesTheTransfer()
		{
			OperatorViews();
			KeyboardEntry oEntry = m_Start.Main.KeyboardEntry;
			try
			{
				// Typed number and Enter: the right button is Make call.
				Type(oEntry, "202");
				Assert.Equal("MakeCall", oEntry.Button3.Tag);
				Type(oEntry, "\r");
				Assert.Equal("RINGING", StandInServer.PartyState("202"));
				Assert.True(StandInServer.Answer("202"));
				Assert.True(Pump(() => Convert.ToString(oEntry.Button1.Tag).StartsWith("Hangup(")));

				// During the call a typed name is looked up in the tiles and consulted, and Enter then
				// completes the transfer.
				Type(oEntry, "caro");
				Assert.True(Pump(() => oEntry.Tel == "203"), "no tile suggested for CARO: " + oEntry.Tel);
				Assert.StartsWith("Consult(", Convert.ToString(oEntry.Button3.Tag));
				Type(oEntry, "\r");
				Assert.Equal("HELDXFER", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				Assert.True(StandInServer.Answer("203"));
				Assert.True(Pump(() => Convert.ToString(oEntry.Button3.Tag).StartsWith("Complete(") && oEntry.Button3.Enabled));
				Type(oEntry, "\r");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("203"));
			}
			finally
			{
				HangupAll();
			}
		}

		// ---- C2: incoming call and chat preview ----

		private static Control PreviewItems { get { return Find<Panel>(UCClientUi.gTrayMenu3.PreviewWindow, "panelItems"); } }

		private static string PreviewText()
		{
			return "preview visible " + UCClientUi.gTrayMenu3.PreviewWindow.Visible + ": " + string.Join(", ", PreviewItems.Controls.Cast<Control>().Select(c => c.GetType().Name + " " + (c is ctlCallPreview3 ? ((ctlCallPreview3)c).Id : c is ctlMessagePreview ? ((ctlMessagePreview)c).Id : "")));
		}

		[Fact]
		public void PreviewShowsTheIncomingCallAndAnswersFromIt()
		{
			try
			{
				StandInServer.PlaceCall("202", "201");
				string sId = ConnId("RINGING");
				Assert.True(Pump(() => PreviewItems.Controls.OfType<ctlCallPreview3>().Any(c => c.Id == sId)));
				ctlCallPreview3 oCard = PreviewItems.Controls.OfType<ctlCallPreview3>().First(c => c.Id == sId);
				Assert.True(UCClientUi.gTrayMenu3.PreviewWindow.Visible);
				Assert.Equal("Bob Baker", Find<Label>(oCard, "calContactName").Text);
				string[] aActions = oCard.btnActions.Where(b => b != null && b.Visible).Select(b => Convert.ToString(b.Tag)).ToArray();
				Assert.Equal(new[] { "Answer(ConnectionId=" + sId + ")", "MakeCall(Deflect,ConnectionId=" + sId + ")", "Hangup(ConnectionId=" + sId + ")" }, aActions);

				// A click on the Answer button lands on it (the card's window holds the button's).
				PictureBoxRollover oAnswer = oCard.btnActions.First(b => b != null && Convert.ToString(b.Tag).StartsWith("Answer("));
				Assert.Equal(oAnswer.Handle, Win32.WindowFromPoint(oAnswer.PointToScreen(new System.Drawing.Point(oAnswer.Width / 2, oAnswer.Height / 2))));
				Click(oAnswer);
				Assert.True(Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));

				// Hidden, the window shows again for Carol's call, with Bob's card in it, and leaves the
				// keyboard focus where the user types.
				UCClientUi.gTrayMenu3.PreviewWindow.Hide();
				StandInServer.PlaceCall("203", "201");
				Assert.True(Pump(() => UCClientUi.gTrayMenu3.PreviewWindow.Visible && PreviewItems.Controls.Count == 2), PreviewText());
				Assert.False(UCClientUi.gTrayMenu3.PreviewWindow.ContainsFocus);
				// A click on the card gives it the focus, which its location (no map link for an
				// internal call) takes.
				oCard.Focus();
				Assert.True(oCard.ContainsFocus);
				StandInServer.Hangup("203");

				// Bob hangs up: the card goes and the window hides.
				StandInServer.Hangup("202");
				Assert.True(Pump(() => PreviewItems.Controls.Count == 0 && !UCClientUi.gTrayMenu3.PreviewWindow.Visible), PreviewText());
			}
			finally
			{
				HangupAll();
			}
		}

		/// <summary>Carol's message to Alice; afterwards Alice leaves the thread again.</summary>
		private static string ChatFromCarol(string sText)
		{
			return StandInServer.SendChat("carol", "alice", sText);
		}

		private static void LeaveThread(string sThreadId)
		{
			if (!string.IsNullOrEmpty(sThreadId))
				Dev.Delete("THREAD", sThreadId);
		}

		[Fact]
		public void PreviewShowsTheChatMessageDismissMarksItReadAndReplyOpensIt()
		{
			string sThread = null;
			Form frmChat = null;
			try
			{
				sThread = ChatFromCarol("Can you call me back?");
				Assert.True(Pump(() => PreviewItems.Controls.OfType<ctlMessagePreview>().Any(c => c.Id == sThread)), sThread + " " + PreviewText());
				ctlMessagePreview oCard = PreviewItems.Controls.OfType<ctlMessagePreview>().First(c => c.Id == sThread);
				Assert.Equal("Carol Clark", Find<Label>(oCard, "calSubject").Text);
				Assert.Equal("Can you call me back?", Find<Label>(oCard, "calMessage").Text);

				DateTime dBefore = DateTime.UtcNow.AddSeconds(-1);
				Click(Find<Control>(oCard, "btnAction2"));
				Assert.True(Pump(() => PreviewItems.Controls.Count == 0), PreviewText());
				DateTime dRead = DateTime.Parse(Convert.ToString(Dev.GetThread3(sThread).Packet.get_Value("ThreadChat\\SyncTime")), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
				Assert.True(dRead >= dBefore, "the thread was not marked read");

				// Reply opens the thread in the host's chat window.
				ChatFromCarol("Thanks");
				Assert.True(Pump(() => PreviewItems.Controls.OfType<ctlMessagePreview>().Any(c => c.Id == sThread)));
				Click(Find<Control>(PreviewItems.Controls.OfType<ctlMessagePreview>().First(c => c.Id == sThread), "btnAction1"));
				Assert.True(Pump(() => PreviewItems.Controls.Count == 0 && (frmChat = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<Chat3>().Any())) != null));
				Assert.Equal(sThread, typeof(Chat3).GetField("m_ThreadId", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(frmChat.Controls.OfType<Chat3>().First()));
			}
			finally
			{
				if (frmChat != null)
					frmChat.Close();
				LeaveThread(sThread);
				HangupAll();
			}
		}

		// ---- C3: live call lists ----

		private static DataGridViewRow ListRow(CallList oList, string sId)
		{
			return oList.Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag is dbPacket && ((dbPacket)r.Tag).Id == sId);
		}

		[Fact]
		public void CallListShowsTheDevicesCallsAndActsOnTheSelectedOne()
		{
			CallList oList = m_Start.Main.CallList;
			try
			{
				// Escape in the number box clears it and dials nothing.
				TextBox oDigits = oList.tsDigits.TextBox;
				oList.tsDigits.Text = "203";
				Call(oDigits, "WndProc", Message.Create(oDigits.Handle, 0x102 /* WM_CHAR */, (IntPtr)27, IntPtr.Zero));
				Assert.Equal("", StandInServer.PartyState("203"));

				StandInServer.PlaceCall("202", "201");
				string sId = ConnId("RINGING");
				Assert.True(Pump(() => ListRow(oList, sId) != null));
				DataGridViewRow oRow = ListRow(oList, sId);
				Assert.Equal("Bob Baker", oRow.Cells[oList.colContact.Index].Value);
				Assert.Equal("Ringing", oRow.Cells[oList.colState.Index].Value);
				Assert.Equal("In", oRow.Cells[oList.colDirection.Index].Value);

				oRow.Selected = true;
				Assert.True(oList.tsAnswer.Enabled);
				Assert.True(oList.tsDeflect.Available);
				oList.tsAnswer.PerformClick();
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));
				Assert.True(Pump(() => Convert.ToString(ListRow(oList, sId).Cells[oList.colState.Index].Value) == "Connected"));

				oList.tsHold.PerformClick();
				Assert.Equal("HELD", StandInServer.PartyState("201"));
				Assert.True(Pump(() => oList.tsHold.Text == "Unhold"));
				oList.tsHold.PerformClick();
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));
				Assert.True(Pump(() => oList.tsHangup.Enabled));
				oList.tsHangup.PerformClick();
				Assert.Equal("", StandInServer.PartyState("202"));
				Assert.True(Pump(() => oList.Grid.Rows.Count == 1 && oList.Grid.Rows[0].Tag == null));

				// A consultation call to Carol: Hangup's place completes the transfer.
				StandInServer.PlaceCall("202", "201");
				Assert.True(StandInServer.Answer("201"));
				Dev.SetupTransfer("*", "203");
				Assert.True(StandInServer.Answer("203"));
				Assert.True(Pump(() => ListRow(oList, ConnId("CONNECTED")) != null));
				oList.Grid.ClearSelection();
				ListRow(oList, ConnId("CONNECTED")).Selected = true;
				Assert.Equal("Complete", oList.tsHangup.Text);
				oList.tsHangup.PerformClick();
				Assert.Equal("CONNECTED", StandInServer.PartyState("202"));
				Assert.Equal("CONNECTED", StandInServer.PartyState("203"));
				Assert.True(Pump(() => oList.Grid.Rows.Count == 1 && oList.Grid.Rows[0].Tag == null));
			}
			finally
			{
				HangupAll();
			}
		}

		/// <summary>Whether the operator's recent panel shows the number's tile.</summary>
		private bool Recent(string sTel)
		{
			return m_Start.Main.Recent.PresenceView.ListView.Items.Cast<ListViewItem>().Any(i => Convert.ToString(((dbPacket)i.Tag).get_Value("CurrentTel")) == sTel);
		}

		[Fact]
		public void OperatorCallPanelAndDualViewShowTheCallsAndActOnThem()
		{
			OperatorViews();
			CallPanel oPanel = m_Start.Main.CallPanel;
			CallDual oDual = m_Start.Main.CallDual;
			KeyboardEntry oEntry = m_Start.Main.KeyboardEntry;
			Func<string, CallItem> fItem = s => Find<Control>(oPanel, "pnlCalls").Controls.OfType<CallItem>().FirstOrDefault(c => c.Id == s);
			try
			{
				StandInServer.PlaceCall("202", "201");
				string sId = ConnId("RINGING");
				Assert.True(Pump(() => fItem(sId) != null));
				Assert.Equal("202", fItem(sId).lblTel.Text);
				Assert.Equal("Bob Baker", fItem(sId).lblName.Text);
				Assert.Equal("RINGING", fItem(sId).State);
				Assert.False(oDual.Activated);
				// The row offers the call's actions, and the recent panel the caller's recent number.
				Assert.Contains("Answer", fItem(sId).pnlActions.Controls.Cast<Control>().Select(c => c.Text));
				Assert.True(Pump(() => Recent("202")), "the recent panel shows no recent call with 202");

				// Answered at the keyboard entry: the dual view takes the call.
				Type(oEntry, "\r");
				Assert.Equal("CONNECTED", StandInServer.PartyState("201"));
				Assert.True(Pump(() => oDual.Activated && oDual.CurrentConnection.Id == sId && fItem(sId).State == "CONNECTED"));
				Assert.Equal("Bob Baker", oDual.CurrentContact.get_Value("DisplayName"));

				Click(oDual.calAction2);
				Assert.Equal("HELD", StandInServer.PartyState("201"));
				Assert.True(Pump(() => fItem(sId).State == "HELD" && !oDual.Activated));

				// The recent panel follows Carol's call (her department, with her), and a click on
				// Bob's call shows his again.
				StandInServer.PlaceCall("203", "201");
				Assert.True(Pump(() => Recent("203")), "the recent panel does not follow Carol's call");
				Click(fItem(sId).lblName);
				Assert.True(Pump(() => Recent("202") && !Recent("203")), "a click on Bob's call did not show his recent calls");
				StandInServer.Hangup("203");

				// Two presses of + (Hold) pick the first call on the panel; two seconds later it is taken off hold.
				Type(oEntry, "++");
				Assert.True(Pump(() => StandInServer.PartyState("201") == "CONNECTED", 4000));
				Assert.True(Pump(() => oDual.Activated));

				Click(oDual.calAction1);
				Assert.Equal("", StandInServer.PartyState("202"));
				Assert.True(Pump(() => fItem(sId) == null && !oDual.Activated));

				// With no call's route shown, a search still lists the contact's recent calls.
				m_Start.Main.Recent.Clear();
				m_Start.Main.Recent.Search(new dbPacket("Contact", "Tel=202"), null, m_Start.Main.PresenceView);
				Assert.True(Pump(() => Recent("202")), "a search without a route showed no recent calls");
			}
			finally
			{
				HangupAll();
			}
		}

		[Fact]
		public void ServerCallListShowsEveryonesCalls()
		{
			Form frm = new Form();
			CallList oList = new CallList { Dock = DockStyle.Fill };
			frm.Controls.Add(oList);
			frm.Show();
			try
			{
				Assert.True(oList.Initialize("CONNECTION", new dbFilter()));
				StandInServer.PlaceCall("203", "204");
				Func<string, DataGridViewRow> fRow = s => oList.Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[oList.colDevice.Index].Value) == s);
				Assert.True(Pump(() => fRow("203 Carol Clark") != null && fRow("204 Dave Doyle") != null));
				Assert.Equal("Ringing", fRow("204 Dave Doyle").Cells[oList.colState.Index].Value);
				Assert.True(StandInServer.Answer("204"));
				Assert.True(Pump(() => Convert.ToString(fRow("204 Dave Doyle").Cells[oList.colState.Index].Value) == "Connected"));
				StandInServer.Hangup("203");
				Assert.True(Pump(() => fRow("203 Carol Clark") == null && fRow("204 Dave Doyle") == null));
			}
			finally
			{
				frm.Dispose();
				HangupAll();
			}
		}

		// ---- H1: call history and its filter ----

		/// <summary>Alice's own history, opened as a colleague's is (the host's OtherHistory action
		/// opens frmPresenceItem; its second tab is the CallHistory3 list).</summary>
		private frmPresenceItem OpenHistory(out DataGridView oGrid)
		{
			// The pointer is kept off the list: a row under it would take its hover buttons.
			Cursor.Position = new System.Drawing.Point(0, 0);
			dbPacket xUser = new dbPacket("Entity", "Id=U201");
			xUser.set_Attribute("Type", null, "USER");
			m_Start.Main.DoAction("OtherHistory", xUser);
			frmPresenceItem frm = Application.OpenForms.OfType<frmPresenceItem>().Last();
			Find<TabControl>(frm, "tabs").SelectedIndex = 1;
			oGrid = Find<UCClientUI.CallHistory.CallHistory3>(frm, "callHistory").grdHistory;
			DataGridView g = oGrid;
			Assert.True(Pump(() => CallRows(g).Any()), "the history did not load");
			return frm;
		}

		/// <summary>The call rows (not the day headers) of the history list.</summary>
		private static DataGridViewRow[] CallRows(DataGridView oGrid)
		{
			return oGrid.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is dbPacket && Convert.ToString(((dbPacket)r.Tag).get_Value("CallHistoryId")).Length > 0).ToArray();
		}

		private static DataGridViewRow HistoryRow(DataGridView oGrid, string sCallHistoryId)
		{
			return CallRows(oGrid).FirstOrDefault(r => Convert.ToString(r.Cells[7].Value) == sCallHistoryId);
		}

		private static bool SameImage(object a, string sResource)
		{
			System.Drawing.Bitmap x = (System.Drawing.Bitmap)a, y = (System.Drawing.Bitmap)UCClientUI.Properties.Resources.ResourceManager.GetObject(sResource);
			if (x == null || y == null || x.Size != y.Size)
				return false;
			for (int i = 0; i < x.Width; i++)
				for (int j = 0; j < x.Height; j++)
					if (x.GetPixel(i, j) != y.GetPixel(i, j))
						return false;
			return true;
		}

		private static DateTime StartOf(DataGridViewRow r)
		{
			return Convert.ToDateTime(((dbPacket)r.Tag).get_Value("Start")).ToUniversalTime();
		}

		/// <summary>Clicks the list's Filter button; the dialog is filled in and closed by fDialog
		/// while it is shown.</summary>
		private static void Filter(UCClientUI.CallHistory.CallHistory3 oHistory, Action<frmCallFilter> fDialog)
		{
			Timer t = new Timer { Interval = 50 };
			t.Tick += (s, e) =>
			{
				frmCallFilter frm = Application.OpenForms.OfType<frmCallFilter>().FirstOrDefault(f => f.Visible);
				if (frm == null)
					return;
				t.Stop();
				fDialog(frm);
			};
			t.Start();
			oHistory.tsFilter.PerformClick();
			t.Dispose();
		}

		[Fact]
		public void CallHistoryShowsTheCallsAndTheFilterNarrowsThem()
		{
			DataGridView oGrid;
			frmPresenceItem frm = OpenHistory(out oGrid);
			UCClientUI.CallHistory.CallHistory3 oHistory = Find<UCClientUI.CallHistory.CallHistory3>(frm, "callHistory");
			try
			{
				// The directory's calls: Nancy's answered call, the call to Bob and Janet's missed call.
				DataGridViewRow r1 = HistoryRow(oGrid, "CH1"), r2 = HistoryRow(oGrid, "CH2"), r3 = HistoryRow(oGrid, "CH3");
				Assert.Equal(new object[] { "01632960501", "Nancy Davolio", UCClientUi.gTranslate.TranslateDuration(245, 2, true) }, new[] { r1.Cells[3].Value, r1.Cells[4].Value, r1.Cells[5].Value });
				Assert.Equal(new object[] { "202", "Bob Baker", UCClientUi.gTranslate.TranslateDuration(62, 2, true) }, new[] { r2.Cells[3].Value, r2.Cells[4].Value, r2.Cells[5].Value });
				Assert.Equal(new object[] { "01632960601", "Janet Leverling" }, new[] { r3.Cells[3].Value, r3.Cells[4].Value });
				Assert.True(SameImage(r1.Cells[0].Value, "CallHistory_DirectionIn"));
				Assert.True(SameImage(r2.Cells[0].Value, "CallHistory_DirectionOut"));
				Assert.True(SameImage(r3.Cells[0].Value, "CallHistory_DirectionMissed"));
				Assert.Equal(Common.NiceDateTime(Convert.ToDateTime(((dbPacket)r1.Tag).get_Value("Start")).ToLocalTime().TimeOfDay, false), r1.Cells[2].Value);
				// Newest first.
				DateTime[] aStarts = CallRows(oGrid).Select(StartOf).ToArray();
				Assert.Equal(aStarts.OrderByDescending(d => d).ToArray(), aStarts);
				int iAll = CallRows(oGrid).Length;

				// Outbound calls only.
				Filter(oHistory, f => { f.cmbDirection.SelectedIndex = 2; f.OK.PerformClick(); });
				Assert.True(Pump(() => HistoryRow(oGrid, "CH1") == null && HistoryRow(oGrid, "CH2") != null));
				Assert.All(CallRows(oGrid), r => Assert.Equal("O", ((dbPacket)r.Tag).get_Value("Direction")));
				Assert.Equal("Outbound", oHistory.tsFilterText.Text);

				// The day of Nancy's call, any direction: the dialog shows the direction chosen before.
				DayOfWeek eDay = StartOf(r1).DayOfWeek;
				int iDirection = -1;
				Filter(oHistory, f => { iDirection = f.cmbDirection.SelectedIndex; f.cmbDirection.SelectedIndex = 0; f.cmbDay.SelectedIndex = (int)eDay + 1; f.OK.PerformClick(); });
				Assert.Equal(2, iDirection);
				Assert.True(Pump(() => HistoryRow(oGrid, "CH1") != null));
				Assert.All(CallRows(oGrid), r => Assert.Equal(eDay, StartOf(r).DayOfWeek));
				Assert.Contains(HistoryRow(oGrid, "CH2"), CallRows(oGrid));
				Assert.True(CallRows(oGrid).Length < iAll || CallRows(oGrid).Length == aStarts.Count(d => d.DayOfWeek == eDay));

				// The day choice is kept for the next time; Reset clears it, and calls of at least
				// 100 seconds are asked for.
				int iDay = -1;
				Filter(oHistory, f => { iDay = f.cmbDay.SelectedIndex; Click(f.Reset); f.txtDur1.Text = "100"; f.OK.PerformClick(); });
				Assert.Equal((int)eDay + 1, iDay);
				Assert.True(Pump(() => HistoryRow(oGrid, "CH2") == null && HistoryRow(oGrid, "CH1") != null));
				Assert.All(CallRows(oGrid), r => Assert.True(Convert.ToInt32(((dbPacket)r.Tag).get_Value("CallHistory\\DurationTotal")) >= 100));

				Filter(oHistory, f => { Click(f.Reset); f.OK.PerformClick(); });
				Assert.True(Pump(() => CallRows(oGrid).Length == iAll));
			}
			finally
			{
				frm.Close();
				frm.Dispose();
			}
		}

		[Fact]
		public void CallHistoryRowRedialsAndShowsTheCall()
		{
			DataGridView oGrid;
			frmPresenceItem frm = OpenHistory(out oGrid);
			frmCall frmShown = null;
			try
			{
				DataGridViewRow oRow = HistoryRow(oGrid, "CH1");
				oGrid.CurrentCell = oRow.Cells[0];
				Assert.True(oGrid.BeginEdit(true));
				HistoryEditCellEditingControl oEdit = (HistoryEditCellEditingControl)oGrid.EditingControl;
				Assert.Equal("01632960501", oEdit.lblNumber.Text);

				Click(oEdit.pbCall);
				Assert.Equal("RINGING", StandInServer.PartyState("01632960501"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
				HangupAll();

				Click(oEdit.pbShowCall);
				Assert.True(Pump(() => (frmShown = Application.OpenForms.OfType<frmCall>().LastOrDefault()) != null && Find<DataGridView>(frmShown, "grdRoute").Rows.Count > 0));
				Assert.Equal(UCClientUi.QT("Inbound"), Find<Label>(frmShown, "lblDirection").Text);
				Assert.Equal(UCClientUi.QT("From") + ": 01632960501", Find<Label>(frmShown, "lblCaller").Text);
				Assert.Equal(UCClientUi.QT("Duration") + ": " + UCClientUi.gTranslate.TranslateDuration(245, 2, false), Find<Label>(frmShown, "lblDuration").Text);
			}
			finally
			{
				if (frmShown != null)
					frmShown.Close();
				oGrid.EndEdit();
				frm.Close();
				frm.Dispose();
				HangupAll();
			}
		}

		// ---- R1: recent calls in the tray ----

		private static DataGridView RecentGrid { get { return UCClientUi.gTrayMenu3.frmTrayMenu3.grdRecentCalls; } }

		[Fact]
		public void RecentCallsKeepTheLastNumbersAfterCallsEnd()
		{
			TrayMenu3 oTray = UCClientUi.gTrayMenu3;
			dbPacket xSaved = oTray.xRecentCalls.Clone();
			try
			{
				oTray.ClearRecent();
				// Nancy calls and hangs up.
				StandInServer.PlaceCall("01632960501", "201");
				StandInServer.Hangup("01632960501");
				Assert.True(Pump(() => oTray.xRecentCalls.Count == 1));
				dbPacket xFirst = oTray.xRecentCalls.SubPackets.First();
				Assert.Equal("01632960501", xFirst.get_Value("Tel"));
				Assert.Equal("Nancy Davolio", xFirst.get_Value("DisplayName"));
				Assert.Equal("I", xFirst.get_Value("Direction"));
				Assert.Contains("<Tel>01632960501</Tel>", System.IO.File.ReadAllText(oTray.RecentFile));
				Assert.Equal(new object[] { "01632960501", "Nancy Davolio" }, new[] { RecentGrid.Rows[0].Cells[1].Value, RecentGrid.Rows[0].Cells[2].Value });

				// Alice calls Dave: he comes first, Nancy second; Nancy again is not listed twice.
				PageDial("Make call", "204");
				HangupAll();
				Assert.Equal(new[] { "204:O", "01632960501:I" }, oTray.xRecentCalls.SubPackets.Select(x => x.get_Value("Tel") + ":" + x.get_Value("Direction")).ToArray());
				StandInServer.PlaceCall("01632960501", "201");
				HangupAll();
				Assert.Equal(new[] { "01632960501", "204" }, oTray.xRecentCalls.SubPackets.Select(x => Convert.ToString(x.get_Value("Tel"))).ToArray());
				Assert.Equal(new[] { "01632960501", "204" }, RecentGrid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray());
				Assert.Contains("<Tel>204</Tel>", System.IO.File.ReadAllText(oTray.RecentFile));

				// A double-click on Dave's row dials him.
				typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(RecentGrid, new object[] { new DataGridViewCellEventArgs(1, 1) });
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
			}
			finally
			{
				HangupAll();
				oTray.xRecentCalls = xSaved;
				oTray.SaveRecent();
				oTray.frmTrayMenu3.PopulateRecent();
			}
		}

		[Fact]
		public void EndedCallWithAddressBookDataClosesItsPreviewWithoutTheCallerIdCache()
		{
			// The caller-ID cache (Jet over OleDb) is not there under Mono; a contact with address
			// book data (Data) still ends its call cleanly in the tray.
			TrayMenu3 oTray = UCClientUi.gTrayMenu3;
			dbPacket xSaved = oTray.xRecentCalls.Clone();
			try
			{
				Assert.Null(UCClientUi.gContactCache);
				StandInServer.PlaceCall("01632960501", "201");
				string sId = ConnId("RINGING");
				Assert.True(Pump(() => PreviewItems.Controls.OfType<ctlCallPreview3>().Any(c => c.Id == sId)));
				dbPacket xRemove = Dev.GetConnection(sId).Clone();
				xRemove.set_Value("Event", null, "CONNECTIONREMOVE");
				xRemove.set_Value("Call\\CallerContact\\Data\\Device1\\Notes", null, "Key account");
				Call(oTray, "m_Device_DeviceEvent", xRemove);
				Assert.Equal("01632960501", oTray.xRecentCalls.SubPackets.First().get_Value("Tel"));
				Assert.False(PreviewItems.Controls.OfType<ctlCallPreview3>().Any(c => c.Id == sId));
			}
			finally
			{
				HangupAll();
				oTray.xRecentCalls = xSaved;
				oTray.SaveRecent();
				oTray.frmTrayMenu3.PopulateRecent();
			}
		}

		// ---- T1: tray icon and menu ----

		[Fact]
		public void TrayIconFollowsTheLineAndItsMenuOpensAndHandsCommandsToTheHost()
		{
			TrayMenu3 oTray = UCClientUi.gTrayMenu3;
			string sAction = null;
			dbPacket xValues = null;
			TrayMenu3.DoActionEventHandler h = (a, v) => { sAction = a; xValues = v; };
			try
			{
				Assert.Equal("UC Client: Onhook", oTray.TrayIcon.Text);
				System.Drawing.Icon oIdle = oTray.TrayIcon.Icon;
				StandInServer.PlaceCall("202", "201");
				Assert.True(Pump(() => oTray.TrayIcon.Text == "UC Client: Ringing"));
				Assert.NotSame(oIdle, oTray.TrayIcon.Icon);
				Assert.True(ClickPageAction("Answer"));
				Assert.True(Pump(() => oTray.TrayIcon.Text == "UC Client: Offhook"));
				HangupAll();
				Assert.True(Pump(() => oTray.TrayIcon.Text == "UC Client: Onhook"));

				// A right-click opens the tray menu on screen; its items go to the host.
				Call(oTray, "TrayIcon_MouseClick", oTray.TrayIcon, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
				frmTrayMenu3 oMenu = oTray.frmTrayMenu3;
				Assert.True(oMenu.Visible);
				Assert.True(Screen.PrimaryScreen.Bounds.Contains(oMenu.Bounds));
				ToolStripItem oItem = Find<ToolStrip>(oMenu, "tsMenu").Items.Cast<ToolStripItem>().First(i => i.Text == "Show Presence");
				oItem.PerformClick();
				Assert.False(oMenu.Visible);
				Assert.Equal(2, m_Start.Main.Tabs.SelectedIndex);

				// A command the tray does not know itself reaches the host with its values.
				oTray.DoAction += h;
				dbPacket x = new dbPacket("Values", "Tel=204");
				oTray.RaiseAction("CallRecording(Start)", x);
				Assert.True(Pump(() => sAction != null));
				Assert.Equal("CallRecording(Start)", sAction);
				Assert.Same(x, xValues);
			}
			finally
			{
				oTray.DoAction -= h;
				oTray.frmTrayMenu3.ResetView();
				m_Start.Main.Tabs.SelectedIndex = 0;
				HangupAll();
			}
		}

		// ---- T2: muting while on the phone, message sound ----

		[Fact]
		public void SoundIsMutedWhileOnThePhoneAndAMessagePlaysItsSound()
		{
			dbPacket xInterface = Common.xCombinedSettings.get_SubPacket("User\\Interface", true);
			int iBefore = 0, iVolume = 0;
			Win32.waveOutGetVolume(0, ref iBefore);
			string sWav = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "calltests-message.wav");
			string sThread = null;
			try
			{
				xInterface.set_Value("SoundMute", null, "1");
				int iLevel = 0x40004000;
				Win32.waveOutSetVolume(0, ref iLevel);
				StandInServer.PlaceCall("202", "201");
				Assert.True(Pump(() => { Win32.waveOutGetVolume(0, ref iVolume); return iVolume == 0; }));
				Assert.Equal("#MuteSound", UCClientUi.gTrayMenu3.TrayIcon.Tag);
				HangupAll();
				Assert.True(Pump(() => { Win32.waveOutGetVolume(0, ref iVolume); return iVolume == 0x40004000; }));

				// A new message plays the configured sound file.
				byte[] aWav = new byte[44 + 800];
				System.Text.Encoding.ASCII.GetBytes("RIFF").CopyTo(aWav, 0);
				BitConverter.GetBytes(aWav.Length - 8).CopyTo(aWav, 4);
				System.Text.Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(aWav, 8);
				BitConverter.GetBytes(16).CopyTo(aWav, 16);
				BitConverter.GetBytes((short)1).CopyTo(aWav, 20);
				BitConverter.GetBytes((short)1).CopyTo(aWav, 22);
				BitConverter.GetBytes(8000).CopyTo(aWav, 24);
				BitConverter.GetBytes(8000).CopyTo(aWav, 28);
				BitConverter.GetBytes((short)1).CopyTo(aWav, 32);
				BitConverter.GetBytes((short)8).CopyTo(aWav, 34);
				System.Text.Encoding.ASCII.GetBytes("data").CopyTo(aWav, 36);
				BitConverter.GetBytes(800).CopyTo(aWav, 40);
				System.IO.File.WriteAllBytes(sWav, aWav);
				xInterface.set_Value("MessageSound", null, sWav);
				System.Media.SoundPlayer oPlayer = (System.Media.SoundPlayer)typeof(UCClientUi).GetField("sndOther", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
				sThread = ChatFromCarol("Are you free?");
				Assert.True(Pump(() => oPlayer.SoundLocation == sWav));
			}
			finally
			{
				xInterface.Remove("SoundMute");
				xInterface.Remove("MessageSound");
				Win32.waveOutSetVolume(0, ref iBefore);
				if (sThread != null)
					UCClientUi.gTrayMenu3.RemovePreviewMulti(sThread, "CHATUPDATE");
				LeaveThread(sThread);
				HangupAll();
			}
		}

		// ---- T3: dialling device ----

		[Fact]
		public void TheChosenDialDeviceDials()
		{
			string sBefore = Convert.ToString(Dev.GetProperty("DialDeviceId"));
			dbPacket xDevices = Common.xCombinedSettings.get_SubPacket("\\" + UCClientUi.gDeviceMode + "\\Devices", false);
			string sMobile = Convert.ToString(xDevices.get_Value("Third\\Id"));
			try
			{
				// The tray command chooses the mobile: the call goes out from the mobile number.
				Assert.Equal("07700900201", xDevices.get_Value("Third\\Device"));
				UCClientUi.gTrayMenu3.RaiseAction("DialDevice(" + sMobile + ")");
				Assert.True(Pump(() => Convert.ToString(Dev.GetProperty("DialDeviceId")) == sMobile));
				PageDial("Make call", "204");
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("07700900201"));
				Assert.Equal("", StandInServer.PartyState("201"));
				dbResult res = UCClientUi.gSession.dbGet("CONNECTION", new dbFilter("DeviceId", "D204"));
				Assert.Equal("Alice Archer", res.Entities[0].get_Value("Call\\CallerContact\\DisplayName"));
				HangupAll();

				// The dial device list offers the desk and the mobile: the one chosen there dials (the desk extension).
				DialDevice oList = m_Start.Main.DialDevice;
				Assert.Equal(new[] { "201 Alice Archer", "07700900201" }, oList.Items.Cast<object>().Select(o => o.ToString()));
				oList.SelectedIndex = -1;
				oList.SelectedIndex = 0;
				Assert.Equal(((dbPacket)oList.SelectedItem).Id, Dev.GetProperty("DialDeviceId"));
				PageDial("Make call", "204");
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
			}
			finally
			{
				Dev.SetProperty("DialDeviceId", sBefore);
				HangupAll();
			}
		}

		// ---- T4: softphone and video ----

		[Fact]
		public void SoftphoneAndVideoCommandsReachTheDevice()
		{
			try
			{
				UCClientUi.gTrayMenu3.RaiseAction("Softphone");
				Assert.True(Pump(() => Dev.Softphone == "SHOW"));

				StandInServer.PlaceCall("202", "201");
				Assert.True(ClickPageAction("Answer"));
				string sId = ConnId("CONNECTED");
				UCClientUi.gTrayMenu3.RaiseAction("Video(ConnectionId=" + sId + ")");
				Assert.True(Pump(() => Dev.VideoConnectionId == sId));
			}
			finally
			{
				HangupAll();
			}
		}
	}
}
