using System;
using System.Linq;
using System.Windows.Forms;
using Phone;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;
using Xunit;

namespace UCClientUI.Tests
{
	/// <summary>
	/// D1 dial from other applications (hotkeys, clipboard balloon, dial bar, link handlers) and X1
	/// recording detection, through frmDial, TrayMenu3 and UCClientUi.LoadDialing/LoadRecording as the
	/// start set them up. A window is brought to the front with Win32.SetForegroundWindow, as the user's
	/// click would.
	/// </summary>
	[Collection("Program")]
	public class DialingTests : IDisposable
	{
		/// <summary>
		/// Sent straight to frmDial's window, so the hotkey path runs without a real key press or a
		/// registered key.
		/// </summary>
		private const int WM_HOTKEY = 0x312;
		private const int WM_LBUTTONDOWN = 0x201;
		/// <summary>
		/// Its title is the one the recording rule in
		/// ACallsRecordingIsSuspendedWhileAConfiguredWindowIsInFront looks for.
		/// </summary>
		private readonly Form m_Window = new Form { Text = "Card payment - Accounts", StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(300, 300) };

		public DialingTests(StartFixture oStart)
		{
		}

		/// <summary>
		/// Each test loads its own dialing, hotkey and recording settings, so these are put back
		/// from Program.gConfig. Every party the tests use is hung up, and the device must have no
		/// connections, so the next test starts idle.
		/// </summary>
		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmConfig3 || f is frmDialDetect).ToList())
				f.Dispose();
			if (m_Window.IsHandleCreated)
				Win32.UnregisterHotKey(m_Window.Handle, 999);
			m_Window.Dispose();
			// Empties the open browser windows that the web page test adds.
			SHDocVw.ShellWindows.Open.Clear();
			UCClientUi.LoadDialing(Program.gConfig.get_SubPacket("User\\Dialing", false));
			UCClientUi.gfrmDial.RegisterHotkeys(Program.gConfig.get_SubPacket("User\\Hotkey", false));
			UCClientUi.LoadRecording(Program.gConfig.get_SubPacket("User\\Recording", false));
			foreach (string sParty in new[] { "201", "202", "01614960000", "+447700900123", "01632960777" })
				StandInServer.Hangup(sParty);
			StartFixture.Pump(() => Conns().Length == 0);
			UCClientUi.gfrmDial.mnuDial.Hide();
			UCClientUi.gfrmDial.HideWindow();
		}

		/// <summary>
		/// Builds a dialing packet with the given settings and one exclude rule: numbers starting
		/// 0800 are never offered.
		/// </summary>
		private static dbPacket Dialing(string sValues)
		{
			dbPacket x = new dbPacket("Dialing", sValues);
			x.set_Value("Rules\\Rule1\\Name", null, "No freephone");
			x.set_Value("Rules\\Rule1\\Expression", null, "^0800");
			x.set_Value("Rules\\Rule1\\Exclude", null, "1");
			return x;
		}

		private static string[] Conns()
		{
			return ((dbPacket)UCClientUi.gDevice.GetProperty("Connections")).SubPackets.Select(c => c.Id).ToArray();
		}

		/// <summary>The tray balloon now shown, as the user sees it.</summary>
		private static Form Balloon(string sText)
		{
			return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "BalloonWindow" && f.Visible && f.Text.Contains(sText));
		}

		private static void PressHotkey(int iId)
		{
			Win32.SendMessage((int)UCClientUi.gfrmDial.Handle, WM_HOTKEY, iId, 0);
		}

		[Fact]
		public void DialHotkeyOffersTheClipboardsNumbersAndDialsTheOneChosen()
		{
			// Of the four numbers in the text, the menu keeps two. The 0800 number falls to the
			// exclude rule, and 1234 has four digits, fewer than ValidMin. "+44 (0)7700 900123" is
			// offered as "+447700900123", without the "(0)" or spaces.
			UCClientUi.LoadDialing(Dialing("ValidMin=7,ValidStart=0 +"));
			UCClientUi.gfrmDial.RegisterHotkeys(new dbPacket("Hotkey", "Dial=C9"));
			Clipboard.SetText("Sales 0161 496 0000, freephone 0800 123 4567, room 1234, mobile +44 (0)7700 900123");
			PressHotkey(frmDial.hkDial);

			ContextMenuStrip mnu = UCClientUi.gfrmDial.mnuDial;
			Assert.True(StartFixture.Pump(() => mnu.Visible), "no dial menu");
			Assert.Equal(new[] { "01614960000", "+447700900123" }, mnu.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray());
			mnu.Items[1].PerformClick();
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("+447700900123") == "RINGING"), "the chosen number was not dialled");
			// Ends the first call at our own extension before the single-number case.
			StandInServer.Hangup("201");

			// A single number is dialled at once and taken off the clipboard.
			Clipboard.SetText("Call 0161 496 0000");
			PressHotkey(frmDial.hkDial);
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("01614960000") == "RINGING"), "the number was not dialled");
			Assert.False(Clipboard.ContainsText());
		}

		[Fact]
		public void TheDialBarBesideAFocusedBoxWithANumberDialsIt()
		{
			UCClientUi.LoadDialing(Dialing("FocusOn=1,ValidMin=7"));
			TextBox txtBox = new TextBox { Text = "Bob: 0161 496 0000", Location = new System.Drawing.Point(20, 30), Width = 200 };
			m_Window.Controls.Add(txtBox);
			ShowWindow();
			txtBox.Focus();

			frmDial frm = UCClientUi.gfrmDial;
			Assert.True(StartFixture.Pump(() => frm.Visible), "no dial bar");
			System.Drawing.Point pBox = m_Window.PointToScreen(txtBox.Location);
			// The dial bar sits 2 pixels up and left of the box's top-left corner on screen. For
			// example, a box at 320,350 puts the bar at 318,348.
			Assert.Equal(new System.Drawing.Point(pBox.X - 2, pBox.Y - 2), frm.Location);
			frm.btnDial.PerformClick();
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("01614960000") == "RINGING"), "the box's number was not dialled");
		}

		[Fact]
		public void ACopiedNumberShowsABalloonThatDialsItWhenClicked()
		{
			UCClientUi.LoadDialing(Dialing("ClipboardOn=1,ValidMin=7"));
			// Waits past the clipboard watch's interval before and after the copy. After that
			// wait, a missing balloon shows the freephone number was refused, not merely not yet
			// seen.
			StartFixture.Pump(() => false, 1200);
			Clipboard.SetText("0800 123 4567");
			StartFixture.Pump(() => false, 1200);
			Assert.Null(Balloon("0800"));

			Clipboard.SetText("0161 496 0000");
			Assert.True(StartFixture.Pump(() => Balloon("Click here to dial: 01614960000") != null, 4000), "no balloon");
			// The tray icon's Tag carries the action a click on the balloon runs.
			Assert.Equal("Dial(01614960000)", UCClientUi.gTrayMenu3.TrayIcon.Tag);
			Win32.SendMessage((int)Balloon("01614960000").Handle, WM_LBUTTONDOWN, 1, 0);
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("01614960000") == "RINGING"), "the balloon's number was not dialled");
		}

		[Fact]
		public void HoldHotkeyIsRegisteredAndHoldsTheCall()
		{
			UCClientUi.gfrmDial.RegisterHotkeys(new dbPacket("Hotkey", "Hold=S9"));
			StartFixture.Pump(() => false, 200);
			// Zero means the combination is already held by another window. The id 999 is freed in
			// Dispose if this does register.
			Assert.Equal(0, Win32.RegisterHotKey(m_Window.Handle, 999, 4, 120));

			StandInServer.PlaceCall("202", "201");
			StandInServer.Answer("201");
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
			PressHotkey(frmDial.hkHold);
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("201") == "HELD"), "the call was not held");
		}

		[Fact]
		public void DialingLinksAreHandedToTheDialHelper()
		{
			string[] aLinks = { "Tel=Dial", "CallTo=Dial", "Dial=Dial", "Hangup=Hangup", "skype=DialUI" };
			foreach (string s in aLinks)
				Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree("Software\\Classes\\" + s.Split('=')[0], false);
			UCClientUi.LoadDialing(new dbPacket("Dialing"));
			foreach (string s in aLinks)
			{
				string sScheme = s.Split('=')[0];
				using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Classes\\" + sScheme))
				{
					// The empty "URL Protocol" value marks the key as a link scheme. For
					// "Tel=Dial", the command ends "PhoneHelper.exe Dial(%1)", where %1 is the
					// link.
					Assert.Equal("", k.GetValue("URL Protocol"));
					Assert.EndsWith("PhoneHelper.exe " + s.Split('=')[1] + "(%1)", Convert.ToString(k.OpenSubKey("Shell\\Open\\Command").GetValue("")));
				}
			}
		}

		[Fact]
		public void TheDialingWizardsTextBoxRuleIsShownAndSaved()
		{
			TextBox txtBox = new TextBox { Location = new System.Drawing.Point(20, 30), Width = 200 };
			m_Window.Controls.Add(txtBox);
			m_Window.Location = new System.Drawing.Point(700, 500);
			m_Window.Show();
			dbResult xResult = null;
			UCClientUi.Configure(Program.ProductName, Program.gConfig.Clone(), r => xResult = r);
			frmConfig3 frm = Application.OpenForms.OfType<frmConfig3>().Single();
			ConfigTests.ShowPage(frm, "Dialing options");
			// Unchecked first, so the later check shows that the wizard itself turned it on.
			frm.setDialApp.Checked = false;
			int iRows = frm.grdDialing.Rows.Count;
			// Each wizard page is answered once only, through its own once key. The Next click is
			// queued with Later instead of made inside the callback.
			ConfigTests.WithDialogs(() => frm.setDialAppAdd.PerformClick(), (f, once) =>
			{
				frmDialDetect frmD = f as frmDialDetect;
				if (frmD == null)
					return;
				if (frmD.m_Page == "INIT" && once("windows"))
				{
					frmD.iniRadio4.Checked = true;
					ConfigTests.Later(frmD, () => frmD.btnNext.PerformClick());
				}
				else if (frmD.m_Page == "STANDARD" && once("drag"))
				{
					// The target icon is dragged onto the text box and dropped there.
					Control pic = frmD.Controls.Find("setDialAppDrag", true)[0];
					// The pointer is over the text box when the drag ends, so the drop takes the
					// box under it.
					Cursor.Position = txtBox.PointToScreen(new System.Drawing.Point(10, 5));
					Win32.SendMessage((int)pic.Handle, WM_LBUTTONDOWN, 1, 0);
					Win32.SendMessage((int)pic.Handle, 0x200, 1, 0);
					Win32.SendMessage((int)pic.Handle, 0x202, 0, 0);
					ConfigTests.Later(frmD, () => frmD.btnNext.PerformClick());
				}
			});
			Assert.True(frm.setDialApp.Checked);
			Assert.Equal(iRows + 1, frm.grdDialing.Rows.Count);
			// Mono's windows carry no window class, so Form and Textbox are "" here.
			string[] aRule = { "Windows", Common.FileEnd(Win32.GetApplication(m_Window.Handle)), Win32.GetClassName(m_Window.Handle), Win32.GetClassName(txtBox.Handle) };
			Assert.NotEqual("", aRule[1]);
			// Skip(1) leaves out the grid's first column, which is not part of the rule.
			Assert.Equal(aRule, frm.grdDialing.Rows[iRows].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.Value)).ToArray());
			frm.btnSave.PerformClick();
			// Removes the user's AvailabilityEvents rows, so the save leaves none for later tests.
			UCClientUi.gSession.dbDelete("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id));

			Assert.Equal("1", Convert.ToString(xResult.Packet.get_Value("User\\Dialing\\ApplicationOn")));
			// Grid rows count from 0 and saved rules from 1. With 2 rows before, the new row is
			// index 2 and is saved as Textbox3.
			dbPacket xRule = xResult.Packet.get_SubPacket("User\\Dialing\\ApplicationTextboxes\\Textbox" + (iRows + 1), false);
			// A program name without a "." is not kept.
			aRule[1] = aRule[1].Contains(".") ? aRule[1] : "";
			Assert.Equal(aRule.Concat(new[] { "0" }), new[] { "Type", "Application", "Form", "Textbox", "Exclude" }.Select(s => Convert.ToString(xRule.get_Value(s))));
		}

		private static dbPacket Recording(string sType, string sApplication, string sForm, string sTitle)
		{
			dbPacket x = new dbPacket("Recording", "Mute=1,ResumeDelay=0");
			dbPacket xRule = x.get_SubPacket("Applications\\" + sType, true);
			xRule.set_Value("Type", null, sType);
			xRule.set_Value("Application", null, sApplication);
			xRule.set_Value("Form", null, sForm);
			xRule.set_Value("Title", null, sTitle);
			return x;
		}

		private string Suspended(string sConnectionId)
		{
			// "" means the connection was never suspended, "1" means suspended and "0" means
			// resumed.
			return Convert.ToString(((Device)UCClientUi.gDevice).GetConnection(sConnectionId).get_Value("RecordSuspended", ""));
		}

		private string ConnectCall(string sFrom)
		{
			StandInServer.PlaceCall(sFrom, "201");
			StandInServer.Answer("201");
			Assert.True(StartFixture.Pump(() => StandInServer.PartyState("201") == "CONNECTED"));
			return ((IDeviceTelephony)UCClientUi.gDevice).GetConnectionId("CONNECTED");
		}

		private void ShowWindow()
		{
			m_Window.Show();
			Win32.SetForegroundWindow((int)m_Window.Handle);
		}

		[Fact]
		public void ACallsRecordingIsSuspendedWhileAConfiguredWindowIsInFront()
		{
			UCClientUi.LoadRecording(Recording("Windows", "", "", "Card payment - Accounts"));
			string sId = ConnectCall("01632960777");
			// The rule's window stays hidden for 700 ms. "" then shows that the rule does not fire
			// while other windows are in front.
			StartFixture.Pump(() => false, 700);
			Assert.Equal("", Suspended(sId));

			ShowWindow();
			Assert.True(StartFixture.Pump(() => Suspended(sId) == "1"), "recording was not suspended");
			m_Window.Hide();
			// Bringing the main form to the front takes the rule's window out of the front.
			Win32.SetForegroundWindow((int)Program.gMain.Handle);
			Assert.True(StartFixture.Pump(() => Suspended(sId) == "0"), "recording was not resumed");
		}

		[Fact]
		public void AnOpenWebPageOfARuleSuspendsRecordingAndAFailedSuspendIsShown()
		{
			UCClientUi.LoadRecording(Recording("Internet", "localhost", "/pay/card.htm", "Card payment"));
			// The page's host and path match the rule's Application and Form; the port 8090 is not
			// part of either.
			SHDocVw.ShellWindows.Open.Add(new SHDocVw.InternetExplorer { Document = new mshtml.HTMLDocument("http://localhost:8090/pay/card.htm", "Card payment") });
			string sId = ConnectCall("01632960777");
			ShowWindow();
			Assert.True(StartFixture.Pump(() => Suspended(sId) == "1"), "recording was not suspended for the page");
			StandInServer.Hangup("201");
			// Waits for no connections, so the next CONNECTED id belongs to the new call.
			StartFixture.Pump(() => Conns().Length == 0);

			// A call between extensions is not recorded, so the server refuses to suspend it.
			sId = ConnectCall("202");
			Assert.True(StartFixture.Pump(() => Balloon("Could not mute recording") != null), "the failed suspend was not shown");
			Assert.Equal("", Suspended(sId));
		}
	}
}
