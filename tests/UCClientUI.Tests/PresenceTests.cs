using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;
using Xunit;
using static UCClientUI.Tests.StartFixture;

namespace UCClientUI.Tests
{
	/// <summary>
	/// Presence jobs: the colleagues' presence grid (P1), the operator's presence tiles (P2), a
	/// colleague's detail card (P3), setting one's own availability (A1), automatic availability
	/// (A2) and the peer picker (E2). Alice (201) is the signed-in user; Bob (202), Carol (203),
	/// Dave (204), Reception (210) and an outside number are the other parties, acting through
	/// the stand-in server.
	/// </summary>
	[Collection("Program")]
	public class PresenceTests
	{
		private static readonly string[] Parties = { "201", "202", "203", "204", "210", "01632960501" };
		private readonly StartFixture m_Start;

		public PresenceTests(StartFixture oStart)
		{
			m_Start = oStart;
			HangupAll();
		}

		private static bool Pump(Func<bool> fDone, int iMilliseconds = 3000) { return StartFixture.Pump(fDone, iMilliseconds); }

		private static void HangupAll()
		{
			foreach (string s in Parties)
				while (StandInServer.Hangup(s)) { }
			Pump(() => Convert.ToString(UCClientUi.gDevice.GetProperty("State")) == "ONHOOK", 2000);
		}

		/// <summary>Runs the action on the dialog of the type once it is shown (the caller then opens it modally).</summary>
		private static Timer WhenShown<T>(Action<T> fAct) where T : Form
		{
			Timer t = new Timer { Interval = 100 };
			t.Tick += (s, e) =>
			{
				T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
				if (f == null)
					return;
				t.Stop();
				try { fAct(f); }
				finally { if (f.Visible) f.Close(); }
			};
			t.Start();
			return t;
		}

		private static dbPacket ServerRow(string sTable, string sFilter)
		{
			return UCClientUi.gSession.dbGet(sTable, new dbFilter(sFilter)).FirstEntity;
		}

		private static string Value(dbPacket x, string sName) { return Convert.ToString(x.get_Value(sName)); }

		// ---- P1: the presence grid ----

		private static ToolStripMenuItem ViewMenu(PresenceList3 pl, string sView)
		{
			switch (sView)
			{
				case "DEVICE": return pl.mnuViewExts;
				case "USER": return pl.mnuViewUsers;
				case "COMBINED": return pl.mnuViewCombined;
				default: return pl.mnuViewCustom;
			}
		}

		private static dbPacket GridRow(PresenceList3 pl, string sTel)
		{
			return pl.Grid.Rows.Cast<DataGridViewRow>().Select(r => (dbPacket)r.Tag).FirstOrDefault(p => Value(p, "CurrentTel") == sTel && Value(p, "Group") == "");
		}

		private static void DoubleClickRow(PresenceList3 pl, string sTel)
		{
			int i = pl.Grid.Rows.Cast<DataGridViewRow>().First(r => Value((dbPacket)r.Tag, "CurrentTel") == sTel && Value((dbPacket)r.Tag, "Group") == "").Index;
			Raise(pl.Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, i));
		}

		[Fact]
		public void PresenceGridShowsTheDirectoryAndFollowsChangesAtTheServer()
		{
			PresenceList3 pl = m_Start.Main.PresenceList;
			string sView = pl.View;
			dbPacket xBob = ServerRow("USER", "Id=U202");
			try
			{
				pl.mnuView_Click(pl.mnuViewExts, null);
				Assert.Equal("DEVICE", pl.View);
				Assert.Equal(new[] { "201", "202", "203", "204", "210" }, pl.Grid.Rows.Cast<DataGridViewRow>().Select(r => (dbPacket)r.Tag).Where(p => Value(p, "Group") == "").Select(p => Value(p, "CurrentTel")).OrderBy(s => s));
				// Grouped by department (the default grouping), a heading row above each group's rows.
				Assert.Equal(new[] { "Front desk", "IT", "Sales", "Support" }, pl.Grid.Rows.Cast<DataGridViewRow>().Select(r => Value((dbPacket)r.Tag, "Group")).Where(g => g != "").OrderBy(g => g));
				dbPacket x202 = GridRow(pl, "202");
				Assert.Equal("Bob Baker", Value(x202, "Name"));
				Assert.Equal("ONHOOK", Value(x202, "State"));
				Assert.Equal(Value(xBob, "Availability"), Value(x202, "Availability"));
				Assert.Equal("Reception", Value(GridRow(pl, "210"), "Name"));

				StandInServer.SetDnd("202", true);
				StandInServer.SetForward("203", "01632960999");
				StandInServer.SetAvailability("bob", "AWAY", "Back at three");
				Assert.True(Pump(() => Value(GridRow(pl, "202"), "DndState") == "ON" && Value(GridRow(pl, "203"), "ForwardState") == "01632960999"
					&& Value(GridRow(pl, "202"), "Availability") == "AWAY" && Value(GridRow(pl, "202"), "AbsenceText") == "Back at three"), "the extensions' rows did not follow the server");

				pl.mnuView_Click(pl.mnuViewUsers, null);
				Assert.Equal("USER", pl.View);
				Assert.Equal(new[] { "Alice Archer", "Bob Baker", "Carol Clark", "Dave Doyle" }, pl.Grid.Rows.Cast<DataGridViewRow>().Select(r => (dbPacket)r.Tag).Where(p => Value(p, "Group") == "").Select(p => Value(p, "Name")).OrderBy(s => s));
				dbPacket xUser = GridRow(pl, "202");
				Assert.Equal("USER", xUser.get_Attribute("Type").ToUpperInvariant());
				Assert.Equal("AWAY", Value(xUser, "Availability"));
				Assert.Equal("ON", Value(xUser, "DndState"));
				Assert.Equal("01632960999", Value(GridRow(pl, "203"), "ForwardState"));
			}
			finally
			{
				StandInServer.SetDnd("202", false);
				StandInServer.SetForward("203", "");
				StandInServer.SetAvailability("bob", Value(xBob, "Availability"), Value(xBob, "AbsenceText"));
				pl.mnuView_Click(ViewMenu(pl, sView), null);
			}
		}

		[Fact]
		public void DoubleClickOnAColleagueDialsOrConsultsOrDeflects()
		{
			PresenceList3 pl = m_Start.Main.PresenceList;
			string sView = pl.View;
			try
			{
				pl.mnuView_Click(pl.mnuViewExts, null);

				// On hook: a call to the colleague.
				DoubleClickRow(pl, "204");
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
				HangupAll();

				// On a call: a consultation call to the colleague, the call held for transfer.
				StandInServer.PlaceCall("01632960501", "201");
				StandInServer.Answer("201");
				DoubleClickRow(pl, "203");
				Assert.Equal("HELDXFER", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				HangupAll();

				// Ringing: the call is deflected to the colleague.
				StandInServer.PlaceCall("01632960501", "201");
				DoubleClickRow(pl, "204");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("01632960501"));
			}
			finally
			{
				HangupAll();
				pl.mnuView_Click(ViewMenu(pl, sView), null);
			}
		}

		// ---- P2: the operator's presence tiles ----

		private PresenceView2 OperatorView()
		{
			if (m_Start.Main.KeyboardEntry == null)
				m_Start.Main.AddOperatorViews();
			PresenceView2 pv = m_Start.Main.PresenceView;
			m_Start.Main.Tabs.SelectedTab = m_Start.Main.Tabs.TabPages.Cast<TabPage>().First(t => t.Contains(pv));
			Assert.True(Pump(() => pv.ListView.Items.Count > 0), "the operator view shows no tiles");
			return pv;
		}

		private static string[] Tiles(PresenceView2 pv, string sField)
		{
			return pv.ListView.Items.Cast<ListViewItem>().Select(i => Value((dbPacket)i.Tag, sField)).OrderBy(s => s).ToArray();
		}

		/// <summary>Drags the call list's call onto the tile, as the mouse would drop it.</summary>
		private void DropCallOnTile(PresenceView2 pv, string sState, string sTel)
		{
			DataGridView grd = (DataGridView)Field(m_Start.Main.CallList, "Grid");
			Assert.True(Pump(() => grd.Rows.Cast<DataGridViewRow>().Any(r => r.Tag != null && Value((dbPacket)r.Tag, "State") == sState)), "the call list shows no " + sState + " call");
			dbPacket xCall = grd.Rows.Cast<DataGridViewRow>().Select(r => (dbPacket)r.Tag).First(p => p != null && Value(p, "State") == sState);
			ListViewItem itm = pv.ListView.Items.Cast<ListViewItem>().First(i => Value((dbPacket)i.Tag, "CurrentTel") == sTel);
			System.Drawing.Rectangle rc = pv.ListView.GetItemRect(itm.Index);
			System.Drawing.Point pt = pv.ListView.PointToScreen(new System.Drawing.Point(rc.Left + rc.Width / 2, rc.Top + rc.Height / 2));
			DragEventArgs e = new DragEventArgs(new DataObject(xCall), 0, pt.X, pt.Y, DragDropEffects.Move | DragDropEffects.Scroll, DragDropEffects.None);
			Raise(pv, "OnDragEnter", e);
			Raise(pv, "OnDragOver", e);
			Assert.Equal(DragDropEffects.Move, e.Effect);
			Raise(pv, "OnDragDrop", e);
		}

		[Fact]
		public void OperatorTilesShowExtensionsAndUsersAndACallDroppedOnATileIsTransferred()
		{
			int iTab = m_Start.Main.Tabs.SelectedIndex;
			PresenceView2 pv = OperatorView();
			try
			{
				pv.tsUsers.PerformClick();
				Assert.True(Pump(() => Tiles(pv, "Name").SequenceEqual(new[] { "Alice Archer", "Bob Baker", "Carol Clark", "Dave Doyle" })), "the users' tiles are not shown");
				pv.tsAll.PerformClick();
				Assert.True(Pump(() => Tiles(pv, "CurrentTel").SequenceEqual(new[] { "201", "202", "203", "204", "210" })), "the extensions' tiles are not shown");

				// The keyboard entry finds a typed number among the tiles and shows its state.
				m_Start.Main.KeyboardEntry.SetText("203");
				Assert.True(Pump(() => m_Start.Main.KeyboardEntry.picStatus.Visible), "the keyboard entry shows no state for 203");
				Assert.Equal("D203", Field(m_Start.Main.KeyboardEntry, "m_ViewId"));
				m_Start.Main.KeyboardEntry.SetText("");

				// A connected call dropped on a tile offers the actions for it; Transfer sends it there.
				StandInServer.PlaceCall("01632960501", "201");
				StandInServer.Answer("201");
				DropCallOnTile(pv, "CONNECTED", "203");
				Assert.True(pv.mnuContext.Visible, "dropping a connected call shows no actions");
				Assert.True(pv.mnuTransfer.Enabled);
				pv.mnuTransfer.PerformClick();
				pv.mnuContext.Close();
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("203"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("01632960501"));
			}
			finally
			{
				pv.mnuContext.Close();
				HangupAll();
				m_Start.Main.Tabs.SelectedIndex = iTab;
			}
		}

		[Fact]
		public void ARingingCallDroppedOnATileIsDeflectedAndAHeldOneTransferred()
		{
			int iTab = m_Start.Main.Tabs.SelectedIndex;
			PresenceView2 pv = OperatorView();
			try
			{
				pv.tsAll.PerformClick();
				Pump(() => Tiles(pv, "CurrentTel").Contains("204"));

				StandInServer.PlaceCall("01632960501", "201");
				DropCallOnTile(pv, "RINGING", "204");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("204"));
				HangupAll();

				StandInServer.PlaceCall("01632960501", "201");
				StandInServer.Answer("201");
				((IDeviceTelephony)UCClientUi.gDevice).Hold("*");
				DropCallOnTile(pv, "HELD", "202");
				Assert.Equal("", StandInServer.PartyState("201"));
				Assert.Equal("RINGING", StandInServer.PartyState("202"));
				Assert.Equal("RINGBACK", StandInServer.PartyState("01632960501"));
			}
			finally
			{
				HangupAll();
				m_Start.Main.Tabs.SelectedIndex = iTab;
			}
		}

		// ---- P3: a colleague's detail card ----

		[Fact]
		public void DetailButtonShowsTheColleaguesPhonesMailLocationAndCallHistory()
		{
			PresenceList3 pl = m_Start.Main.PresenceList;
			string sView = pl.View;
			// Carol calls Bob: a call of Bob's history.
			StandInServer.PlaceCall("203", "202");
			StandInServer.Answer("202");
			StandInServer.Hangup("203");
			PresenceUserControlEdit ctl = new PresenceUserControlEdit();
			frmPresenceItem frm = null;
			try
			{
				pl.mnuView_Click(pl.mnuViewUsers, null);
				ctl.UCGridRef = pl.Grid;
				ctl.RowIndex = pl.Grid.Rows.Cast<DataGridViewRow>().First(r => Value((dbPacket)r.Tag, "Id") == "U202").Index;
				Raise((Control)Field(ctl, "pbShowDetail"), "OnClick", EventArgs.Empty);
				frm = Application.OpenForms.OfType<frmPresenceItem>().FirstOrDefault();
				Assert.NotNull(frm);
				Assert.Equal("USER", frm.Class);
				Assert.Equal("U202", frm.Id);
				Control pnl = (Control)Field(frm, "panelMain");
				Func<string, string> fDetail = s => pnl.Controls.Cast<Control>().Where(c => Convert.ToString(c.Tag) == s).Select(c => c.Text).FirstOrDefault();
				Assert.Equal("01632960202", fDetail("DDI"));
				Assert.Equal("07700900202", fDetail("Mobile"));
				Assert.Equal("bob.baker@example.com", fDetail("Email"));
				Assert.Equal("Head office", fDetail("Location"));

				((TabControl)Field(frm, "tabs")).SelectedIndex = 1;
				DataGridView grd = (DataGridView)((Control)Field(frm, "callHistory")).Controls.Find("grdHistory", true).First();
				Assert.True(Pump(() => grd.Rows.Cast<DataGridViewRow>().Any(r => r.Tag is dbPacket && Value((dbPacket)r.Tag, "ContactTel") == "203")), "Bob's history shows no call from Carol");
				dbPacket xCall = grd.Rows.Cast<DataGridViewRow>().Select(r => r.Tag as dbPacket).First(p => p != null && Value(p, "ContactTel") == "203");
				Assert.Equal("U202", Value(xCall, "UserId"));
				Assert.Equal("I", Value(xCall, "Direction"));
			}
			finally
			{
				if (frm != null)
					frm.Close();
				ctl.Dispose();
				pl.mnuView_Click(ViewMenu(pl, sView), null);
			}
		}

		// ---- A1: one's own availability ----

		[Fact]
		public void OwnAvailabilityNoteUntilForwardAndDndReachTheServerAndComeBack()
		{
			SessionStatus3 ss = m_Start.Main.SessionStatus;
			dbPacket xMe = ServerRow("USER", "Id=U201");
			m_Start.Main.Tabs.SelectedIndex = 0;
			try
			{
				Raise((Control)Field(ss, "pbDownArrow"), "OnClick", EventArgs.Empty);
				frmSessionStatusPopout pop = Application.OpenForms.OfType<frmSessionStatusPopout>().First(f => f.Visible);

				Raise((Control)Field(pop, "pbAway"), "OnClick", EventArgs.Empty);
				Assert.False(pop.Visible);
				Assert.True(Pump(() => Value(ServerRow("USER", "Id=U201"), "Availability") == "AWAY"), "the availability did not reach the server");

				Raise((Control)Field(ss, "pbDownArrow"), "OnClick", EventArgs.Empty);
				TextBox txtMessage = (TextBox)Field(pop, "textBoxMessage");
				txtMessage.Text = "Back after lunch";
				Raise(txtMessage, "OnLeave", EventArgs.Empty);
				ComboBox cbDate = (ComboBox)Field(pop, "cbDate"), cbTime = (ComboBox)Field(pop, "cbTime");
				cbDate.SelectedIndex = 1;
				cbTime.SelectedIndex = cbTime.Items.IndexOf("14:30");
				DateTime dUntil = DateTime.Today.AddDays(1).AddHours(14.5).ToUniversalTime();
				TextBox txtForward = (TextBox)Field(pop, "textBoxForward");
				txtForward.Text = "204";
				Raise(txtForward, "OnKeyPress", new KeyPressEventArgs('\r'));
				Raise((Control)Field(ss, "pbDownArrow"), "OnClick", EventArgs.Empty);
				Raise((Control)Field(pop, "pbDND"), "OnClick", EventArgs.Empty);

				dbPacket xUser = ServerRow("USER", "Id=U201"), xDesk = ServerRow("DEVICE", "ShortName=201");
				Assert.Equal("Back after lunch", Value(xUser, "AbsenceText"));
				Assert.Equal(dUntil, DateTime.Parse(Value(xUser, "AvailabilityUntil"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal));
				Assert.Equal("204", Value(xDesk, "ForwardState"));
				Assert.Equal("ON", Value(xDesk, "DndState"));

				// Back in the UI: the status line, and the pop-out when it opens again.
				Assert.True(Pump(() => ss.lblMessage.Text == "Back after lunch"), "the status line does not show the note");
				Assert.Equal("FORWARD", Convert.ToString(ss.picForward.Tag));
				pop.Visible = false;
				txtMessage.Text = "";
				txtForward.Text = "";
				Raise((Control)Field(ss, "pbDownArrow"), "OnClick", EventArgs.Empty);
				Assert.True(((ctlSessionStatusAvailabilityPicture)Field(pop, "pbAway")).Active);
				Assert.False(((ctlSessionStatusAvailabilityPicture)Field(pop, "pbAvailable")).Active);
				Assert.Equal("Back after lunch", txtMessage.Text);
				Assert.Equal("204", txtForward.Text);
				Assert.True((bool)Field(pop, "DND"));
				pop.Visible = false;

				// A new pop-out, as the tray menu opens, and leaving its date box unchanged keep the end time.
				using (frmSessionStatusPopout pop2 = new frmSessionStatusPopout((IDeviceTelephony)UCClientUi.gDevice, false))
				{
					Raise((Control)Field(pop2, "cbDate"), "OnLeave", EventArgs.Empty);
					Assert.Equal(dUntil, DateTime.Parse(Value(ServerRow("USER", "Id=U201"), "AvailabilityUntil"), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal));
				}
			}
			finally
			{
				foreach (frmSessionStatusPopout f in Application.OpenForms.OfType<frmSessionStatusPopout>())
					f.Visible = false;
				IDeviceTelephony dev = (IDeviceTelephony)UCClientUi.gDevice;
				dev.Feature("DND", "OFF");
				dev.Feature("Forward", "OFF");
				dev.SetProperty("AbsenceText", Value(xMe, "AbsenceText"));
				dev.SetProperty("AvailabilityUntil", Value(xMe, "AvailabilityUntil"));
				dev.SetProperty("Availability", Value(xMe, "Availability"));
			}
		}

		[Fact]
		public void EachProfileOfThePopoutSetsItsAvailability()
		{
			string sWas = Convert.ToString(UCClientUi.gDevice.GetProperty("Availability"));
			try
			{
				// The actions the pop-out's icons raise, and what each one means.
				foreach (string[] a in new[] { new[] { "Away", "AWAY" }, new[] { "Break", "BREAK" }, new[] { "Busy", "BUSY" }, new[] { "Unavailable", "UNAVAILABLE" },
					new[] { "Holiday", "HOLIDAY" }, new[] { "Webinar", "WEBINAR" }, new[] { "Travelling", "TRAVELING" }, new[] { "NotWorkTime", "NOTWORKTIME" },
					new[] { "Idle", "IDLE" }, new[] { "None", "NONE" }, new[] { "Available", "AVAILABLE" } })
				{
					UCClientUi.RaiseAction("SetProfile(" + a[0] + ")", null);
					Assert.True(Pump(() => Value(ServerRow("USER", "Id=U201"), "Availability") == a[1]), a[0] + " did not set " + a[1]);
				}
			}
			finally
			{
				UCClientUi.gDevice.SetProperty("Availability", sWas);
			}
		}

		// ---- A2: automatic availability ----

		private static void Session(SessionSwitchReason r)
		{
			UCClientUi.gTrayMenu3.DisplaySessionOrPowerChanged(null, new SessionSwitchEventArgs(r));
		}

		private static string MyAvailability() { return Value(ServerRow("USER", "Id=U201"), "Availability"); }

		[Fact]
		public void LockingTheWorkstationSetsTheLockedStateAndUnlockingRestoresIt()
		{
			string sWas = MyAvailability(), sLocked = Convert.ToString(Common.xUserSettings.get_Value("Availability\\LockedState"));
			try
			{
				// The start creates the preview window before any session event can arrive.
				Assert.NotNull(UCClientUi.gTrayMenu3.PreviewWindow);
				UCClientUi.gDevice.SetProperty("Availability", "AVAILABLE");
				Common.xUserSettings.set_Value("Availability\\LockedState", true, "Away");
				Session(SessionSwitchReason.SessionLock);
				Assert.Equal("AWAY", MyAvailability());
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("AVAILABLE", MyAvailability());
			}
			finally
			{
				Common.xUserSettings.set_Value("Availability\\LockedState", true, sLocked);
				UCClientUi.gDevice.SetProperty("Availability", sWas);
			}
		}

		[Fact]
		public void LockOnlyChangesAnAvailableUserAndUnlockKeepsAChangeMadeMeanwhileAndDndIsSwitched()
		{
			string sWas = MyAvailability(), sLocked = Convert.ToString(Common.xUserSettings.get_Value("Availability\\LockedState"));
			try
			{
				Common.xUserSettings.set_Value("Availability\\LockedState", true, "AWAY");
				// Busy at the lock: left alone, and left alone at the unlock.
				UCClientUi.gDevice.SetProperty("Availability", "BUSY");
				Session(SessionSwitchReason.SessionLock);
				Assert.Equal("BUSY", MyAvailability());
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("BUSY", MyAvailability());

				// Changed while locked: the unlock keeps the change.
				UCClientUi.gDevice.SetProperty("Availability", "AVAILABLE");
				Session(SessionSwitchReason.SessionLock);
				Assert.Equal("AWAY", MyAvailability());
				UCClientUi.gDevice.SetProperty("Availability", "HOLIDAY");
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("HOLIDAY", MyAvailability());

				// Away by choice at the lock: the unlock keeps it, though an earlier lock began from Available.
				UCClientUi.gDevice.SetProperty("Availability", "AWAY");
				Session(SessionSwitchReason.SessionLock);
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("AWAY", MyAvailability());

				// DND as the locked state switches the telephone's DND, not the availability.
				UCClientUi.gDevice.SetProperty("Availability", "AVAILABLE");
				Common.xUserSettings.set_Value("Availability\\LockedState", true, "DND");
				Session(SessionSwitchReason.SessionLock);
				Assert.Equal("ON", Value(ServerRow("DEVICE", "ShortName=201"), "DndState"));
				Assert.Equal("AVAILABLE", MyAvailability());
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("OFF", Value(ServerRow("DEVICE", "ShortName=201"), "DndState"));

				// DND already on at the lock: the unlock leaves it on.
				((IDeviceTelephony)UCClientUi.gDevice).Feature("DND", "ON");
				Assert.True(Pump(() => Common.IsTrue(Convert.ToString(UCClientUi.gDevice.GetProperty("DndState")))));
				Session(SessionSwitchReason.SessionLock);
				Session(SessionSwitchReason.SessionUnlock);
				Assert.Equal("ON", Value(ServerRow("DEVICE", "ShortName=201"), "DndState"));
			}
			finally
			{
				Common.xUserSettings.set_Value("Availability\\LockedState", true, sLocked);
				((IDeviceTelephony)UCClientUi.gDevice).Feature("DND", "OFF");
				UCClientUi.gDevice.SetProperty("Availability", sWas);
			}
		}

		/// <summary>The calendar check runs once a minute (it waits 60 s before each look), so this
		/// test waits for the program's next check.</summary>
		[Fact]
		public void ACurrentAppointmentChangesTheProfileWithABalloon()
		{
			dbPacket xMe = ServerRow("USER", "Id=U201");
			// A profile other than the one the calendar last set, so that the check sees a change.
			string sProfile = (UCClientUi.gProfile ?? "").ToUpperInvariant() == "BUSY" ? "AWAY" : "BUSY";
			dbResult r = ((IDeviceContacts)UCClientUi.gDevice).DoAction("CreateAppointment", "", new dbPacket("Packet", "Date=" + DateTime.Now.AddMinutes(-5).ToString("s")));
			Assert.True(r.Success);
			string sId = r.Packet.Id;
			try
			{
				dbPacket xValues = new dbPacket("Values");
				xValues.set_Value("Profile", null, sProfile);
				xValues.set_Value("Title", null, "Quarterly review");
				Assert.True(UCClientUi.gSession.dbSet("APPOINTMENT", new dbFilter("Id=" + sId), xValues).Success);
				Func<Form> fBalloon = () => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text.Contains("Profile changed automatically"));
				Assert.True(Pump(() => MyAvailability() == sProfile && fBalloon() != null, 65000), "the appointment did not change the profile with a balloon: availability " + MyAvailability() + ", calendar profile "
					+ UCClientUi.gProfile + ", current appointment's profile " + Value(((IDeviceCalendar)UCClientUi.gDevice).GetAppointments(DateTime.Today, DateTime.Now.AddHours(1), 5).Packet, "Profile"));
				Assert.Contains(sProfile == "BUSY" ? "Meeting: Quarterly review" : "Out of office: Quarterly review", fBalloon().Text);
				Assert.Equal(sProfile, UCClientUi.gProfile.ToUpperInvariant());
			}
			finally
			{
				UCClientUi.gSession.dbDelete("APPOINTMENT", new dbFilter("Id=" + sId));
				UCClientUi.gDevice.SetProperty("AbsenceText", Value(xMe, "AbsenceText"));
				UCClientUi.gDevice.SetProperty("AvailabilityUntil", Value(xMe, "AvailabilityUntil"));
				UCClientUi.gDevice.SetProperty("Availability", Value(xMe, "Availability"));
			}
		}

		// ---- E2: the peer picker ----

		/// <summary>Searches the picker for the text in the type's peers, ticks the named rows and returns the names shown.</summary>
		private static string[] Pick(frmSelectPeers3 f, string sType, string sText, params string[] aNames)
		{
			if (f.cmbType.Enabled)
				f.cmbType.SelectedItem = f.cmbType.Items.Cast<dbPacket>().First(p => Value(p, "ShortName") == sType);
			f.txtName.Text = sText;
			f.Search.PerformClick();
			foreach (DataGridViewRow r in f.grdPeerResults.Rows)
				if (aNames.Contains(Convert.ToString(r.Cells[5].Value)))
					r.Cells[0].Value = true;
			return f.grdPeerResults.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[5].Value)).OrderBy(s => s).ToArray();
		}

		[Fact]
		public void SelectPeersSearchesAndReturnsThePickedUsers()
		{
			string[] aShown = null;
			using (WhenShown<frmSelectPeers3>(f => { aShown = Pick(f, "USER", "ar", "Carol Clark"); f.btnOK.PerformClick(); }))
			{
				dbResult r = UCClientUi.SelectPeers("USER", null, true);
				Assert.Equal(new[] { "Alice Archer", "Carol Clark" }, aShown);
				Assert.True(r.Success);
				Assert.Equal(new[] { "Carol Clark" }, r.Entities.Cast<dbPacket>().Select(p => Value(p, "Name")));
				Assert.EndsWith(":U203", r.Entities.Cast<dbPacket>().First().Id);
			}
		}

		[Fact]
		public void TheCustomPresenceListAddsThePickedExtensions()
		{
			PresenceList3 pl = m_Start.Main.PresenceList;
			string sView = pl.View;
			try
			{
				pl.mnuView_Click(pl.mnuViewCustom, null);
				Assert.True(pl.tsAdd.Available);
				string[] aShown = null;
				using (WhenShown<frmSelectPeers3>(f => { aShown = Pick(f, "DEVICE", "", "Reception", "Bob Baker"); f.btnOK.PerformClick(); }))
					pl.tsAdd.PerformClick();
				Assert.Equal(new[] { "Alice Archer", "Bob Baker", "Carol Clark", "Dave Doyle", "Reception" }, aShown);
				Assert.NotNull(GridRow(pl, "202"));
				Assert.Equal("Reception", Value(GridRow(pl, "210"), "Name"));
				Assert.Null(GridRow(pl, "203"));
				string sIds = Value(ServerRow("EXTRADATA", "EntityId=U201,EntityType=US,Type=CUSTOMPRESENCE"), "Ids");
				Assert.Contains("D202,", sIds);
				Assert.Contains("D210,", sIds);

				// A row's detail button opens its card.
				using (PresenceUserControlEdit ctl = new PresenceUserControlEdit { UCGridRef = pl.Grid })
				{
					ctl.RowIndex = pl.Grid.Rows.Cast<DataGridViewRow>().First(r => Value((dbPacket)r.Tag, "CurrentTel") == "210").Index;
					Raise((Control)Field(ctl, "pbShowDetail"), "OnClick", EventArgs.Empty);
					frmPresenceItem frm = Application.OpenForms.OfType<frmPresenceItem>().Last();
					Assert.Equal("Extension: Reception", frm.Text);
					frm.Close();
				}

				// Bob taken off the list again: the list saved is Reception's id.
				foreach (DataGridViewRow row in pl.Grid.Rows)
					if (Value((dbPacket)row.Tag, "CurrentTel") == "202")
						row.Cells["colSelected"].Value = "1";
				pl.tsRemove.PerformClick();
				Assert.Null(GridRow(pl, "202"));
				Assert.Equal(GridRow(pl, "210").Id + ",", Value(ServerRow("EXTRADATA", "EntityId=U201,EntityType=US,Type=CUSTOMPRESENCE"), "Ids"));

				// Another view does not follow Reception's row any more.
				pl.mnuView_Click(pl.mnuViewUsers, null);
				StandInServer.SetDnd("210", true);
				Assert.Null(GridRow(pl, "210"));
			}
			finally
			{
				StandInServer.SetDnd("210", false);
				UCClientUi.gSession.dbSet("EXTRADATA", new dbFilter("EntityId=U201,EntityType=US,Type=CUSTOMPRESENCE"), new dbValues("Ids="));
				pl.mnuView_Click(ViewMenu(pl, sView), null);
			}
		}

		[Fact]
		public void AChatInvitesThePickedUser()
		{
			Chat3 chat = m_Start.Main.ShowChat("", "", "");
			string sThread = null;
			try
			{
				string[] aShown = null;
				bool bTypeFixed = false;
				using (WhenShown<frmSelectPeers3>(f =>
				{
					bTypeFixed = !f.cmbType.Enabled && Value((dbPacket)f.cmbType.SelectedItem, "ShortName") == "USER";
					aShown = Pick(f, "USER", "carol", "Carol Clark");
					((ToolStripMenuItem)Field(f, "addAsStandardUserToolStripMenuItem")).PerformClick();
				}))
					Raise((Control)Field(chat, "pbAddParticipant"), "OnClick", EventArgs.Empty);
				Assert.True(bTypeFixed, "the chat's picker does not offer users only");
				Assert.Equal(new[] { "Carol Clark" }, aShown);
				sThread = (string)Field(chat, "m_ThreadId");
				Assert.False(string.IsNullOrEmpty(sThread));
				dbPacket xThread = ServerRow("THREAD", "Id=" + sThread);
				Assert.Equal(new[] { "U201", "U203" }, xThread.get_SubPacket("Participants").SubPackets.Select(p => Value(p, "UserId")).OrderBy(s => s));
			}
			finally
			{
				if (sThread != null)
				{
					((IDeviceChat)UCClientUi.gDevice).RemoveThread3(sThread, "U203");
					((IDeviceChat)UCClientUi.gDevice).Delete("THREAD", sThread);
				}
				chat.FindForm().Close();
			}
		}
	}
}
