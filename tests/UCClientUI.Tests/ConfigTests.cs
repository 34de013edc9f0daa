using System;
using System.Collections.Generic;
using System.IO;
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
	/// G1 configuration, G2 call-event and custom-button actions, G3 availability enter/exit actions and
	/// the X1 recording wizard, through frmConfig3 as the tray's Configure command (or a host's call of
	/// UCClientUi.Configure) opens it.
	/// </summary>
	[Collection("Program")]
	public class ConfigTests : IDisposable
	{
		private const int WM_LBUTTONDOWN = 0x201;
		private const int WM_LBUTTONUP = 0x202;
		private readonly dbPacket m_Config = Program.gConfig;
		private readonly string[] m_Files = { Program.SettingsFile(true), Program.SettingsFile(false) };
		private readonly string[] m_Saved;
		private readonly string m_Output = Path.Combine(Path.GetTempPath(), "ucclientui-event-" + Guid.NewGuid().ToString("N") + ".txt");
		private readonly Form m_Window = new Form { Text = "Card payment - Accounts", StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(700, 500) };

		public ConfigTests(StartFixture oStart)
		{
			m_Saved = m_Files.Select(s => File.Exists(s) ? File.ReadAllText(s) : null).ToArray();
		}

		public void Dispose()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmConfig3 || f is frmEvent || f is frmEdit || f is frmRecDetect).ToList())
				f.Dispose();
			m_Window.Dispose();
			for (int i = 0; i < m_Files.Length; i++)
			{
				if (m_Saved[i] == null)
					File.Delete(m_Files[i]);
				else
					File.WriteAllText(m_Files[i], m_Saved[i]);
			}
			foreach (string sParty in new[] { "201", "01632960502" })
				StandInServer.Hangup(sParty);
			UCClientUi.gSession.dbDelete("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id));
			File.Delete(m_Output);
			if (Program.gConfig != m_Config)
			{
				Program.gConfig = m_Config;
				UCClientUi.Reinitialize(m_Config);
				// Reinitialize hands the settings to the library on a pool thread.
				Assert.True(StartFixture.Pump(() => Common.xCombinedSettings == m_Config, 15000), "the settings were not restored");
			}
		}

		/// <summary>Opens the configuration the way the tray menu's Configure item does.</summary>
		private static frmConfig3 OpenConfig()
		{
			UCClientUi.gTrayMenu3.RaiseAction("Configure", null);
			frmConfig3 frm = null;
			Assert.True(StartFixture.Pump(() => (frm = Application.OpenForms.OfType<frmConfig3>().FirstOrDefault(f => f.Visible)) != null), "the configuration did not open");
			return frm;
		}

		private static List<ctlItem3> Items(Control c)
		{
			var l = new List<ctlItem3>();
			foreach (Control k in c.Controls)
			{
				if (k is ctlItem3)
					l.Add((ctlItem3)k);
				l.AddRange(Items(k));
			}
			return l;
		}

		/// <summary>Clicks the page's item in the navigation bar.</summary>
		internal static void ShowPage(frmConfig3 frm, string sPage)
		{
			Click(Items(frm).First(i => Convert.ToString(i.Tag) == sPage), 5, 5);
		}

		private static void Click(Control c, int x, int y)
		{
			Win32.SendMessage((int)c.Handle, WM_LBUTTONDOWN, 1, (y << 16) | x);
			Win32.SendMessage((int)c.Handle, WM_LBUTTONUP, 0, (y << 16) | x);
			StartFixture.Pump(() => false, 100);
		}

		private static void ClickCell(DataGridView grd, int iColumn, int iRow)
		{
			System.Drawing.Rectangle r = grd.GetCellDisplayRectangle(iColumn, iRow, false);
			Click(grd, r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		/// <summary>
		/// Runs oAction, which shows modal dialogs, and acts on each dialog as a user would: on every
		/// tick the top dialog is handed to fAct with a function that is true once per step name, so
		/// each step is done once. Message boxes are read and confirmed here.
		/// </summary>
		internal static List<string> WithDialogs(Action oAction, Action<Form, Func<string, bool>> fAct)
		{
			var lMessages = new List<string>();
			var hDone = new HashSet<string>();
			var tm = new Timer { Interval = 150 };
			tm.Tick += (o, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
				if (f == null)
					return;
				Func<string, bool> fOnce = s => hDone.Add(f.GetHashCode() + s);
				if (f.GetType().Name == "MessageBoxForm")
				{
					if (fOnce("ok"))
					{
						// Mono's message box draws its text; the text it was given is kept here.
						lMessages.Add(Convert.ToString(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)));
						f.BeginInvoke(new Action(() => f.Controls.OfType<Button>().First().PerformClick()));
					}
				}
				else
					fAct(f, fOnce);
			};
			tm.Start();
			try
			{
				oAction();
			}
			finally
			{
				tm.Dispose();
			}
			return lMessages;
		}

		internal static void Later(Control c, Action a)
		{
			c.BeginInvoke(a);
		}

		[Fact]
		public void EveryPageOpensAndASavedChangeIsWrittenAndApplied()
		{
			// The add-in scan lists a damaged add-in file as not installed and goes on.
			string sBroken = Path.Combine(My.MyProject.Application.Info.DirectoryPath, "addinBroken.dll");
			File.WriteAllText(sBroken, "not an assembly");
			UCClientUi.gxAddins = null;
			frmConfig3 frm = OpenConfig();
			try
			{
				Assert.True(StartFixture.Pump(() => UCClientUi.gxAddins != null, 15000), "the add-ins were not scanned");
			}
			finally
			{
				File.Delete(sBroken);
			}
			Assert.Equal("Broken - not installed", Convert.ToString(UCClientUi.gxAddins.SubPackets["Name", "Broken"].get_Value("Description")));
			Label lblHeader = (Label)frm.Controls.Find("lblheader", true)[0];
			var lPanels = new List<Control>();
			foreach (ctlItem3 item in Items(frm).Where(i => i.Visible))
			{
				Click(item, 5, 5);
				Assert.Equal(item.Text, lblHeader.Text);
				Control pnlFront = frm.PagePanel.Controls[0];
				Assert.True(pnlFront.Visible && !lPanels.Contains(pnlFront), item.Text + " did not show its own page");
				lPanels.Add(pnlFront);
			}

			ShowPage(frm, "Dialing options");
			frm.setDialClipboard.Checked = true;
			frm.setDialValidMin.Text = "7";
			// The user password is shown as it is, and saved encoded as the device passwords are.
			Assert.Equal("alice201", frm.setUserPassword.Text);
			frm.btnSave.PerformClick();
			Assert.True(frm.IsDisposed);

			dbPacket xSaved = UCDatabase.StringToPacket(File.ReadAllText(Program.SettingsFile(false)));
			Assert.Equal("1", Convert.ToString(xSaved.get_Value("Dialing\\ClipboardOn")));
			Assert.Equal("7", Convert.ToString(xSaved.get_Value("Dialing\\ValidMin")));
			Assert.DoesNotContain("alice201", File.ReadAllText(Program.SettingsFile(false)));
			Assert.Equal("alice201", Common.DecodeText(Convert.ToString(xSaved.get_Value("Password"))));
			Assert.True(modDialing.ClipDialing);
			Assert.Equal(new[] { "1234567" }, modDialing.TestTelephoneNumbers("room 123456, call 1234567"));

			// A server that can't be reached, then the right one again: the first attempt's retries
			// stop and the connection stays up.
			dbPacket xRight = Program.gConfig, xWrong = xRight.Clone("");
			xWrong.set_Value("Machine\\Server", null, "nowhere");
			UCClientUi.Reinitialize(xWrong);
			Assert.True(StartFixture.Pump(() => !UCClientUi.gSession.Connected && UCClientUi.UCServer == "nowhere", 15000), "no attempt on the wrong server");
			UCClientUi.Reinitialize(xRight);
			Assert.True(StartFixture.Pump(() => UCClientUi.gSession.Connected, 15000), "no connection to the right server");
			Assert.False(StartFixture.Pump(() => !UCClientUi.gSession.Connected, 16000), "the first attempt's retries dropped the connection");
		}

		[Fact]
		public void AFeatureWithoutItsLicenceShowsTheLicenceMessage()
		{
			frmConfig3 frm = OpenConfig();
			ShowPage(frm, "Recording integration");
			Assert.Equal("CLIENT", ((dbPacket)frm.cmbMode.SelectedItem).Id);
			List<string> lMessages = WithDialogs(() => frm.setRecMute.Checked = true, (f, once) => { });
			Assert.Equal(new[] { "The 'CRM' license is required for this feature." }, lMessages);
			Assert.Equal("CRM", ((dbPacket)frm.cmbMode.SelectedItem).Id);
			frm.btnCancel.PerformClick();
			Assert.Same(m_Config, Program.gConfig);
		}

		[Fact]
		public void ACustomButtonRunsItsProgramWithTheCallsFields()
		{
			frmConfig3 frm = OpenConfig();
			ShowPage(frm, "Call events");
			WithDialogs(() => frm.setEventAdd.PerformClick(), (f, once) =>
			{
				frmEvent frmE = f as frmEvent;
				if (frmE == null || !once("fill"))
					return;
				frmE.cmbEvent.SelectedIndex = frmE.cmbEvent.Items.Count - 1;
				frmE.txtText.Text = "Log call";
				frmE.txtExe.Text = "/bin/sh";
				frmE.txtParams.Text = "-c \"echo %Call\\Contact\\Tel%,%Call\\Contact\\DisplayName%,%Direction% >> " + m_Output + "\"";
				Later(frmE, () => frmE.OK.PerformClick());
			});
			Assert.Equal(1, frm.grdEvents.Rows.Count);
			frm.btnSave.PerformClick();
			Assert.True(StartFixture.Pump(() => Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications").Count == 1, 15000), "the event was not applied");

			StandInServer.PlaceCall("01632960502", "201");
			CallPage oPage = Program.gMain.CallPage;
			Button btnCustom = null;
			Assert.True(StartFixture.Pump(() => (btnCustom = Buttons(oPage).FirstOrDefault(b => b.Visible && b.Text == "Log call")) != null), "no custom button on the call page");
			btnCustom.PerformClick();
			Assert.True(StartFixture.Pump(() => File.Exists(m_Output) && File.ReadAllText(m_Output).Length > 0), "the program did not run");
			Assert.Equal("01632960502,Andrew Fuller,I", File.ReadAllText(m_Output).Trim());

			// The call list shows the actions of the call selected in it; a connected call is selected.
			StandInServer.Answer("201");
			CallList oList = Program.gMain.CallList;
			ToolStripItem tsCustom = null;
			Assert.True(StartFixture.Pump(() => (tsCustom = new[] { oList.tsContact1, oList.tsContact2, oList.tsContact3, oList.tsContact4 }.FirstOrDefault(t => t.Available && t.Text == "Log call")) != null), "no custom button on the call list");
			File.Delete(m_Output);
			tsCustom.PerformClick();
			Assert.True(StartFixture.Pump(() => File.Exists(m_Output) && File.ReadAllText(m_Output).Length > 0), "the program did not run from the call list");
			Assert.Equal("01632960502,Andrew Fuller,I", File.ReadAllText(m_Output).Trim());
		}

		[Fact]
		public void CallEventsRunTheirProgramAndTheIdlePageOffersMakeCall()
		{
			frmConfig3 frm = OpenConfig();
			ShowPage(frm, "Call events");
			// Event (Ringing, Connected, Completed, Missed, custom button), direction (All, In, Out), text.
			foreach (string[] s in new[] { "0,0,Ringing", "1,0,Connected", "2,0,Completed", "3,0,Missed", "0,2,Out", "4,0,Log call" }.Select(x => x.Split(',')))
				WithDialogs(() => frm.setEventAdd.PerformClick(), (f, once) =>
				{
					frmEvent frmE = f as frmEvent;
					if (frmE == null || !once("fill"))
						return;
					frmE.cmbEvent.SelectedIndex = int.Parse(s[0]);
					frmE.cmbDirection.SelectedIndex = int.Parse(s[1]);
					frmE.txtText.Text = s[2];
					frmE.txtExe.Text = "/bin/sh";
					frmE.txtParams.Text = "-c \"echo " + s[2] + ",%Call\\CallerContact\\Tel% >> " + m_Output + "\"";
					Later(frmE, () => frmE.OK.PerformClick());
				});
			frm.btnSave.PerformClick();
			Assert.True(StartFixture.Pump(() => Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications").Count == 6, 15000), "the events were not applied");

			var lWant = new List<string>();
			foreach (var x in new (Action Act, string Line)[] { (() => StandInServer.PlaceCall("202", "201"), "Ringing,202"), (() => StandInServer.Answer("201"), "Connected,202"),
				(() => StandInServer.Hangup("202"), "Completed,202"), (() => StandInServer.PlaceCall("203", "201"), "Ringing,203"), (() => StandInServer.Hangup("203"), "Missed,203") })
			{
				x.Act();
				lWant.Add(x.Line);
				Assert.True(StartFixture.Pump(() => File.Exists(m_Output) && File.ReadAllLines(m_Output).Length >= lWant.Count), "no line for " + x.Line);
			}
			StartFixture.Pump(() => false, 500);
			Assert.Equal(lWant, File.ReadAllLines(m_Output));

			// The idle call page offers Make call and Pickup, not the custom button.
			string[] aIdle = null;
			Assert.True(StartFixture.Pump(() => (aIdle = Buttons(Program.gMain.CallPage).Where(b => b.Visible).Select(b => b.Text).ToArray()).Contains("Make call")), "no Make call on the idle call page");
			Assert.Contains("Pickup", aIdle);
			Assert.DoesNotContain("Log call", aIdle);
		}

		private static IEnumerable<Button> Buttons(Control c)
		{
			foreach (Control k in c.Controls)
			{
				if (k is Button)
					yield return (Button)k;
				foreach (Button b in Buttons(k))
					yield return b;
			}
		}

		[Fact]
		public void AvailabilityActionsAreSavedToTheServerAndRunOnAChange()
		{
			dbResult xResult = null;
			UCClientUi.Configure(Program.ProductName, Program.gConfig.Clone(), r => xResult = r);
			frmConfig3 frm = Application.OpenForms.OfType<frmConfig3>().Single();
			ShowPage(frm, "Availability");
			int iBusy = frm.grdAvailability.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Tag) == "Busy").Index;
			// On entering Busy: forward to 202; on leaving it: forward to nobody (cancel).
			var lMessages = new List<string>();
			foreach (var x in new[] { new { Column = 3, Destination = "202" }, new { Column = 5, Destination = "" } })
			{
				lMessages.AddRange(WithDialogs(() => ClickCell(frm.grdAvailability, x.Column, iBusy), (f, once) =>
				{
					frmEdit frmE = f as frmEdit;
					if (frmE == null)
						return;
					if (frmE.pnlAvailabilityAction.Visible && once("action"))
					{
						frmE.cmbAvailAction.SelectedIndex = 0;
						frmE.AATextbox.Text = x.Destination;
						Later(frmE, () => frmE.OK_Button.PerformClick());
					}
					else if (frmE.pnlAvailabilityEnter.Visible && frmE.grdAvailability.Rows.Count == 0 && once("add"))
						Later(frmE, () => frmE.btnAvailAdd.PerformClick());
					else if (frmE.pnlAvailabilityEnter.Visible && frmE.grdAvailability.Rows.Count == 1 && once("ok"))
						Later(frmE, () => frmE.OK_Button.PerformClick());
				}));
			}
			Assert.Equal(new[] { "The 'CRM' license is required for this feature." }, lMessages);
			frm.btnSave.PerformClick();
			Assert.True(xResult != null && xResult.Success);

			dbPacket xStored = UCClientUi.gSession.dbGet("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id)).FirstEntity;
			Assert.Equal("202", Convert.ToString(xStored.get_Value("BusyEnter\\Action1\\Destination")));
			string sBefore = Convert.ToString(UCClientUi.gDevice.GetProperty("Availability"));
			try
			{
				UCClientUi.SetAvailability("Busy");
				Assert.True(StartFixture.Pump(() => Convert.ToString(UCClientUi.gDevice.GetProperty("ForwardState")) == "202"), "entering Busy did not forward");
				UCClientUi.SetAvailability("Available");
				Assert.True(StartFixture.Pump(() => Convert.ToString(UCClientUi.gDevice.GetProperty("ForwardState")) == "OFF"), "leaving Busy did not cancel the forward");
			}
			finally
			{
				UCClientUi.gSession.dbDelete("AvailabilityEvents", new dbFilter("EntityId=" + UCClientUi.gSession.User.Id));
				UCClientUi.SetAvailability(sBefore);
				((IDeviceTelephony)UCClientUi.gDevice).Feature("Forward", "OFF");
			}
		}

		[Fact]
		public void TheRecordingWizardLearnsTheWindowDroppedOn()
		{
			m_Window.Show();
			dbResult xResult = null;
			UCClientUi.Configure(Program.ProductName, Program.gConfig.Clone(), r => xResult = r);
			frmConfig3 frm = Application.OpenForms.OfType<frmConfig3>().Single();
			ShowPage(frm, "Recording integration");
			List<string> lMessages = WithDialogs(() => frm.setRecAdd.PerformClick(), (f, once) =>
			{
				frmRecDetect frmR = f as frmRecDetect;
				if (frmR == null)
					return;
				if (frmR.m_Page == "INIT" && once("windows"))
				{
					frmR.iniRadio3.Checked = true;
					Later(frmR, () => frmR.btnNext.PerformClick());
				}
				else if (frmR.m_Page == "STANDARD3" && once("drag"))
				{
					// The target icon is dragged onto the window and dropped there.
					Control pic = frmR.Controls.Find("setRecAppDrag", true)[0];
					Cursor.Position = m_Window.PointToScreen(new System.Drawing.Point(20, 20));
					Win32.SendMessage((int)pic.Handle, WM_LBUTTONDOWN, 1, 0);
					Win32.SendMessage((int)pic.Handle, 0x200, 1, 0);
					Win32.SendMessage((int)pic.Handle, WM_LBUTTONUP, 0, 0);
					Later(frmR, () => frmR.btnNext.PerformClick());
				}
				else if (frmR.m_Page == "STANDARD4" && once("close"))
					Later(frmR, () => frmR.btnNext.PerformClick());
			});
			Assert.Equal(new[] { "The 'CRM' license is required for this feature." }, lMessages);
			Assert.True(frm.setRecMute.Checked);
			Assert.Equal(1, frm.grdRecording.Rows.Count);
			frm.btnSave.PerformClick();

			dbPacket xRule = xResult.Packet.get_SubPacket("User\\Recording\\Applications\\#1", false);
			Assert.Equal("1", Convert.ToString(xResult.Packet.get_Value("User\\Recording\\Mute")));
			Assert.Equal("Windows", Convert.ToString(xRule.get_Value("Type")));
			Assert.Equal("Card payment - Accounts", Convert.ToString(xRule.get_Value("Title")));
			Assert.Equal(Common.FileEnd(Win32.GetApplication(m_Window.Handle)), Convert.ToString(xRule.get_Value("Application")));
		}
	}
}
