using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Lync = Microsoft.Lync.Model;
using Microsoft.Office.Uc;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;
using Timer = System.Windows.Forms.Timer;
using Xunit;

namespace UCClientUI.Tests
{
	/// <summary>
	/// Sign-in, Office and Lync presence, the busylight, the update check and help, each through the
	/// program's own code as the start joins it, against the stand-ins.
	/// </summary>
	[Collection("Program")]
	public class IntegrationTests
	{
		public IntegrationTests(StartFixture oStart)
		{
		}

		/// <summary>
		/// Runs the code while a timer on this message loop answers each modal box it shows, one
		/// showing at a time; returns the boxes answered, in order.
		/// </summary>
		private static List<Form> WithModalAnswers(Action aRun, Action<Form> aAnswer)
		{
			List<Form> lShown = new List<Form>();
			Timer oTimer = new Timer { Interval = 100 };
			oTimer.Tick += (s, e) =>
			{
				Form frm = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
				if (frm == null)
					return;
				lShown.Add(frm);
				aAnswer(frm);
			};
			oTimer.Start();
			try
			{
				aRun();
			}
			finally
			{
				oTimer.Stop();
				oTimer.Dispose();
			}
			return lShown;
		}

		private static void Enter(Form frm, string sUser, string sPassword)
		{
			frmLogin frmBox = (frmLogin)frm;
			frmBox.txtUser.Text = sUser;
			frmBox.txtPassword.Text = sPassword;
			((Button)frmBox.AcceptButton).PerformClick();
		}

		private static string ShortName()
		{
			return Convert.ToString(UCClientUi.gSession.User.get_Value("ShortName", "")).ToLower();
		}

		[Fact]
		public void SignInRetriesAWrongPasswordUpToThreeTimes()
		{
			string sSession = UCClientUi.gSession.Id;
			try
			{
				// The start's -login box: each refused password asks again, three times in all.
				dbResult result = null;
				List<Form> lShown;
				using (frmLogin frmBox = new frmLogin())
					lShown = WithModalAnswers(() => result = frmBox.AttemptConnect("localhost", "UC Client", "", "", ""), f => Enter(f, "alice", "wrong"));
				Assert.Equal(3, lShown.Count);
				Assert.Equal("INVALIDUSER", result.ErrorCode);
				UCClientUi.Connect("localhost");

				// UCClientUi.Login: the password given is tried first, then the box asks twice.
				int iTry = 0;
				lShown = WithModalAnswers(() => result = UCClientUi.Login("UC Client", "alice", "wrong"), f => Enter(f, "alice", ++iTry == 1 ? "alice" : "alice201"));
				Assert.Equal(2, lShown.Count);
				Assert.True(result.Success, result.ErrorCode);
				Assert.True(UCClientUi.gSession.Connected);
				Assert.Equal("alice", ShortName());
				Assert.NotEqual(sSession, UCClientUi.gSession.Id);
			}
			finally
			{
				if (!UCClientUi.gSession.Connected)
					UCClientUi.Connect("localhost");
			}
		}

		[Fact]
		public void AutoLoginShowsTheRefusalAndAsksAgain()
		{
			List<string> lMessages = new List<string>();
			dbResult result = null;
			try
			{
				// An administrator session: a wrong password, then a user without the right.
				int iBox = 0;
				List<Form> lShown = WithModalAnswers(() => result = UCClientUi.AutoLogin("localhost", "UC Client", "alice", "wrong", ""), f =>
				{
					if (f is frmLogin)
					{
						if (++iBox == 1)
							Enter(f, "alice", "alice201");
						else
							f.CancelButton.PerformClick();
						return;
					}
					// Mono's message box keeps its text in a field of its own.
					lMessages.Add(Convert.ToString(f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)));
					f.DialogResult = DialogResult.OK;
				});
				Assert.Equal(new[] { "MessageBoxForm", "frmLogin", "MessageBoxForm", "frmLogin" }, lShown.Select(f => f.GetType().Name));
				Assert.Equal(new[] { "Could not connect to server: localhost\r\n\r\nThe user name or password is not valid",
					"Could not connect to server: localhost\r\n\r\nThe user may not open an administrator session" }, lMessages);
				Assert.False(result.Success);
			}
			finally
			{
				UCClientUi.Connect("localhost");
			}
			Assert.Equal("alice", ShortName());
		}
		/// <summary>The Office presence of the colleague, as Office reads it from the program.</summary>
		private static object Presence(IContactManager oContacts, string sUri, ContactInformationType eType)
		{
			return ((IContact)oContacts.GetContactByUri(sUri)).GetContactInformation(eType);
		}

		[Fact]
		public void OfficeReadsAColleaguesPresenceAndStartsAnImAndACall()
		{
			// What Office gets from CoCreateInstance of the program's class.
			IUCOfficeIntegration oOffice = new OfficeIntegration();
			Assert.Equal("<authenticationinfo>", oOffice.GetAuthenticationInfo("15.0.0.0"));
			ILyncClient oClient = (ILyncClient)oOffice.GetInterface("15.0.0.0", OIInterface.oiInterfaceILyncClient);
			IAutomation oAutomation = (IAutomation)oOffice.GetInterface("15.0.0.0", OIInterface.oiInterfaceIAutomation);
			IContactManager oContacts = (IContactManager)oClient.ContactManager;
			const string sBob = "bob.baker@example.com";
			Form frmChat = null;
			try
			{
				// Bob at the stand-in: on hook, availability BUSY, an absence note.
				IContact oBob = (IContact)oContacts.GetContactByUri(sBob);
				IContactInformationDictionary oInfo = (IContactInformationDictionary)oBob.BatchGetContactInformation(new[] {
					ContactInformationType.ucPresenceAvailability, ContactInformationType.ucPresenceDisplayName,
					ContactInformationType.ucPresenceCurrentCalendarState, ContactInformationType.ucPresenceOutOfficeNote, ContactInformationType.ucPresenceOffice,
					ContactInformationType.ucPresenceFirstName, ContactInformationType.ucPresenceLastName });
				Assert.Equal(ContactAvailability.ucAvailabilityFree, oInfo[ContactInformationType.ucPresenceAvailability]);
				Assert.Equal("Bob Baker", oInfo[ContactInformationType.ucPresenceDisplayName]);
				Assert.Equal("Bob/Baker", oInfo[ContactInformationType.ucPresenceFirstName] + "/" + oInfo[ContactInformationType.ucPresenceLastName]);
				Assert.Equal(ContactCalendarState.ucCalendarStateBusy, oInfo[ContactInformationType.ucPresenceCurrentCalendarState]);
				Assert.Equal("In a customer meeting", oInfo[ContactInformationType.ucPresenceOutOfficeNote]);
				// An address no user has reads offline.
				Assert.Equal(ContactAvailability.ucAvailabilityOffline, Presence(oContacts, "nobody@example.com", ContactInformationType.ucPresenceAvailability));

				// A change at the stand-in reaches the next look-up.
				StandInServer.SetDnd("202", true);
				Assert.True(StartFixture.Pump(() => ContactAvailability.ucAvailabilityDoNotDisturb.Equals(Presence(oContacts, sBob, ContactInformationType.ucPresenceAvailability))), "DND did not reach Office");
				StandInServer.SetDnd("202", false);

				// IM: a chat window with Bob.
				oAutomation.StartConversation(AutomationModalities.uiaConversationModeInstantMessage, new[] { sBob }, new AutomationModalitySettings[0], new object[0]);
				Assert.True(StartFixture.Pump(() => (frmChat = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<Chat3>().Any())) != null), "no chat window");
				Chat3 oChat = frmChat.Controls.OfType<Chat3>().First();
				Assert.Equal("Bob Baker", oChat.Controls.Find("lTitle", true).Single().Text);

				// Call: Office dials the number it read as Bob's office phone.
				oAutomation.StartConversation(AutomationModalities.uiaConversationModeAudio, new[] { sBob },
					new[] { AutomationModalitySettings.uiaConversationContextRemoteEndpointUri }, new object[] { "tel:" + oInfo[ContactInformationType.ucPresenceOffice] });
				Assert.True(StartFixture.Pump(() => StandInServer.PartyState("202") == "RINGING"), "the call did not reach Bob");
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
				Assert.True(StartFixture.Pump(() => ContactAvailability.ucAvailabilityBusyIdle.Equals(Presence(oContacts, sBob, ContactInformationType.ucPresenceAvailability))), "Bob's ringing phone did not reach Office");
			}
			finally
			{
				StandInServer.Hangup("201");
				StandInServer.SetDnd("202", false);
				if (frmChat != null)
					frmChat.Close();
				StartFixture.Pump(() => StandInServer.PartyState("201") == "", 2000);
			}
		}

		private static int Publications()
		{
			List<Dictionary<Lync.PublishableContactInformationType, object>> l = Lync.LyncClient.GetClient().Self.Published;
			lock (l)
				return l.Count;
		}

		/// <summary>The value in the last presence published to the Lync stand-in after the first
		/// iAfter publications; null if there is none or it has no such value.</summary>
		private static object Published(int iAfter, Lync.PublishableContactInformationType eType)
		{
			List<Dictionary<Lync.PublishableContactInformationType, object>> l = Lync.LyncClient.GetClient().Self.Published;
			object o = null;
			lock (l)
				if (l.Count > iAfter)
					l[l.Count - 1].TryGetValue(eType, out o);
			return o;
		}

		[Fact]
		public void LyncShowsOnThePhoneWhileOffHook()
		{
			object oAvailability = Lync.LyncClient.GetClient().Self.Contact.GetContactInformation(Lync.ContactInformationType.Availability);
			try
			{
				int iBefore = Publications();
				StandInServer.PlaceCall("201", "202");
				Assert.True(StartFixture.Pump(() => "on-the-phone".Equals(Published(iBefore, Lync.PublishableContactInformationType.ActivityId))), "off-hook was not published");
				Assert.Equal((int)Lync.ContactAvailability.Busy, Published(iBefore, Lync.PublishableContactInformationType.Availability));
				iBefore = Publications();
				StandInServer.Hangup("201");
				Assert.True(StartFixture.Pump(() => "Available".Equals(Published(iBefore, Lync.PublishableContactInformationType.ActivityId))), "on-hook was not published");
				Assert.Equal(oAvailability, Published(iBefore, Lync.PublishableContactInformationType.Availability));
			}
			finally
			{
				StandInServer.Hangup("201");
			}
		}

		[Fact]
		public void LyncFollowsDoNotDisturbOnThePhone()
		{
			try
			{
				int iBefore = Publications();
				StandInServer.SetDnd("201", true);
				Assert.True(StartFixture.Pump(() => ((int)Lync.ContactAvailability.DoNotDisturb).Equals(Published(iBefore, Lync.PublishableContactInformationType.Availability))), "DND was not published");
				iBefore = Publications();
				StandInServer.SetDnd("201", false);
				Assert.True(StartFixture.Pump(() => ((int)Lync.ContactAvailability.Free).Equals(Published(iBefore, Lync.PublishableContactInformationType.Availability))), "the end of DND was not published");
			}
			finally
			{
				StandInServer.SetDnd("201", false);
			}
		}

		private static string Lamp()
		{
			return Convert.ToString(AppDomain.CurrentDomain.GetData("BusyLightDriver.BusyLight"));
		}

		[Fact]
		public void TheBusylightShowsTheLineState()
		{
			IDeviceTelephony oDevice = (IDeviceTelephony)UCClientUi.gDevice;
			try
			{
				Assert.True(StartFixture.Pump(() => Lamp() == "Green"), "idle: " + Lamp());
				StandInServer.PlaceCall("202", "201");
				Assert.True(StartFixture.Pump(() => Lamp() == "Pulse Red,Red,Black,Black"), "ringing: " + Lamp());
				StandInServer.Answer("201");
				Assert.True(StartFixture.Pump(() => Lamp() == "Red"), "connected: " + Lamp());
				oDevice.Hold(oDevice.GetConnectionId("CONNECTED"));
				Assert.True(StartFixture.Pump(() => Lamp() == "Pulse Yellow,Black"), "held: " + Lamp());
				StandInServer.Hangup("202");
				Assert.True(StartFixture.Pump(() => Lamp() == "Green"), "hung up: " + Lamp());
				StandInServer.SetDnd("201", true);
				Assert.True(StartFixture.Pump(() => Lamp() == "Blue"), "do not disturb: " + Lamp());
				Assert.Equal(Lamp(), AppDomain.CurrentDomain.GetData("BlyncLightDriver.BlyncLight"));
			}
			finally
			{
				StandInServer.Hangup("202");
				StandInServer.SetDnd("201", false);
				StartFixture.Pump(() => Lamp() == "Green", 2000);
			}
		}

		/// <summary>
		/// Serves the branding's addresses on this machine (http://localhost:8090/) while the code
		/// runs: each request gets the bytes fAnswer gives for its path, or 404 for null. Returns
		/// the path and query of each request.
		/// </summary>
		private static List<string> Serve(Func<string, byte[]> fAnswer, Action aRun)
		{
			List<string> lAsked = new List<string>();
			HttpListener oListener = new HttpListener();
			oListener.Prefixes.Add("http://localhost:8090/");
			oListener.Start();
			Thread oThread = new Thread(() =>
			{
				try
				{
					while (true)
					{
						HttpListenerContext oContext = oListener.GetContext();
						lock (lAsked)
							lAsked.Add(oContext.Request.Url.PathAndQuery);
						byte[] a = fAnswer(oContext.Request.Url.AbsolutePath);
						oContext.Response.StatusCode = a == null ? 404 : 200;
						if (a != null)
							oContext.Response.OutputStream.Write(a, 0, a.Length);
						oContext.Response.Close();
					}
				}
				catch (Exception)
				{
					// The listener was stopped.
				}
			}) { IsBackground = true };
			oThread.Start();
			try
			{
				aRun();
			}
			finally
			{
				oListener.Close();
			}
			lock (lAsked)
				return lAsked.ToList();
		}

		private static string TextOf(Control c, string sName)
		{
			return c.Controls.Find(sName, true).Single().Text;
		}

		[Fact]
		public void UpdateCheckOffersTheNewerVersionFromTheConfiguredAddress()
		{
			// This build is 3.2.18469 with branding version 0. The most urgent rule that holds wins:
			// notify (older than 18500.0) and remind (not older than 18469.0) hold, force (older
			// than 18400.0) does not.
			string sVersion = "<Version><Name>UC Client 3.2.18500</Name><Revision>18500</Revision><BrandNumber>0</BrandNumber>" +
				"<UpdateUrl>http://localhost:8090/setup.exe</UpdateUrl><Rules><Rule operator=\"LT\" action=\"notify\">18500.0</Rule>" +
				"<Rule operator=\"LT\" action=\"force\">18400.0</Rule><Rule operator=\"GE\" action=\"remind\">18469.0</Rule></Rules></Version>";
			frmUpdatesAvailable frm = null;
			try
			{
				List<string> lAsked = Serve(s => s == "/version.xml" ? Encoding.UTF8.GetBytes(sVersion) : null, () =>
				{
					UCClientUi.CheckVersionUpdate();
					Assert.True(StartFixture.Pump(() => (frm = Application.OpenForms.OfType<frmUpdatesAvailable>().FirstOrDefault(f => f.Visible)) != null), "no update dialog");
				});
				Assert.StartsWith("/version.xml?product=", lAsked.Single());
				Assert.EndsWith("&major=3.2&minor=0&revision=18469&brandnumber=0", lAsked.Single());
				Assert.Equal("Recommended update available", TextOf(frm, "lblUpdateTitle"));
				Assert.Equal("UC Client 3.2.18500", TextOf(frm, "lblProductDetails"));
				Assert.True(frm.Controls.Find("btnRemindLater", true).Single().Visible);
			}
			finally
			{
				if (frm != null)
					frm.Close();
			}
		}

		[Fact]
		public void APushedPackageDownloadsAndUnpacks()
		{
			string sName = "tools" + Guid.NewGuid().ToString("N").Substring(0, 8);
			string sDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Common.gAppName, "Packages", sName);
			// A package is a gzipped XML document: its files (Base64) and values for the update.
			MemoryStream oPackage = new MemoryStream();
			using (GZipStream oZip = new GZipStream(oPackage, CompressionMode.Compress, true))
			{
				byte[] a = Encoding.UTF8.GetBytes("<Package><Files><readme.txt>" + Convert.ToBase64String(Encoding.UTF8.GetBytes("Tools 2.0")) + "</readme.txt></Files><Sleep>250</Sleep></Package>");
				oZip.Write(a, 0, a.Length);
			}
			try
			{
				StandInServer.RequestPackage("alice", "Tools", "2.0", sName + ".pkg", oPackage.ToArray());
				Func<string> fInstalled = () => Convert.ToString(UCClientUi.gSession.dbGet("linkComputerPackage", new dbFilter("Filename", sName + ".pkg")).FirstEntity.get_Value("InstalledDate", ""));
				Assert.True(StartFixture.Pump(() => fInstalled().Length > 0, 15000), "the package was not downloaded");
				Assert.Equal("Tools 2.0", File.ReadAllText(Path.Combine(sDir, "readme.txt")));
				string sUpdate = File.ReadAllText(Path.Combine(sDir, "Update.txt"));
				Assert.Contains("Packages\\" + sName + ";", sUpdate);
				Assert.Contains(";Sleep=250;", sUpdate);
				Assert.False(File.Exists(sDir + ".pkg"));
				// The update program is not here, so the program says so and keeps running.
				Assert.True(StartFixture.Pump(() => Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Text == "Update failed: Could not find PhoneHelper.exe")), "no failure balloon");
				Assert.NotNull(UCClientUi.gfrmDial);
			}
			finally
			{
				if (Directory.Exists(sDir))
					Directory.Delete(sDir, true);
			}
		}

		[Fact]
		public void HelpOpensTheBrandedPageInTheBrowserWindow()
		{
			frmConfig3 frmConfig = null;
			try
			{
				// The configuration's Help link on its first page.
				UCClientUi.gTrayMenu3.RaiseAction("Configure", null);
				Assert.True(StartFixture.Pump(() => (frmConfig = Application.OpenForms.OfType<frmConfig3>().FirstOrDefault(f => f.Visible)) != null), "the configuration did not open");
				Control lblHelp = frmConfig.Controls.Find("lblHelp", true).Single();
				Assert.True(lblHelp.Visible);
				typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lblHelp, new object[] { EventArgs.Empty });
				Assert.True(Application.OpenForms.OfType<frmBrowser>().Single().Visible);
				// The branded address of the page (Mono's browser has no engine, so the window
				// itself can't tell what it was given).
				Assert.Equal("http://localhost:8090/help/3.2/en/1013.htm", Help.GetHelpUrl(frmConfig.HelpId));
				// A CRM add-in's page is signed with the day's key.
				string sKey = string.Concat(new SHA256Managed().ComputeHash(Encoding.UTF8.GetBytes(DateTime.UtcNow.ToString("yyyy-MM-dd") + ":outlook")).Select(b => b.ToString("X2")));
				Assert.Equal("http://localhost:8090/help/3.2/en/crm/outlook.htm?key=" + sKey, Help.GetCrmHelpUrl("AddIns.Outlook"));
			}
			finally
			{
				foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f is frmBrowser || f is frmConfig3).ToList())
					f.Dispose();
			}
		}
	}
}
