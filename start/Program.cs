// The start: a short host program. It plays the part of the maker's host programs, which load
// UCClientUI.dll and build their windows from its public views: it creates the tray, initialises the
// library against the settings, places the views in one main window and routes their actions.
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;

namespace Phone
{
	public static class Program
	{
		public const string ProductName = "UC Client";
		public static MainForm gMain;
		public static dbPacket gConfig;

		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Start();
			Application.Run(gMain);
		}

		/// <summary>
		/// The host's part of the start-up: settings, tray, library, tray menu, main window.
		/// </summary>
		public static MainForm Start()
		{
			gConfig = LoadSettings();
			gMain = new MainForm();
			UCClientUi.gInvokeForm = gMain;
			TrayMenu3 tray = new TrayMenu3();
			gMain.Controls.Add(tray);
			tray.DoAction += gMain.DoAction;
			UCClientUi.Initialize(ProductName, "", gConfig, false);
			UCClientUi.gTrayMenu3.Initialize(ProductName, TrayMenu(), UCClientUi.gDevice);
			UCClientUi.gDevice.DeviceEvent += gMain.Device_DeviceEvent;
			// The web update check (branding VersionUrl); it shows its dialog on the UI thread.
			System.Threading.ThreadPool.QueueUserWorkItem(o => UCClientUi.CheckVersionUpdate());
			return gMain;
		}

		/// <summary>
		/// The machine and user settings files the library itself writes to
		/// (%ProgramData% and %AppData%, folder of the product), each falling back to the
		/// Settings.xml shipped beside the program.
		/// </summary>
		public static string SettingsFile(bool bMachine)
		{
			return Path.Combine(Environment.GetFolderPath(bMachine ? Environment.SpecialFolder.CommonApplicationData : Environment.SpecialFolder.ApplicationData), ProductName.Replace(" ", ""), "Settings.xml");
		}

		private static dbPacket LoadSettings()
		{
			dbPacket xShipped = UCDatabase.StringToPacket(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.xml")));
			dbPacket xConfig = new dbPacket("Settings");
			foreach (string sPart in new[] { "Machine", "User" })
			{
				string sFile = SettingsFile(sPart == "Machine");
				dbPacket xPart = File.Exists(sFile) ? UCDatabase.StringToPacket(File.ReadAllText(sFile)) : xShipped.get_SubPacket(sPart, false);
				xConfig.set_SubPacket(sPart, true, xPart.Count > 0 ? xPart : xShipped.get_SubPacket(sPart, false));
			}
			return xConfig;
		}

		private static void SaveSettings(dbPacket xConfig)
		{
			foreach (string sPart in new[] { "Machine", "User" })
			{
				string sFile = SettingsFile(sPart == "Machine");
				Directory.CreateDirectory(Path.GetDirectoryName(sFile));
				File.WriteAllText(sFile, xConfig.get_SubPacket(sPart, true).OuterXml);
			}
		}

		/// <summary>
		/// The items of the tray pop-up: Text, Action (a TrayMenu3 command) and Picture.
		/// </summary>
		private static dbPacket TrayMenu()
		{
			dbPacket xMenu = new dbPacket("Menu");
			AddItem(xMenu, "Show Phone window", "ShowPhonewindow", "TrayMenu_Phone");
			AddItem(xMenu, "Show Presence", "ShowPresence", "TrayMenu_Presence");
			AddItem(xMenu, "", "", "");
			AddItem(xMenu, "Configuration", "Configure", "TrayMenu_Settings");
			AddItem(xMenu, "Help", "Help", "TrayMenu_Help");
			AddItem(xMenu, "Exit", "Quit", "TrayMenu_Exit");
			return xMenu;
		}

		private static void AddItem(dbPacket xMenu, string sText, string sAction, string sPicture)
		{
			dbPacket xItem = new dbPacket("Item");
			xItem.set_Value("Text", null, sText);
			xItem.set_Value("Action", null, sAction);
			xItem.set_Value("Picture", null, sPicture);
			xItem.set_Value("Url", null, UCClientUI.Help.GetTrayHelpUrl(2002));
			xMenu.Append(xItem);
		}

		/// <summary>
		/// Opens the configuration dialog; the saved settings are written to the settings files and
		/// handed back to the library.
		/// </summary>
		public static void Configure()
		{
			UCClientUi.Configure(ProductName, gConfig.Clone(), result =>
			{
				if (result == null || !result.Success)
					return;
				gConfig = result.Packet;
				SaveSettings(gConfig);
				UCClientUi.Reinitialize(gConfig);
			});
		}
	}

	/// <summary>
	/// The main window: the public views of the library, each initialised the way it asks once the
	/// device is ready.
	/// </summary>
	public class MainForm : Form
	{
		public TabControl Tabs = new TabControl();
		public SessionStatus3 SessionStatus = new SessionStatus3();
		public DialDevice DialDevice = new DialDevice();
		public CallPage CallPage = new CallPage();
		public CallList CallList = new CallList();
		public PresenceList3 PresenceList = new PresenceList3();
		public Contacts3 Contacts = new Contacts3();
		public MessageHistory3 MessageHistory = new MessageHistory3();
		public ctlCalendar Calendar = new ctlCalendar();
		public KeyboardEntry KeyboardEntry;
		public PresenceView2 PresenceView;
		public ctlRecent Recent;
		public CallPanel CallPanel;
		public CallDual CallDual;
		public ConfigurationList ConfigurationList;
		public TextBox ContactsSearch = new TextBox { Dock = DockStyle.Top };
		private Contact m_Contact;
		private bool m_Ready;

		public MainForm()
		{
			Text = Program.ProductName;
			Size = new System.Drawing.Size(900, 650);
			Tabs.Dock = DockStyle.Fill;
			Controls.Add(Tabs);
			Panel pnlPhone = AddTab("Phone", CallPage);
			SessionStatus.Dock = DockStyle.Top;
			DialDevice.Dock = DockStyle.Top;
			pnlPhone.Controls.Add(DialDevice);
			pnlPhone.Controls.Add(SessionStatus);
			AddTab("Calls", CallList);
			AddTab("Presence", PresenceList);
			AddTab("Contacts", Contacts).Controls.Add(ContactsSearch);
			AddTab("Messages", MessageHistory);
			AddTab("Calendar", Calendar);
			// The calendar hands its back colour to its text box, which takes no transparent one
			// (the control's own default): the host gives it an opaque colour.
			Calendar.BackColor = System.Drawing.Color.White;
			PresenceList.DoAction += DoAction;
			MessageHistory.DoAction += DoAction;
			// The presence grid offers chat and, with the OtherHistory policy, a colleague's history.
			PresenceList.ExtendedSupport = true;
			// The contacts view clears its grid when it first loads (its tab is first shown), so
			// its search is made then (or at once if it has loaded); Enter in the box above it
			// searches for the text typed there.
			Contacts.Load += (s, e) => { if (m_Ready) SearchContacts(); };
			ContactsSearch.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) SearchContacts(); };
			// The keys typed in the window go to the call page while its tab is shown (digits start
			// a call, or send tones on its digits page).
			KeyPreview = true;
			KeyPress += (s, e) => { if (Tabs.SelectedTab.Contains(CallPage)) CallPage.KeyPressed(e); };
		}

		/// <summary>
		/// The address books searched for the text of the contacts' search box (a blank text is
		/// left out of the filter, which then lists them all).
		/// </summary>
		private void SearchContacts()
		{
			dbFilter xFilter = new dbFilter();
			xFilter.set_Value("Who", null, ContactsSearch.Text);
			Contacts.Initialize(UCClientUi.gDevice, xFilter);
		}

		/// <summary>
		/// A tab holding the view (docked to fill) in a panel that other views can share.
		/// </summary>
		private Panel AddTab(string sText, Control oView)
		{
			TabPage oPage = new TabPage(UCClientUi.Translate(sText));
			Panel pnl = new Panel { Dock = DockStyle.Fill };
			oView.Dock = DockStyle.Fill;
			pnl.Controls.Add(oView);
			oPage.Controls.Add(pnl);
			Tabs.TabPages.Add(oPage);
			return pnl;
		}

		public void Device_DeviceEvent(dbPacket Packet)
		{
			// An address book asks its host to show a contact card.
			if (Strings.UCase(Convert.ToString(Packet.get_Value("Event", null))) == "SHOWCONTACT")
				DoAction("ShowContact", Packet);
			if (Strings.UCase(Convert.ToString(Packet.get_Value("Event", null))) != "READY")
				return;
			if (InvokeRequired)
				BeginInvoke(new Action(InitializeViews));
			else
				InitializeViews();
		}

		/// <summary>
		/// Once per run, when the device is ready: every view gets the device it asks for.
		/// </summary>
		public void InitializeViews()
		{
			if (m_Ready)
				return;
			m_Ready = true;
			IDeviceTelephony oDevice = (IDeviceTelephony)UCClientUi.gDevice;
			SessionStatus.Initialize(oDevice);
			DialDevice.Initialize(oDevice);
			CallPage.Initialize(oDevice);
			CallList.Initialize(oDevice);
			UserControlCommon.Presence_HistoryEnabled = UCClientUi.gSession.HasPolicy("OtherHistory");
			PresenceList.Initialize(oDevice, "LAST");
			if (Contacts.Created)
				SearchContacts();
			MessageHistory.Initialize(UCClientUi.gDevice);
			Calendar.Initialize((IDeviceCalendar)UCClientUi.gDevice, Program.gConfig);
			if (Common_IsTrue(Program.gConfig.get_Value("Operator", "0")) || Strings.InStr(Environment.CommandLine, "-operator", CompareMethod.Text) > 0)
				AddOperatorViews();
			if (UCClientUi.gSession.HasPolicy("Administrator"))
				AddAdministratorViews();
		}

		private static bool Common_IsTrue(object oValue)
		{
			string s = Strings.UCase(Convert.ToString(oValue));
			return s == "1" || s == "TRUE" || s == "YES" || s == "ON";
		}

		/// <summary>
		/// The operator's views: keyboard entry with its presence tiles, recent calls, call panel
		/// and the dual call view.
		/// </summary>
		public void AddOperatorViews()
		{
			IDeviceTelephony oDevice = (IDeviceTelephony)UCClientUi.gDevice;
			PresenceView = new PresenceView2();
			KeyboardEntry = new KeyboardEntry();
			Recent = new ctlRecent();
			CallPanel = new CallPanel();
			CallDual = new CallDual();
			Panel pnl = AddTab("Operator", PresenceView);
			KeyboardEntry.Dock = DockStyle.Top;
			CallDual.Dock = DockStyle.Bottom;
			CallPanel.Dock = DockStyle.Right;
			Recent.Dock = DockStyle.Left;
			Recent.Width = 240;
			CallPanel.Width = 260;
			pnl.Controls.AddRange(new Control[] { KeyboardEntry, CallDual, CallPanel, Recent });
			PresenceView.ShowUsers = true;
			PresenceView.ShowActions = true;
			CallPanel.ShowActions = true;
			PresenceView.Initialize(UCClientUi.gDevice, "DEVICE", new dbFilter(), "Operator");
			KeyboardEntry.Initialize(oDevice, PresenceView);
			Recent.Initialize(UCClientUi.gDevice);
			// The recent panel follows the current call, and a click on a call shows that one: its
			// route, and the tiles of the caller's recent numbers and of the caller's department.
			CallPanel.ContactChange += (xContact, bConnected) => ShowRecent(CallPanel.ActiveConnection, xContact);
			CallPanel.ConnectionClick += (sId, xConn) => ShowRecent(xConn, ((CallItem)CallPanel.Controls.Find(sId, true)[0]).Contact);
			CallPanel.Initialize(oDevice, new dbFilter());
			CallDual.Initialize(oDevice, true);
			KeyboardEntry.DoAction += DoAction;
			PresenceView.DoAction += DoAction;
			// Once typing pauses, the tiles are narrowed to the text and the first one left is
			// suggested to the keyboard entry (none for an empty text).
			KeyboardEntry.TextChangedDelay += (s, e) =>
			{
				PresenceView.TextFilter(KeyboardEntry.Text);
				PresenceView.ListView.SelectedItems.Clear();
				if (KeyboardEntry.Text.Length > 0 && PresenceView.ListView.Items.Count > 0)
					PresenceView.ListView.Items[0].Selected = true;
				KeyboardEntry.SuggestText(PresenceView.GetSuggestionText(KeyboardEntry.Text), PresenceView.GetSuggestionTel(), PresenceView.GetSuggestionPeer());
			};
			// The keys typed in the window go to the keyboard entry while its tab is shown (its
			// keyboard hook catches only the number pad, and only on Windows).
			KeyPress += (s, e) => { if (Tabs.SelectedTab.Contains(KeyboardEntry)) KeyboardEntry.ProcessKeyPress(s, e); };
		}

		/// <summary>
		/// The call's route and its caller's recent numbers in the recent panel (emptied when no
		/// call is left); the caller's own entry gives the department whose colleagues follow.
		/// </summary>
		private void ShowRecent(dbPacket xConn, dbPacket xContact)
		{
			if (xConn != null)
				Recent.ShowRoute(xConn);
			Recent.Search(xContact, xContact, PresenceView);
		}

		/// <summary>
		/// The administrator's view: the server's lists (users, devices, calls, sessions).
		/// </summary>
		public void AddAdministratorViews()
		{
			ConfigurationList = new ConfigurationList();
			// The list shown is chosen above it.
			ComboBox cboType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
			cboType.Items.AddRange(new object[] { "USER", "DEVICE", "CALL", "SESSION" });
			cboType.SelectedIndexChanged += (s, e) => ConfigurationList.Initialize(Convert.ToString(cboType.SelectedItem), new dbFilter());
			AddTab("Administration", ConfigurationList).Controls.Add(cboType);
			cboType.SelectedIndex = 0;
		}

		/// <summary>
		/// The actions the views and the tray hand to their host.
		/// </summary>
		public void DoAction(string sAction, dbPacket xValues)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new Action<string, dbPacket>(DoAction), sAction, xValues);
				return;
			}
			if (xValues == null)
				xValues = new dbPacket();
			string sName = Strings.UCase(Strings.Left(sAction, Strings.InStr(sAction + "(", "(") - 1));
			switch (sName)
			{
				case "CHAT":
				case "NEWMESSAGE":
				case "MESSAGE":
					ShowChat(Convert.ToString(xValues.get_Value("Id", null)),
						Convert.ToString(xValues.get_Value("Destination", UCClientUi.GetParam(sAction, "Destination"))),
						Convert.ToString(xValues.get_Value("DestinationName", null)));
					break;
				case "SHOWCONTACT":
					// One contact window, shown again for each card.
					if (m_Contact == null || m_Contact.IsDisposed)
					{
						m_Contact = new Contact();
						ShowView(m_Contact, UCClientUi.Translate("Contact"));
						m_Contact.Initialize(UCClientUi.gDevice, "CONTACT");
					}
					m_Contact.ShowContact(xValues);
					m_Contact.FindForm().Activate();
					break;
				case "HOLDPRESSED":
					CallPanel.HoldPressed();
					break;
				case "CONFIGURE":
					Program.Configure();
					break;
				case "DOUBLECLICK":
				case "SHOWPHONEWINDOW":
				case "SHOWPRESENCE":
					Show();
					WindowState = FormWindowState.Normal;
					Tabs.SelectedIndex = sName == "SHOWPRESENCE" ? 2 : 0;
					Activate();
					break;
				case "OTHERHISTORY":
					frmPresenceItem frmItem = new frmPresenceItem();
					frmItem.Class = Strings.UCase(xValues.get_Attribute("Type", "DEVICE"));
					frmItem.Id = Convert.ToString(xValues.get_Value("Id", null));
					frmItem.Show();
					break;
				case "QUIT":
					UCClientUi.Quit();
					Application.Exit();
					break;
			}
		}

		/// <summary>
		/// A chat on a thread, or a new one with a destination, in its own window.
		/// </summary>
		public Chat3 ShowChat(string sThreadId, string sDestination, string sDestinationName)
		{
			Chat3 oChat = new Chat3();
			ShowView(oChat, UCClientUi.Translate("Chat"));
			// A thread opens through its id; the four-argument form starts a new chat (a destination, or a group).
			if (Strings.Len(sThreadId) > 0)
				oChat.Initialize((IDeviceTelephony)UCClientUi.gDevice, sThreadId);
			else
				oChat.Initialize((IDeviceTelephony)UCClientUi.gDevice, sThreadId, sDestination, sDestinationName);
			return oChat;
		}

		private static Form ShowView(Control oView, string sCaption)
		{
			Form frm = new Form { Text = sCaption, Size = new System.Drawing.Size(520, 560) };
			oView.Dock = DockStyle.Fill;
			frm.Controls.Add(oView);
			frm.Show();
			return frm;
		}
	}
}
