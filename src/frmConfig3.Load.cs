/*
 * Builds the configuration form when it loads. A one-time block, guarded by m_Translated,
 * translates the form and fills the fixed choice lists. The inactivity times and network adapters
 * are added outside that guard, on every run. The navigation sections come from a section string
 * that branding can replace. The device page either keeps the built-in panel or hosts a control
 * loaded by reflection from a device assembly. Partner, branding and device-type rules then show,
 * hide or move panels, and per-feature license names are worked out. LoadConfig runs with
 * m_Loading set. When EventArgs is non-null, CRM settings rendering starts last, on a new STA
 * thread or through BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI;

public partial class frmConfig3 : Form
{
	private void frmConfig_Load(object sender, EventArgs e)
	{
		string licenses = null;
		string sections = null;
		string items = null;
		// number is reused: first as the F1 to F12 counter in the hotkey loop, later as the row
		// index returned by grdAvailability.Rows.Add.
		int number = 0;
		UCClient.dbPacket dbPacket = null;
		// Read from the current user's registry; a missing value falls back to "". It only decides
		// whether the LicensePlus- branding names are used in the mode list.
		bool isPbxPlus = Common.IsTrue(UCClientUI.My.Computer.Registry.GetValue("HKEY_CURRENT_USER\\Software\\UC", "PbxPlus", ""));
		// InStr returns the 1-based match position, or 0 when absent, and Convert.ToBoolean maps
		// any non-zero value to true. So "-crmbeta" anywhere in the command line, in any case,
		// turns this on.
		this.m_CrmPlus = Convert.ToBoolean(Strings.InStr(Environment.CommandLine, "-crmbeta", CompareMethod.Text));
		// The OR means either the branding flag or the command-line switch enables it, and neither
		// can switch off the other.
		this.m_CrmPlus = (Common.IsTrue(libBranding.GetBrandingText("CrmPlus", "0")) || this.m_CrmPlus);
		Bitmap picture = Resources.GetPicture("TrayMenu_Settings");
		if (picture != null)
		{
			IntPtr hicon = picture.GetHicon();
			base.Icon = Icon.FromHandle(hicon);
		}
		this.picCalendar.Image = Resources.GetPicture("Calendar24");
		this.picInactivity.Image = Resources.GetPicture("Inactivity24");
		this.picLocked.Image = Resources.GetPicture("Locked24");
		this.picMeeting.Image = Resources.GetPicture("Meeting24");
		this.btnSave.Image = Resources.GetPicture("Configuration_Save");
		this.btnCancel.Image = Resources.GetPicture("Back16");
		// The fallback comes from branding: a non-zero DeviceUser gives "USER", otherwise
		// "MACHINE". The value becomes the root of the device sub-packet path read further down.
		this.m_DevMode = Convert.ToString(this.m_Config.get_Value("Machine\\DeviceMode", Common.IsTrue(libBranding.GetBrandingInteger("DeviceUser", 0)) ? "USER" : "MACHINE"));
		// This branding flag shows the email/DDI panel, stacks the login panel directly under it
		// and grows pnlDevUC to end at the login panel's bottom.
		if (Common.IsTrue(libBranding.GetBrandingText("Old4ComConfig", "")))
		{
			this.pnlEmailDdi.Visible = true;
			this.pnlLogin.Top = this.pnlEmailDdi.Bottom;
			this.pnlDevUC.Height = this.pnlLogin.Bottom;
		}
		this.m_Brandnumber = libBranding.GetBrandingInteger("BrandingVersion", 0);
		string[] parts;
		// m_Translated is set inside this block, so translation and list filling happen once per
		// form instance even if the handler runs again.
		if (!this.m_Translated)
		{
			UCClientUi.Translate(this);
			if (Strings.Len(this.m_Caption) > 0)
			{
				this.Text = this.m_Caption;
			}
			else if (Strings.Len(Common.gAppDisplayName) > 0)
			{
				// A "+" at the end of the display name gets a plain space before the translated
				// word, anything else gets " - ". For example "App+" gives "App+ Configuration"
				// and "App" gives "App - Configuration".
				this.Text = Common.gAppDisplayName + ((Strings.Right(Common.gAppDisplayName, 1) == "+") ? " " : " - ").ToString() + UCClientUi.QT("Configuration", false);
			}
			this.Column1.HeaderText = UCClientUi.QT("Application", false) + "/" + UCClientUi.QT("Domain", false);
			this.Column8.HeaderText = UCClientUi.QT("Form", false) + "/" + UCClientUi.QT("Page", false);
			this.Label108.Text = UCClientUi.QT("<1> can perform a series of actions when the availability state changes. Configure the actions in the grid below.", false, Common.gAppDisplayName, "");
			this.btnDialHelper.Text = " " + UCClientUi.QT("Dialing &handlers", true) + "...";
			// The default "1" shows the dialing-handler button and hides the web link. With the
			// flag off, both keep their designer state.
			if (Common.IsTrue(libBranding.GetBrandingText("DialingHelpers", "1")))
			{
				this.btnDialHelper.Visible = true;
				this.setDialWebLink.Visible = false;
			}
			this.m_Translated = true;
			// The Tag carries the branding URL, and the link is shown only when that text is
			// non-empty.
			this.PrivacyUrl.Tag = libBranding.GetBrandingText("PrivacyUrl", "");
			this.PrivacyUrl.Visible = (Strings.Len(this.PrivacyUrl.Tag) > 0);
			// Each list entry is a dbPacket that carries an Id and a translated Name, with
			// ToStringName pointing at Name. The first list offers ids 0, 125, 250 and 500, and
			// non-zero levels show their number in brackets.
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "0");
			dbPacket.set_Value("Name", null, UCClientUi.QT("None", false));
			this.cmbEcho.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "125");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Low", false) + " (125)");
			this.cmbEcho.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "250");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Medium", false) + " (250)");
			this.cmbEcho.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "500");
			dbPacket.set_Value("Name", null, UCClientUi.QT("High", false) + " (500)");
			this.cmbEcho.Items.Add(dbPacket);
			// Same pattern with ids 0, 15, 30 and 45.
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "0");
			dbPacket.set_Value("Name", null, UCClientUi.QT("None", false));
			this.cmbAGC.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "15");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Low", false) + " (15)");
			this.cmbAGC.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "30");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Medium", false) + " (30)");
			this.cmbAGC.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "45");
			dbPacket.set_Value("Name", null, UCClientUi.QT("High", false) + " (45)");
			this.cmbAGC.Items.Add(dbPacket);
			// Ids 0 to 3; these labels carry no number.
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "0");
			dbPacket.set_Value("Name", null, UCClientUi.QT("None", false));
			this.cmbNR.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "1");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Low", false));
			this.cmbNR.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "2");
			dbPacket.set_Value("Name", null, UCClientUi.QT("Medium", false));
			this.cmbNR.Items.Add(dbPacket);
			dbPacket = new UCClient.dbPacket("Device");
			dbPacket.ToStringName = "Name";
			dbPacket.set_Value("Id", null, "3");
			dbPacket.set_Value("Name", null, UCClientUi.QT("High", false));
			this.cmbNR.Items.Add(dbPacket);
			// One "(None)" packet with an empty Id is shared as the first entry of all four hotkey
			// lists, so each list holds the same instance.
			UCClient.dbPacket hotKey = new UCClient.dbPacket("Item", "Id=");
			hotKey.set_Value("Name", null, Strings.Trim(UCClientUi.QT("(None)", false)));
			hotKey.ToStringName = "Name";
			this.setHotKeyDial.Items.Add(hotKey);
			this.setHotKeyAnswer.Items.Add(hotKey);
			this.setHotKeyHangup.Items.Add(hotKey);
			this.setHotKeyHold.Items.Add(hotKey);
			// The leading empty modifier makes the plain F-keys come before the Ctrl, Shift and
			// Alt variants.
			parts = ",Ctrl,Shift,Alt".Split(new char[]
			{
				','
			});
			foreach (string modifier in parts)
			{
				for (number = 1; number <= 12; number++)
				{
					// The init string is "Id=" plus the first character of the modifier (a space
					// for the empty modifier) plus the key number. For example Ctrl F5 gives
					// "Id=C5" and plain F5 gives "Id= 5".
					hotKey = new UCClient.dbPacket("Item", "Id=" + Strings.Left(modifier + " ", 1) + number.ToString());
					// Trim drops the leading space left by the empty modifier, so the plain key
					// reads just "F5".
					hotKey.set_Value("Name", null, Strings.Trim(UCClientUi.QT(modifier, false) + " F" + number.ToString()));
					hotKey.ToStringName = "Name";
					// Shift and Alt keys are kept out of the dial list only. Dial ends up with
					// None plus 24 keys, the other three lists with None plus 48.
					if (modifier != "Shift" & modifier != "Alt")
					{
						this.setHotKeyDial.Items.Add(hotKey);
					}
					this.setHotKeyAnswer.Items.Add(hotKey);
					this.setHotKeyHangup.Items.Add(hotKey);
					this.setHotKeyHold.Items.Add(hotKey);
				}
			}
			// The chained assignment gives the label and the combo the same visibility; the
			// branding default of 1 shows both.
			this.setHotKeyAnswer.Visible = (this.lsetHotKeyAnswer.Visible = Common.IsTrue(libBranding.GetBrandingInteger("HotKeyAnswer", 1)));
			parts = "No action,Show Phone window,Show Presence,Show contact,Create phone activity".Split(new char[]
			{
				','
			});
			foreach (string actionName in parts)
			{
				string action = actionName;
				dbPacket = new UCClient.dbPacket();
				// The Id is the English action name with its spaces removed, such as
				// "ShowPhonewindow". It is set before any relabelling below, so only the shown
				// text changes, never the stored Id.
				dbPacket.set_Value("Id", null, Strings.Replace(action, " ", "", 1, -1, CompareMethod.Binary));
				dbPacket.ToStringName = "Name";
				// Actions whose feature is unavailable are skipped: the phone window, presence,
				// and the phone activity when m_CrmPlus is off.
				if (!((action == "Show Phone window" && !UCClientUi.gTrayMenu3.frmTrayMenu3.PhoneAvailable) || (action == "Show Presence" && !UCClientUi.gTrayMenu3.frmTrayMenu3.PresenceAvailable) || (action == "Create phone activity" && !this.m_CrmPlus)))
				{
					if (action == "Show Phone window" & UCClientUI.My.Application.Info.AssemblyName == "Integrator")
					{
						action = "Show Main Window";
					}
					// This test still compares against the original text. If the Integrator
					// relabel above already applied, this one no longer matches, so the
					// main-window label takes precedence.
					if (action == "Show Phone window" & Common.IsTrue(libBranding.GetBrandingInteger("HasToolbar", 0)))
					{
						action = "Show Toolbar";
					}
					dbPacket.set_Value("Name", null, UCClientUi.QT(action, false));
					this.setRingingAction.Items.Add(dbPacket);
					this.setAnswerAction.Items.Add(dbPacket);
					this.setOutboundAction.Items.Add(dbPacket);
				}
			}
			parts = "Application only,Always".Split(new char[]
			{
				','
			});
			foreach (string activeOption in parts)
			{
				dbPacket = new UCClient.dbPacket();
				dbPacket.set_Value("Name", null, UCClientUi.QT(activeOption, false));
				// Ids are the option names without spaces: "Applicationonly" and "Always".
				dbPacket.set_Value("Id", null, Strings.Replace(activeOption, " ", "", 1, -1, CompareMethod.Binary));
				dbPacket.ToStringName = "Name";
				this.setKbActive.Items.Add(dbPacket);
			}
			parts = "Normal,Reversed".Split(new char[]
			{
				','
			});
			foreach (string layout in parts)
			{
				dbPacket = new UCClient.dbPacket();
				dbPacket.set_Value("Name", null, UCClientUi.QT(layout, false));
				// Unlike the lists above, the layout Id keeps the untranslated option name
				// unchanged.
				dbPacket.set_Value("Id", null, layout);
				dbPacket.ToStringName = "Name";
				this.setKbLayout.Items.Add(dbPacket);
			}
			// Produces 13 entries, 0 to 60 in steps of 5. Id 0 is labelled "Infinite" and the rest
			// "<n> seconds".
			for (int i = 0; i <= 60; i += 5)
			{
				dbPacket = new UCClient.dbPacket();
				dbPacket.set_Value("Name", null, UCClientUi.QT((i == 0) ? "Infinite" : "<1> seconds", false, i.ToString(), ""));
				dbPacket.set_Value("Id", null, i.ToString());
				dbPacket.ToStringName = "Name";
				this.setPreviewHideDelay.Items.Add(dbPacket);
			}
			// A shared "No change" entry with an empty Id heads both the meeting and the locked
			// state lists.
			dbPacket = new UCClient.dbPacket();
			dbPacket.set_Value("Name", null, UCClientUi.QT("No change", false));
			dbPacket.set_Value("Id", null, "");
			dbPacket.ToStringName = "Name";
			this.setMeetingState.Items.Add(dbPacket);
			this.setLockedState.Items.Add(dbPacket);
			// Branding LockedStates wins. Its fallback is the device's LockedStates property, and
			// the fixed list below applies only when both give an empty string.
			string lockedStates = libBranding.GetBrandingText("LockedStates", Convert.ToString(((UCClient.Interfaces.IComponent)UCClientUi.gDevice).GetProperty("LockedStates")));
			if (Strings.Len(lockedStates) == 0)
			{
				lockedStates = "Away,Break,Unavailable,Busy,Idle";
			}
			parts = lockedStates.Split(new char[]
			{
				','
			});
			foreach (string lockedState in parts)
			{
				string state = lockedState;
				dbPacket = new UCClient.dbPacket();
				// The Id is the upper-cased raw state name, taken before state is overwritten with
				// display text.
				dbPacket.set_Value("Id", null, Strings.UCase(state));
				// The device supplies the display text. Text that equals its own upper-case form
				// is treated as a code and resolved through branding "Availability-<text>", then
				// the database. For example, a returned "AWAY" is looked up as
				// "Availability-AWAY".
				state = Convert.ToString(((UCClient.Interfaces.IComponent)UCClientUi.gDevice).GetProperty("AvailabilityText:" + state));
				if (state == Strings.UCase(state))
				{
					state = libBranding.GetBrandingText("Availability-" + state, UCDatabase.GetText("Availability", state));
				}
				dbPacket.set_Value("Name", null, UCClientUi.QT(state, false));
				dbPacket.ToStringName = "Name";
				this.setMeetingState.Items.Add(dbPacket);
				this.setLockedState.Items.Add(dbPacket);
			}
			// The branding list always has Webinar, Traveling, Idle and NotWorktime appended. A
			// name already in the branding list therefore gets a second row, and Traveling is left
			// out for one partner id.
			foreach (string availability in (libBranding.GetBrandingText("AvailabilityStates", "Available,Busy,Away,Break,Unavailable,Holiday") + ",Webinar,Traveling,Idle,NotWorktime").Split(new char[] { ',' }))
			{
				if (!(availability == "Traveling" && libBranding.GetBrandingText("PartnerId", "") == "GIGASET"))
				{
					// Rows.Add returns the new row's index. The icon name is built from the state,
					// the label is resolved through branding and then the database, and the four
					// remaining cells start empty.
					number = this.grdAvailability.Rows.Add(new object[]
					{
						Resources.GetPicture("Availability_" + availability + "W16"),
						UCClientUi.QT(libBranding.GetBrandingText("Availability-" + availability, UCDatabase.GetText("Availability", availability)), false),
						"",
						"",
						"",
						""
					});
					// The row Tag keeps the untranslated state key, because the shown text is
					// translated.
					this.grdAvailability.Rows[number].Tag = availability;
				}
			}
			// Operator mode and client mode read different branding license lists, each with its
			// own default.
			if (Common.IsTrue(Convert.ToString(this.m_Config.get_Value("Operator", null))))
			{
				licenses = libBranding.GetBrandingText("OperatorLicenses", "OPERATOR");
			}
			else
			{
				licenses = libBranding.GetBrandingText("ClientLicenses", "CLIENT,CRM");
			}
			// With no licenses, the mode label and selector are hidden and the list is left
			// unfilled.
			if (Strings.Len(licenses) == 0)
			{
				this.lMode.Visible = false;
				this.cmbMode.Visible = false;
			}
			else
			{
				this.lMode.Visible = true;
				this.cmbMode.Visible = true;
				this.cmbMode.Items.Clear();
				parts = licenses.Split(new char[]
				{
					','
				});
				foreach (string license in parts)
				{
					dbPacket = new UCClient.dbPacket("Item");
					dbPacket.set_Value("Id", null, license);
					dbPacket.ToStringName = "Name";
					// The name is resolved in steps. First comes branding "License-<id>". On
					// PbxPlus, "LicensePlus-<id>" is tried next, falling back to the previous
					// name. A result of "CLIENT" in any case is shown as "Standard". The name is
					// not translated.
					string licenseName = libBranding.GetBrandingText("License-" + license, license);
					if (isPbxPlus)
					{
						licenseName = libBranding.GetBrandingText("LicensePlus-" + license, licenseName);
					}
					if (Strings.UCase(licenseName) == "CLIENT")
					{
						licenseName = "Standard";
					}
					dbPacket.set_Value("Name", null, licenseName);
					this.cmbMode.Items.Add(dbPacket);
				}
			}
			// "*" admits every dictionary file. Any other value is a case-insensitive substring
			// test, so a file name that is part of a longer listed name also passes.
			string languages = libBranding.GetBrandingText("Languages", "*");
			this.cmbLanguage.Items.Clear();
			dbPacket = new UCClient.dbPacket("Language", "Id=,Name=" + UCClientUi.QT("(Auto detect)", false));
			dbPacket.ToStringName = "Name";
			this.cmbLanguage.Items.Add(dbPacket);
			foreach (string file in UCClientUI.My.Computer.FileSystem.GetFiles(UCClientUI.My.Application.Info.DirectoryPath, Microsoft.VisualBasic.FileIO.SearchOption.SearchTopLevelOnly, new string[] { "*.dct" }))
			{
				string language = Common.FileEnd(file);
				// Drops the last four characters, the ".dct" extension, to get the language id.
				language = Strings.Left(language, Strings.Len(language) - 4);
				// One dictionary name is always excluded, and the branding language filter applies
				// to the rest.
				if (Strings.UCase(language) != "SPLICECOM" && (!(languages != "*" & (Strings.InStr(languages, language, CompareMethod.Text) == 0))))
				{
					dbPacket = new UCClient.dbPacket("Language", "Id=" + language + ",Name=" + UCDatabase.GetText("Language", language));
					dbPacket.ToStringName = "Name";
					this.cmbLanguage.Items.Add(dbPacket);
				}
			}
			// A fixed branding language hides the selector and selects the "(Auto detect)" entry
			// at index 0.
			if (Strings.Len(libBranding.GetBrandingText("Language", "")) > 0)
			{
				this.lcmbLanguage.Visible = false;
				this.cmbLanguage.Visible = false;
				this.cmbLanguage.SelectedIndex = 0;
			}
		}
		// Outside the one-time block, so these run on every call. Ids here are integers (minutes),
		// not strings as in the lists above.
		dbPacket = new UCClient.dbPacket();
		dbPacket.set_Value("Name", null, UCClientUi.QT("Disabled", false));
		dbPacket.set_Value("Id", null, 0);
		dbPacket.ToStringName = "Name";
		this.setInactivityTime.Items.Add(dbPacket);
		dbPacket = new UCClient.dbPacket();
		dbPacket.set_Value("Name", null, UCClientUi.QT("<1> minutes", false, "5", ""));
		dbPacket.set_Value("Id", null, 5);
		dbPacket.ToStringName = "Name";
		this.setInactivityTime.Items.Add(dbPacket);
		dbPacket = new UCClient.dbPacket();
		dbPacket.set_Value("Name", null, UCClientUi.QT("<1> minutes", false, "10", ""));
		dbPacket.set_Value("Id", null, 10);
		dbPacket.ToStringName = "Name";
		this.setInactivityTime.Items.Add(dbPacket);
		dbPacket = new UCClient.dbPacket();
		dbPacket.set_Value("Name", null, UCClientUi.QT("<1> minutes", false, "15", ""));
		dbPacket.set_Value("Id", null, 15);
		dbPacket.ToStringName = "Name";
		this.setInactivityTime.Items.Add(dbPacket);
		dbPacket = new UCClient.dbPacket();
		dbPacket.set_Value("Name", null, UCClientUi.QT("<1> minutes", false, "30", ""));
		dbPacket.set_Value("Id", null, 30);
		dbPacket.ToStringName = "Name";
		this.setInactivityTime.Items.Add(dbPacket);
		// The current panel colour is the fallback, so the design-time colour stays without a
		// branding override.
		this.SplitContainer1.Panel1.BackColor = libBranding.GetBrandingColor("ConfigMainBackgroundColor", this.SplitContainer1.Panel1.BackColor);
		// The page panel stays hidden while the sections and pages are built, and is shown again
		// after layout.
		this.PagePanel.Visible = false;
		// Each button appears only if its file exists in the application folder.
		this.btnNotice.Visible = File.Exists(UCClientUI.My.Application.Info.DirectoryPath + "\\Notice.txt");
		this.btnEula.Visible = File.Exists(UCClientUI.My.Application.Info.DirectoryPath + "\\Eula.pdf");
		UCClient.dbPacket network = null;
		this.setNetwork.Items.Clear();
		network = new UCClient.dbPacket();
		network.set_Value("Id", null, "");
		network.set_Value("Name", null, UCClientUi.QT("(Auto detect)", false));
		network.ToStringName = "Name";
		this.setNetwork.Items.Add(network);
		// Only interfaces that are up are listed. The break after the first IPv4 address gives
		// each interface one entry, labelled with that address, and its Id is the interface name.
		foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
		{
			if (networkInterface.OperationalStatus != OperationalStatus.Up)
			{
				continue;
			}
			foreach (UnicastIPAddressInformation address in networkInterface.GetIPProperties().UnicastAddresses)
			{
				if (address.Address.AddressFamily != AddressFamily.InterNetwork)
				{
					continue;
				}
				network = new UCClient.dbPacket();
				network.set_Value("Id", null, networkInterface.Name);
				network.set_Value("Name", null, networkInterface.Name + " [" + address.Address.ToString() + "]");
				network.ToStringName = "Name";
				this.setNetwork.Items.Add(network);
				break;
			}
		}
		Bitmap aboutLogo = (Bitmap)libBranding.GetBrandingImage("AboutLogo");
		if (aboutLogo != null)
		{
			this.AboutLogo_NORTL.Image = aboutLogo;
			// For right-to-left, the logo sits 10 px from the left. Otherwise it is right-aligned
			// with a 10 px margin; for example, a panel width of 400 and a logo width of 120 give
			// Left 270.
			this.AboutLogo_NORTL.Left = Common.ConvertToInt32(Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft) ? 10 : this.Panel5.Width - this.AboutLogo_NORTL.Width - 10);
		}
		this.PagePanel.BringToFront();
		// ";" separates sections. In each, the first comma token is the section title and the rest
		// are page items. "$Integration" marks a section whose items are not added here.
		sections = "General,Telephony,Mobility,Audio,Interface,Dialing options;Events,Activities,Availability,Call events,Recording integration;Integration,$Integration;About,Versions,Log";
		sections = libBranding.GetBrandingText("CRMCONFIG", sections);
		if (Common.IsTrue(Convert.ToString(this.m_Config.get_Value("Operator", null))))
		{
			// Replace with count -1 removes every ",Mobility" occurrence for operators.
			sections = Strings.Replace(sections, ",Mobility", "", 1, -1, CompareMethod.Binary);
		}
		this.setSoftphone.Visible = false;
		// Each missing page is inserted just before ",Call events", and Mobility after
		// ",Telephony,". If those anchors are absent from a branded string, the inserts do
		// nothing.
		if (Convert.ToBoolean(Strings.InStr(Environment.CommandLine, "-beta", CompareMethod.Text)))
		{
			this.m_Beta = true;
			if (Strings.InStr(sections, "Recording integration", CompareMethod.Text) == 0)
			{
				sections = Strings.Replace(sections, ",Call events", ",Call events,Recording integration", 1, -1, CompareMethod.Text);
			}
			if (Strings.InStr(sections, "Activities", CompareMethod.Text) == 0)
			{
				sections = Strings.Replace(sections, ",Call events", ",Activities,Call events", 1, -1, CompareMethod.Text);
			}
			if (Strings.InStr(sections, "Availability", CompareMethod.Text) == 0)
			{
				sections = Strings.Replace(sections, ",Call events", ",Availability,Call events", 1, -1, CompareMethod.Text);
			}
			if (Strings.InStr(sections, "Mobility", CompareMethod.Text) == 0)
			{
				sections = Strings.Replace(sections, ",Telephony,", ",Telephony,Mobility,", 1, -1, CompareMethod.Text);
			}
			this.setSoftphone.Visible = true;
		}
		// The Softphone branding text wins. Its default is "1" when sip32.dll exists, checked
		// relative to the process's current directory. The setSoftphone assignment next to this
		// replaces the visibility set in the beta block above.
		this.mobSoftphone.Visible = Common.IsTrue(libBranding.GetBrandingText("Softphone", Convert.ToString(File.Exists("sip32.dll") ? "1" : "0")));
		this.setSoftphone.Visible = Common.IsTrue(libBranding.GetBrandingText("Softphone", Convert.ToString(File.Exists("sip32.dll") ? "1" : "0")));
		// The -sip switch forces both softphone options visible regardless of branding.
		if (Convert.ToBoolean(Strings.InStr(Environment.CommandLine, "-sip", CompareMethod.Text)))
		{
			this.mobSoftphone.Visible = true;
			this.setSoftphone.Visible = true;
		}
		// True whenever "Mobility" appears anywhere in the final section text.
		this.m_Mobility = (Strings.InStr(sections, "Mobility", CompareMethod.Text) > 0);
		this.LstCodecs.Items.AddRange(new object[]
		{
			"PCMA",
			"PCMU",
			"GSM",
			"G722",
			"Opus"
		});
		this.NavPanel.Controls.Clear();
		// FirstItem is static and is reset before the sections are rebuilt. It is read after the
		// loop to open the starting page.
		ctlItem3.FirstItem = null;
		parts = sections.Split(new char[]
		{
			';'
		});
		foreach (string sectionText in parts)
		{
			string section = sectionText;
			if (Strings.Len(section) != 0)
			{
				// InStr on section + "," finds the first comma even when there is none. For
				// "About,Versions,Log" the position is 6, so items is "Versions,Log" and the title
				// is "About". For a bare "General", items comes out as "".
				items = Strings.Mid(section, Strings.InStr(section + ",", ",", CompareMethod.Binary) + 1);
				section = Strings.Mid(section, 1, Strings.InStr(section + ",", ",", CompareMethod.Binary) - 1);
				ctlSection3 ctlSection = new ctlSection3();
				ctlSection.Dock = DockStyle.Top;
				ctlSection.RightToLeft = UCClientUi.gTranslate.RightToLeft;
				// The General and Events section controls are kept in fields for use elsewhere in
				// the form.
				if ("General" == section)
				{
					this.m_GeneralSection = ctlSection;
				}
				if ("Events" == section)
				{
					this.m_EventsSection = ctlSection;
				}
				// The title is translated and then upper-cased. The icon name uses the
				// untranslated section title.
				ctlSection.Text = UCClientUi.QT(section, false).ToUpper();
				ctlSection.Pic.Image = Resources.GetPicture("Configuration_Sections_" + section);
				// The integration section is kept with translation off. The network section gets
				// its own picture name. Neither gets items from the string.
				if (items == "$Integration")
				{
					this.m_secCrm = ctlSection;
					this.m_secCrm.m_Translate = false;
				}
				else if (items == "$Networks")
				{
					this.m_secNet = ctlSection;
					ctlSection.PictureName = "Network24";
				}
				else
				{
					foreach (string item in items.Split(new char[] { ',' }))
					{
						if (item != "Social Networking")
						{
							// "Social Networking" is skipped. An item named "Telephony1" is passed
							// with "Telephony" as its second argument, and the last flag is true
							// only for "Telephony".
							ctlSection.Add(item, Convert.ToString((item != "Telephony1") ? item : "Telephony"), false, item == "Telephony");
						}
					}
					ctlSection.RedrawSize();
				}
				this.NavPanel.Controls.Add(ctlSection);
				// With Dock.Top, BringToFront makes each new section dock after the earlier ones.
				// Sections therefore stack top to bottom in string order.
				ctlSection.BringToFront();
			}
		}
		// A VERSIONUPGRADE command opens the Versions page directly. Otherwise the first item
		// registered while building the sections is opened.
		if (Strings.UCase(Convert.ToString(this.m_Config.get_Value("Command", null))) == "VERSIONUPGRADE")
		{
			this.ItemClick("VERSIONS", null);
		}
		else
		{
			this.ItemClick(Convert.ToString(ctlItem3.FirstItem.Tag), ctlItem3.FirstItem);
		}
		// The options panel ends at the busylight panel's bottom. The second availability panel
		// starts 20 px below it and stretches to 10 px above the parent's bottom.
		this.pnlAvailOptions.Height = this.pnlBusylight.Bottom - this.pnlAvailOptions.Top;
		this.pnlAvailability2.Top = this.pnlAvailOptions.Bottom + 20;
		this.pnlAvailability2.Height = this.pnlAvailability.Height - this.pnlAvailability2.Top - 10;
		this.PagePanel.Visible = true;
		// The built-in device panel is used for DEVUC or hosted devices. Any other type loads its
		// configuration control from a device assembly.
		if (Strings.UCase(this.m_DevType) == "DEVUC" || Common.IsTrue(libBranding.GetBrandingText("HostedDevice", "")))
		{
			this.pnlDevUC.Visible = true;
			this.pnldevOther.Visible = false;
			this.pnlUserMode.Top = this.pnlLogin.Bottom + 5;
		}
		else
		{
			string deviceAssembly = null;
			UCClient.dbPacket subPacket = this.m_Config.get_SubPacket(this.m_DevMode + "\\Devices\\MainDevice", true);
			// Every device type except DEVNFON counts as first party.
			this.m_FirstParty = (Strings.UCase(this.m_DevType) != "DEVNFON");
			this.pnlDevUC.Visible = false;
			this.pnldevOther.Visible = true;
			if (Convert.ToBoolean(Strings.InStr(Environment.CommandLine, "-devicesource", CompareMethod.Text)))
			{
				// Mid from position 4 drops the first three characters of the type, so "DEVSIP"
				// gives the folder "SIP" in this fixed source-tree path.
				deviceAssembly = "c:\\source\\suite.30\\devices\\" + Strings.Mid(this.m_DevType, 4) + "\\bin\\" + this.m_DevType + ".dll";
			}
			else
			{
				deviceAssembly = UCClientUI.My.Application.Info.DirectoryPath + "\\" + this.m_DevType + ".dll";
			}
			// The type name is "<devtype>.device". A null result skips all device-control setup
			// below but still applies the event-panel layout.
			this.m_Device = (UCClient.Interfaces.IDevice)Common.CreateNetObjectFrom(deviceAssembly, this.m_DevType + ".device");
			if (this.m_Device != null)
			{
				((UCClient.Interfaces.IComponent)this.m_Device).SetProperty("Translation", UCClientUi.gTranslate);
				((UCClient.Interfaces.IComponent)this.m_Device).SetProperty("Branding", libBranding.Branding);
				((UCClient.Interfaces.IComponent)this.m_Device).SetProperty("Branding2", libBranding.Branding2);
			}
			if (this.m_Device != null)
			{
				this.m_DevControl = (Control)((UCClient.Interfaces.IComponent)this.m_Device).GetProperty("ConfigurationControl");
				subPacket.set_Value("Operator", null, this.m_Config.get_Value("Operator", null));
				// ShortName carries the device object itself, not a string.
				subPacket.set_Value("ShortName", null, this.m_Device);
				subPacket.set_Value("Equipment", null, libBranding.GetBrandingText("Equipment", ""));
				if (this.m_DevControl != null)
				{
					Type controlType = this.m_DevControl.GetType();
					// Reflection sets the control's public m_Device field, matched
					// case-insensitively. The control is sized, parented and docked before
					// SetValues fills it. The panel height is read afterwards, so the panel fits
					// the filled control.
					controlType.InvokeMember("m_Device", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.SetField, null, this.m_DevControl, new object[]
					{
						this.m_Device
					});
					this.pnldevOther.Controls.Clear();
					this.m_DevControl.Width = this.pnldevOther.Width;
					this.m_DevControl.Parent = this.pnldevOther;
					this.m_DevControl.Dock = DockStyle.Top;
					this.m_DevControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
					controlType.InvokeMember("SetValues", BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public | BindingFlags.InvokeMethod, null, this.m_DevControl, new object[]
					{
						subPacket
					});
					this.pnldevOther.Height = this.m_DevControl.Height;
					this.pnlUserMode.Top = this.pnldevOther.Bottom + 5;
					this.m_DevControl.Visible = true;
				}
				if (this.m_FirstParty)
				{
					this.pnlOperator.Top = this.pnlUserMode.Top;
					// For first-party devices, the operator panel takes the user-mode panel's
					// position, gets a fixed 103 px height, and the ringing extensions option is
					// disabled.
					this.pnlOperator.Height = 103;
					this.setRingingExts.Enabled = false;
				}
			}
			// The message panel is hidden and the call panel moves into its spot. The lower events
			// panel is restacked and stretched to 10 px above the bottom.
			this.pnlEventsMessage.Visible = false;
			this.pnlEventsCall.Top = this.pnlEventsMessage.Top;
			this.pnlEvents2.Top = this.pnlEventsCall.Bottom;
			this.pnlEvents2.Height = this.pnlEvents.Height - this.pnlEvents2.Top - 10;
			this.setCalendarSubject.Visible = false;
			this.pnlOfficePresence.Visible = false;
			if (this.m_FirstParty)
			{
				if (Strings.InStr(libBranding.GetBrandingText("Equipment", ""), "Broadsoft", CompareMethod.Text) > 0)
				{
					this.pnlCommPilot.Visible = true;
					this.lsetMeetingState.Visible = true;
					this.setMeetingState.Visible = true;
					this.setMeetingDetect.Visible = false;
				}
				// InStr without a compare mode is case-sensitive here. With Activities but no
				// Availability page, the availability options move into the triggers panel.
				// SendToBack docks them first, at the top. Otherwise the second availability panel
				// is hidden.
				if (Strings.InStr(sections, "Activities") > 0 & Strings.InStr(sections, "Availability") == 0)
				{
					this.pnlAvailOptions.Location = this.pnlOfficePresence.Location;
					this.pnlAvailOptions.Parent = this.pnlTriggers2;
					this.pnlAvailOptions.Dock = DockStyle.Top;
					this.pnlAvailOptions.SendToBack();
				}
				else
				{
					this.pnlAvailability2.Visible = false;
				}
			}
			else if (Strings.UCase(this.m_DevType) == "DEVNFON")
			{
				// The calendar panel is docked at the top of the availability options, and the
				// options height is recomputed to end at the busylight panel.
				this.pnlCalendar.Parent = this.pnlAvailOptions;
				this.pnlCalendar.Dock = DockStyle.Top;
				this.pnlCalendar.SendToBack();
				this.pnlAvailOptions.Height = this.pnlBusylight.Bottom - this.pnlAvailOptions.Top;
			}
			this.setPreviewMsg.Visible = false;
		}
		switch (Strings.UCase(libBranding.GetBrandingText("PartnerId", "")))
		{
		// One partner id moves the Lync panel into the interface page below the preview panel, 10
		// px from the left, and pushes the hotkeys panel below it.
		case "4COM":
			this.pnlLync.Parent = this.pnlInterface;
			this.pnlLync.Dock = DockStyle.None;
			this.pnlLync.Top = this.pnlPreview.Bottom;
			this.pnlLync.Left = 10;
			this.pnlInterface2.Top = this.pnlLync.Bottom;
			break;
		case "LG":
		case "NFON":
		case "TOSHIBA":
		case "BRITANNIC":
		case "XARIOS":
		case "BT":
			// For these partner ids, the second availability panel shows only with the -beta
			// switch. This overrides the visibility set earlier.
			this.pnlAvailability2.Visible = (Strings.InStr(Environment.CommandLine, "-beta", CompareMethod.Text) > 0);
			break;
		}
		this.pnlInterface2.Visible = (libBranding.GetBrandingInteger("HideHotkeys", 0) == 0);
		// Only one branch applies. Operators get the hotkeys panel moved up to the phone panel's
		// position; otherwise the toolbar panel takes precedence over the phone panel.
		if (Common.IsTrue(Convert.ToString(this.m_Config.get_Value("Operator", null))))
		{
			this.pnlInterface2.Top = this.pnlInterfacePhone.Top;
		}
		else if (Common.IsTrue(libBranding.GetBrandingInteger("HasToolbar", 0)))
		{
			this.pnlInterfaceToolbar.Visible = true;
		}
		else if (Common.IsTrue(libBranding.GetBrandingInteger("NewPhone", 0)))
		{
			this.pnlInterfacePhone.Visible = true;
		}
		this.pnlInterfacePresence.Visible = Common.IsTrue(libBranding.GetBrandingInteger("HasPresence", 0));
		this.pnlInterfaceAdvanced.Visible = Common.IsTrue(libBranding.GetBrandingInteger("AdvancedInterface", 0));
		// Equipment text without the checked marker hides both telephone options.
		if (Convert.ToString(libBranding.GetBrandingText("EQUIPMENT", "")).IndexOf("BROADSOFT", StringComparison.OrdinalIgnoreCase) == -1)
		{
			this.setFullTel.Visible = false;
			this.setAcdTel.Visible = false;
		}
		// A branded AcdTel value fixes the checkbox state and hides it, so the user cannot change
		// it.
		if (Strings.Len(libBranding.GetBrandingText("AcdTel", "")) > 0)
		{
			this.setAcdTel.Visible = false;
			this.setAcdTel.Checked = Common.IsTrue(libBranding.GetBrandingText("AcdTel", ""));
		}
		// Each feature starts with a default license. For every license in CLIENTLICENSES, its
		// "<license>-CRM" branding list is searched for the feature token, and a later match
		// overrides an earlier one. The tokens need commas on both sides, so the branding list
		// needs leading and trailing commas, such as ",EVENTS,RECORDING,".
		this.m_SocialLicense = "CRM";
		this.m_SoftphoneLicense = "CRM";
		this.m_EventsLicense = "CRM";
		this.m_MobilityLicense = "CRM";
		this.m_CitrixLicense = "CLIENT";
		this.m_RecordingLicense = "CRM";
		string clientLicenses = libBranding.GetBrandingText("CLIENTLICENSES", "CRM");
		parts = clientLicenses.Split(new char[]
		{
			','
		});
		foreach (string license in parts)
		{
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",OSC,", CompareMethod.Text) > 0)
			{
				this.m_SocialLicense = license;
			}
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",SOFTPHONE,", CompareMethod.Text) > 0)
			{
				this.m_SoftphoneLicense = license;
			}
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",RECORDING,", CompareMethod.Text) > 0)
			{
				this.m_RecordingLicense = license;
			}
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",EVENTS,", CompareMethod.Text) > 0)
			{
				this.m_EventsLicense = license;
			}
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",MOBILITY,", CompareMethod.Text) > 0)
			{
				this.m_MobilityLicense = license;
			}
			if (Strings.InStr(libBranding.GetBrandingText(license + "-CRM", ""), ",CITRIX,", CompareMethod.Text) > 0)
			{
				this.m_CitrixLicense = license;
			}
		}
		// A branded SoftphoneLicense replaces whatever the loop found.
		this.m_SoftphoneLicense = libBranding.GetBrandingText("SoftphoneLicense", this.m_SoftphoneLicense);
		// The application type list is emptied and disabled with a "Please wait" text.
		this.setAppType.AllItems = new List<object>(0);
		this.setAppType.Text = UCClientUi.QT("Please wait", false) + "...";
		this.setAppType.Enabled = false;
		// m_Loading stays true only across LoadConfig and the connection label that follows.
		this.m_Loading = true;
		this.LoadConfig();
		// Three equipment codes map to the connection labels OCI, CTI and HTTP; any other code
		// leaves the label unchanged.
		switch (Strings.UCase(libBranding.GetBrandingText("Equipment", "")))
		{
		case "EQUBROADSOFT":
			this.lSubversion.Text = UCClientUi.QT("Connection:", false) + " OCI";
			break;
		case "EQUBROADSOFT2":
			this.lSubversion.Text = UCClientUi.QT("Connection:", false) + " CTI";
			break;
		case "EQUBROADSOFT3":
			this.lSubversion.Text = UCClientUi.QT("Connection:", false) + " HTTP";
			break;
		}
		this.m_Loading = false;
		this.SetLyncExperimental.Visible = Convert.ToBoolean(Strings.InStr(Environment.CommandLine, "-beta", CompareMethod.Text));
		// These settings are applied after LoadConfig, so they override loaded values. m_DevMode
		// is forced to USER here, after LoadConfig has already used the earlier value.
		if (Strings.UCase(this.m_DevType) == "DEVLYNC")
		{
			this.pnlPreview.Visible = false;
			this.pnlLync.Visible = false;
			this.setPreviewCall.Checked = false;
			this.setLync.Checked = false;
			this.pnlUserMode.Visible = false;
			this.m_DevMode = "USER";
			this.pnlEvents2.Top = this.pnlPreview.Top;
			this.pnlEvents2.Height = this.Height - this.pnlPreview.Top - 200;
		}
		this.pnlEvents2.Visible = Common.IsTrue(libBranding.GetBrandingInteger("ShowConfigEvents", 1));
		// The audio page is set up from the softphone checkboxes as LoadConfig left them. The two
		// excluded device types skip this call.
		if (this.m_DevType.ToUpper() != "DEVSIP" && this.m_DevType.ToUpper() != "DEVEQUIPMENT")
		{
			this.ShowAudio(this.setSoftphone.Checked || this.mobSoftphone.Checked);
		}
		// Keeps the form no taller than the screen's working area.
		this.Height = Math.Min(this.Height, UCClientUI.My.Computer.Screen.WorkingArea.Height);
		// A call with null EventArgs gets the full setup but returns before CRM rendering starts.
		if (e == null)
		{
			return;
		}
		if (UCClientUi.gxAddins == null)
		{
			if (this.cmbMode.SelectedItem != null)
			{
				// The selected mode Id is stored before the worker thread starts.
				this.m_Mode = ((UCClient.dbPacket)this.cmbMode.SelectedItem).Id;
			}
			// Start() with no argument passes null to RenderSettingsCrm. The apartment state must
			// be set before Start.
			Thread thread = new Thread(new ParameterizedThreadStart(this.RenderSettingsCrm));
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
			return;
		}
		// BeginInvoke queues RenderSettingsCrm on the UI thread, so it runs after Load returns.
		// The IAsyncResult is kept in crmInfoLoadAsync.
		this.crmInfoLoadAsync = this.BeginInvoke(new Delegate_RenderSettingsCrm(this.RenderSettingsCrm), new object[]
		{
			UCClientUi.gxAddins
		});
	}
}
