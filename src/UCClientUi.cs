using Microsoft.VisualBasic;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Diagnostics;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Media;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using UCClient;
using Microsoft.Win32;

namespace UCClientUI
{
	/// <summary>
	/// Every member is static, so all forms and threads share one copy of this state; thread-pool
	/// work (Initialize_Async, CalendarTimer, DownloadPackages) and the UI thread both read and
	/// write these fields, and only ContactCacheGet and ContactCacheUpdate take a lock, on
	/// gContactCache.
	/// </summary>
	public static class UCClientUi
	{
		
		public delegate void Delegate_Added(string sEntityId, Entity _Entity);
		
		public delegate void Delegate_ItemUpdated(string sEntityId, dbPacket Packet, string sChanges);
		
		public delegate void Delegate_ListUpdated(string sEntityId, dbPacket Packet, string sChanges);

		/// <summary>
		/// Wraps a parameterless method such as a form's Show so CheckVersionUpdate can pass it to
		/// BeginInvoke on the dial form's thread.
		/// </summary>
		public delegate void Delegate_NoArgs();

		/// <summary>
		/// Quit posts itself through this delegate when it is called from a thread other than the
		/// dial form's.
		/// </summary>
		public delegate void Delegate_Quit();

		public delegate void Delegate_Removed(string sEntityId);
		
		/// <summary>
		/// PlaySound picks its player from this value: Ringing uses sndRinging, and any other
		/// value, including Message (2), uses sndOther.
		/// </summary>
		public enum SoundType
		{
			
			Ringing = 1,
			
			Message
		}

		public static bool Touch;

		/// <summary>
		/// Read once when the class is first used: it is true when the process command line
		/// contains -newform anywhere, in any letter case, because CompareMethod.Text makes InStr
		/// case-insensitive.
		/// </summary>
		public static bool NewForm = Strings.InStr(Environment.CommandLine, "-newform", CompareMethod.Text) > 0;

		/// <summary>
		/// Starts false; Initialize recomputes it from the -debug command-line switch.
		/// </summary>
		public static bool DebugMode = false;

		/// <summary>
		/// UpdateLync and UpdateLync2 are reloaded on every Initialize_Async run from
		/// User\Interface\Lync (default on) and User\Interface\LyncExperimental (default off).
		/// </summary>
		public static bool UpdateLync = false;

		public static bool UpdateLync2 = false;
		
		/// <summary>
		/// Holds the last SuppressPreview value of a PAIREDEVENT device event; gDevice_DeviceEvent
		/// shows a companion-mode balloon only when this value flips.
		/// </summary>
		public static bool gSuppressPreview;

		/// <summary>
		/// Both meeting fields are refreshed on each Initialize_Async run from
		/// User\Availability\MeetingDetect (default off) and User\Availability\MeetingState
		/// (default WEBINAR).
		/// </summary>
		public static bool gMeetingDetection = false;

		public static string gMeetingState = "WEBINAR";

		/// <summary>
		/// Each Initialize_Async run passes this value to OfficeIntegration.RegisterForPresence,
		/// and Quit passes false.
		/// </summary>
		public static bool gOfficePresence = false;

		public static bool gPbxAvailability = false;

		/// <summary>
		/// Starts from the -PopDDI command-line switch. Initialize then uses it only as the default
		/// for the User\Interface\PopDdi setting, so a stored setting wins over the switch.
		/// </summary>
		public static bool gPopDdi = Strings.InStr(Environment.CommandLine, "-PopDDI", CompareMethod.Text) > 0;

		/// <summary>
		/// Created by InitializeUI and cleared by Quit. Quit, CheckVersionUpdate and the hotkey
		/// registration in Initialize and Reinitialize all go through it, so InitializeUI has to
		/// run first; ghfrmDial keeps the form's window handle as an int.
		/// </summary>
		public static frmDial gfrmDial = null;

		public static int ghfrmDial = 0;

		/// <summary>
		/// Created on the first Initialize_Async run and kept for every later run.
		/// </summary>
		public static AccountManagement gAccounts = null;
		
		private static Session withEvents_gSession = null;
		
		/// <summary>
		/// Assigning a session moves the AsyncEvent subscription: the old session, if any, is
		/// unhooked before the new one is hooked, so only the current session reaches
		/// gSession_AsyncEvent, and assigning null only unhooks. Initialize and InitializeLocal
		/// each assign a new Session.
		/// </summary>
		public static Session gSession
		{
			get
			{
				return withEvents_gSession;
			}
			set
			{
				if (withEvents_gSession != null)
				{
					withEvents_gSession.AsyncEvent -= new Session.AsyncEventEventHandler(gSession_AsyncEvent);
				}
				withEvents_gSession = value;
				if (withEvents_gSession != null)
				{
					withEvents_gSession.AsyncEvent += new Session.AsyncEventEventHandler(gSession_AsyncEvent);
				}
			}
		}
		public static Translation gTranslate = new Translation();

		/// <summary>
		/// OLE DB connection to ContactCache3.mdb, opened by Initialize. It stays null when that
		/// step fails before the connection is created, and the three ContactCache methods return
		/// early while it is null. The connection object is also the lock for cache reads and
		/// updates.
		/// </summary>
		public static OleDbConnection gContactCache = null;
		
		private static UCClient.Device withEvents_devCommon = null;
		
		/// <summary>
		/// Same subscription pattern as gSession, here for PeerEvent. Initialize fills it with
		/// UCClient.Device.GetInstance(), and SetAvailability and PeerPicture read this device
		/// rather than gDevice.
		/// </summary>
		public static UCClient.Device devCommon
		{
			get
			{
				return withEvents_devCommon;
			}
			set
			{
				if (withEvents_devCommon != null)
				{
					withEvents_devCommon.PeerEvent -= new UCClient.Interfaces.IDevicePeers.PeerEventEventHandler(devCommon_PeerEvent);
				}
				withEvents_devCommon = value;
				if (withEvents_devCommon != null)
				{
					withEvents_devCommon.PeerEvent += new UCClient.Interfaces.IDevicePeers.PeerEventEventHandler(devCommon_PeerEvent);
				}
			}
		}
		/// <summary>
		/// Replaced by the ADDRESSBOOK entities fetched after each successful connection in
		/// Initialize_Async.
		/// </summary>
		public static dbPacket gAddressBooks = new dbPacket();

		public static RingTimerClass RingTimer = new RingTimerClass();

		public static string UCServer = "";

		public static string gUserMode = "";

		public static string gProfile = "";

		/// <summary>
		/// Names the settings branch that holds the device list. Initialize_Async reads
		/// Machine\DeviceMode (default USER) into it, then reads and writes &lt;mode&gt;\Devices
		/// and &lt;mode&gt;\Audio in the settings packet.
		/// </summary>
		public static string gDeviceMode = "USER";
		
		private static UCClient.Interfaces.IDevice withEvents_gDevice = null;
		
		/// <summary>
		/// Same subscription pattern, here for DeviceEvent. Initialize sets it to
		/// gSession.CommonDevice, and that assignment through the property is what routes device
		/// events to gDevice_DeviceEvent.
		/// </summary>
		public static UCClient.Interfaces.IDevice gDevice
		{
			get
			{
				return withEvents_gDevice;
			}
			set
			{
				if (withEvents_gDevice != null)
				{
					withEvents_gDevice.DeviceEvent -= new global::UCClient.Interfaces.IDevice.DeviceEventEventHandler(gDevice_DeviceEvent);
				}
				withEvents_gDevice = value;
				if (withEvents_gDevice != null)
				{
					withEvents_gDevice.DeviceEvent += new global::UCClient.Interfaces.IDevice.DeviceEventEventHandler(gDevice_DeviceEvent);
				}
			}
		}		public static TrayMenu3 gTrayMenu3 = null;

		public static dbPacket gxAddins = null;

		/// <summary>
		/// Passed to the device as its InvokeForm property during Initialize_Async.
		/// </summary>
		public static Form gInvokeForm = null;

		/// <summary>
		/// Loaded by InitRegistry from HKLM\Software\UC\PreviewWidth, or 0 when that value is
		/// absent.
		/// </summary>
		public static int gPreviewWidth = 0;

		internal static string m_ActiveThreads = ",";

		/// <summary>
		/// Details of the current Windows user. GetADUser fills in names, domain, telephone data
		/// and a Settings sub-packet from the directory, and Initialize_Async passes the packet to
		/// the device as ADUser.
		/// </summary>
		public static dbPacket gADUser = new dbPacket("User");

		/// <summary>
		/// Label for the consult action: QT("Consult"), or QT("Announce") when the branding
		/// PartnerId equals one specific value. Initialize and InitializeLocal set it once the
		/// translation is loaded.
		/// </summary>
		public static string trConsult = "Consult";

		/// <summary>
		/// Capabilities packet of gDevice, replaced after each device Load and on every READY
		/// device event. delete_CalcCallActions reads its Answer value, with "1" as the default.
		/// </summary>
		public static dbPacket m_Capabilities = new dbPacket();

		/// <summary>
		/// Cleared at the start of each Initialize_Async run and set when that run reaches a
		/// connected or first-party state.
		/// </summary>
		private static bool m_Ready = false;

		private static string m_ProductName = "";

		/// <summary>
		/// When true, Initialize_Async skips the server connection. The value comes from the
		/// FirstParty setting or the -demo1 switch, and Reinitialize writes it back into the new
		/// settings so the mode carries over.
		/// </summary>
		private static bool m_FirstParty = false;

		/// <summary>
		/// Set when the server rejects the user (NOPERMISSION or INVALIDUSER), so that a later
		/// DISCONNECTED event starts no new connection loop; Configure clears it when it opens the
		/// settings form.
		/// </summary>
		private static bool m_NoRetry = false;

		/// <summary>
		/// Upper-cased resource name sent with AutoConnect. Initialize takes it from its argument
		/// or from the first entry of the ClientLicenses branding text, and Reinitialize replaces
		/// it from &lt;DeviceMode&gt;\Mode.
		/// </summary>
		private static string m_Resource;

		/// <summary>
		/// Ringing sounds use sndRinging and every other sound uses sndOther; each player keeps the
		/// last file it was given.
		/// </summary>
		private static SoundPlayer sndRinging = new SoundPlayer();

		private static SoundPlayer sndOther = new SoundPlayer();

		/// <summary>
		/// Balloon display time in milliseconds. Initialize_Async also uses it as its retry step,
		/// so the waits run 5000, 10000, 15000 and then stay at 15000.
		/// </summary>
		public const int BalloonTimeOut = 5000;

		/// <summary>
		/// The one open configuration form and its handle. Configure uses them to refuse a second
		/// form and bring the open one forward; the form's callback disposes the form and clears
		/// the reference.
		/// </summary>
		public static Form static_Configure_frm = null;

		private static int static_Configure_frmH = 0;

		/// <summary>
		/// Wait in milliseconds before the next connection attempt; it grows after each failure and
		/// is reset to BalloonTimeOut on success.
		/// </summary>
		private static int static_Initialize_Async_iRetry = 5000;

		/// <summary>
		/// Failed attempts since the last success. A value of 1 triggers the lost-connection
		/// balloon, and a success with a value above 1 triggers the restored balloon.
		/// </summary>
		private static int static_Initialize_Async_iAttempts = 0;

		/// <summary>
		/// Set after the first successful connection, so that later failures are reported as a lost
		/// connection rather than as a failed first connect.
		/// </summary>
		private static bool static_Initialize_Async_bHasConnected = false;

		// The settings of the newest attempt to connect; an older attempt's retry loop ends.
		private static object static_Initialize_Async_State = null;

		/// <summary>
		/// Set to true before the first CalendarTimer is queued, so Initialize_Async starts at most
		/// one calendar loop; setting it to false lets the running loop end after its next tick.
		/// </summary>
		private static bool bUseCalendarTimer = false;

		/// <summary>
		/// Upper-cased profile that CalendarTimer saw on its previous tick.
		/// </summary>
		private static string static_CalendarTimer_sLastProfile = "";

		/// <summary>
		/// Composed peer bitmaps keyed by type, state, direction, availability and open marker.
		/// Entries are only ever added, so every caller asking for the same key receives the same
		/// Bitmap instance.
		/// </summary>
		private static Dictionary<string, Bitmap> PeerPics = new Dictionary<string, Bitmap>();

		/// <summary>
		/// Value produced by the last %RANDOM% token; %LASTRANDOM% reuses it so one parameter
		/// string can repeat the same number.
		/// </summary>
		private static int iLastRandom = 0;

		#region Helpers

		/// <summary>
		/// Rewrites old add-in names in a device packet in two passes, both using the values read
		/// at entry: pass 1 fixes Filename and pass 2 fixes ShortName. A ShortName of ADDINCRM.ACT
		/// forces Filename to Addins.Act.Dll. Otherwise, a name that starts with Addin (any case)
		/// and has its first dot at position 8 or later is converted. Filename AddinFoo.dll becomes
		/// Addins.Foo.dll. For ShortName AddinFoo.Device, the text up to and including the dot is
		/// replaced, giving Addins.Device. A converted name has its first dot at position 7, so
		/// running the method again leaves it unchanged.
		/// </summary>
		public static void FixAddinName(dbPacket xDevice)
		{
			string sFilename = Convert.ToString(xDevice.get_Value("Filename", null));
			string sShortName = Convert.ToString(xDevice.get_Value("ShortName", null));
			int num = 1;
			for(;;)
			{
				if (num == 1)
				{
					if (Strings.UCase(sShortName) == "ADDINCRM.ACT")
					{
						xDevice.set_Value("Filename", null, "Addins.Act.Dll");
					}
					else if (Strings.InStr(sFilename, ".", CompareMethod.Binary) > 7 && Strings.UCase(Strings.Left(sFilename, 5)) == "ADDIN")
					{
						xDevice.set_Value("Filename", null, "Addins." + Strings.Mid(sFilename, 6));
					}
				}
				else if (Strings.InStr(sShortName, ".", CompareMethod.Binary) > 7 && Strings.UCase(Strings.Left(sShortName, 5)) == "ADDIN")
				{
					xDevice.set_Value("ShortName", null, Strings.Replace(sShortName, Strings.Left(sShortName, Strings.InStr(sShortName, ".", CompareMethod.Binary)), "Addins.", 1, -1, CompareMethod.Binary));
				}
				if (num == 2)
				{
					break;
				}
				num++;
			}
		}

		/// <summary>
		/// Closes the dial form on its own thread. A call from any other thread posts a copy of
		/// itself with BeginInvoke and returns at once; with no dial form the call does nothing. On
		/// the form's thread it stops office presence, unregisters hotkey ids 121 to 124 on the
		/// form handle, closes the form and clears gfrmDial, so a second call does nothing.
		/// </summary>
		public static void Quit()
		{
			if (gfrmDial == null)
			{
				return;
			}
			if (gfrmDial.InvokeRequired)
			{
				gfrmDial.BeginInvoke(new Delegate_Quit(UCClientUi.Quit), null);
			}
			else
			{
				OfficeIntegration.RegisterForPresence(false);
				Win32.UnregisterHotKey(gfrmDial.Handle, 121);
				Win32.UnregisterHotKey(gfrmDial.Handle, 122);
				Win32.UnregisterHotKey(gfrmDial.Handle, 123);
				Win32.UnregisterHotKey(gfrmDial.Handle, 124);
				gfrmDial.Close();
				gfrmDial = null;
			}
		}


		/// <summary>
		/// Hands the contact to modLync.LyncDial_Async on a thread-pool thread and returns at once.
		/// An exception while queueing is swallowed, and the outcome of the dial is not reported
		/// back.
		/// </summary>
		public static void LyncDial(string sContact)
		{
			try
			{
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(modLync.LyncDial_Async), sContact);
			}
			catch(Exception ex)
			{
			}
		}

		internal static string QT(string sText, bool bAccelerator = false, string sP1 = "", string sP2 = "")
		{
			return Translate(sText, bAccelerator, sP1, sP2);
		}

		/// <summary>
		/// Looks the text up through the shared gTranslate; sP1 and sP2 fill numbered markers, as
		/// in QT("Could not change &lt;1&gt; setting.", false, "Internet").
		/// </summary>
		public static string Translate(string sText, bool bAccelerator = false, string sP1 = "", string sP2 = "")
		{
			return gTranslate.Translate(sText, bAccelerator, sP1, sP2);
		}

		/// <summary>
		/// Uses whichever Translation Initialize or InitializeLocal created last; before either
		/// runs, it uses the one from the field initializer.
		/// </summary>
		public static void Translate(System.ComponentModel.Component comp)
		{
			gTranslate.TranslateComponent(comp);
		}

		/// <summary>
		/// Call-state icons only. A leading DEVUC. prefix is dropped, and only CALL or CONNECTION
		/// entities map their state (letter case ignored) to an icon; anything else gives the blank
		/// image. Unlike EntityPicture, BUSY and DISCONNECTED get their own icons here. Every
		/// result is a clone that the caller owns.
		/// </summary>
		public static Image EntityPicture3(string sEntity, string sState, int iSize = 0)
		{
			if (Strings.UCase(Strings.Left(sEntity, 6)) == "DEVUC.")
			{
				sEntity = Strings.Mid(sEntity, 7);
			}
			string text = Strings.UCase(sEntity);
			if (text == "CALL" || text == "CONNECTION")
			{
				text = Strings.UCase(sState);
				switch (text)
				{
					case "BUSY":
						return (Image)UCClientUI.Resources.resCallState_Busy.Clone();
					case "DISCONNECTED":
						return (Image)UCClientUI.Resources.resCallState_Disconnected.Clone();
					case "UNKNOWN":
						return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
					case "COMPLETED":
						return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
					case "CONFERENCED":
						return (Image)UCClientUI.Resources.resCallState_Conferenced.Clone();
					case "CONNECTED":
						return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
					case "DIALING":
						return (Image)UCClientUI.Resources.resCallState_Dialing.Clone();
					case "DIALTONE":
						return (Image)UCClientUI.Resources.resCallState_Dialtone.Clone();
					case "HELD":
						return (Image)UCClientUI.Resources.resCallState_Held.Clone();
					case "HELDXFER":
						return (Image)UCClientUI.Resources.resCallState_Held.Clone();
					case "NETWORK":
						return (Image)UCClientUI.Resources.resCallState_Network.Clone();
					case "PARKED":
						return (Image)UCClientUI.Resources.resCallState_Held.Clone();
					case "RINGBACK":
						return (Image)UCClientUI.Resources.resCallState_Ringback.Clone();
					case "RINGING":
						return (Image)UCClientUI.Resources.resCallState_Ringing.Clone();
					default:
						return (Image)UCClientUI.Resources.resBlank.Clone();
				}
			}
			return (Image)UCClientUI.Resources.resBlank.Clone();
		}


		/// <summary>
		/// Maps an entity type and its state to an icon. The type, with any DEVUC. prefix removed
		/// and upper-cased, picks a family: call, message, direction, forward, agent, DND, contact,
		/// user or profile. Any other type falls through to the presence circles, where iSize 32
		/// picks the large set. Example: ("devUC.User", "online") becomes USER and ONLINE and
		/// returns the green user image. Most results are clones that the caller owns.
		/// </summary>
		public static Image EntityPicture(string sEntity, string sState, int iSize = 0)
		{
			if (Strings.UCase(Strings.Left(sEntity, 6)) == "DEVUC.")
			{
				sEntity = Strings.Mid(sEntity, 7);
			}
			string text = Strings.UCase(sEntity);
			switch (text)
			{
			case "CALL":
			case "CONNECTION":
				text = Strings.UCase(sState);
				switch (text)
				{
				case "BUSY":
					return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
				case "DISCONNECTED":
					return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
				case "UNKNOWN":
					return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
				case "CONFERENCED":
					return (Image)UCClientUI.Resources.resCallState_Conferenced.Clone();
				case "CONNECTED":
					return (Image)UCClientUI.Resources.resCallState_Connected.Clone();
				case "DIALING":
					return (Image)UCClientUI.Resources.resCallState_Dialing.Clone();
				case "DIALTONE":
					return (Image)UCClientUI.Resources.resCallState_Dialtone.Clone();
				case "HELD":
					return (Image)UCClientUI.Resources.resCallState_Held.Clone();
				case "HELDXFER":
					return (Image)UCClientUI.Resources.resCallState_Held.Clone();
				case "NETWORK":
					return (Image)UCClientUI.Resources.resCallState_Network.Clone();
				case "PARKED":
					return (Image)UCClientUI.Resources.resCallState_Held.Clone();
				case "RINGBACK":
					return (Image)UCClientUI.Resources.resCallState_Ringback.Clone();
				case "RINGING":
					return (Image)UCClientUI.Resources.resCallState_Ringing.Clone();
				default:
					return (Image)UCClientUI.Resources.resBlank.Clone();
				}
			case "MESSAGE":
			case "MESSAGESTATE":
				if (Common.IsTrue(sState))
				{
					return (Image)UCClientUI.Resources.resMailOn.Clone();
				}
				return (Image)UCClientUI.Resources.resBlank.Clone();
			case "DIRECTION":
			case "DIRECTIONSTATE":
				text = Strings.UCase(Strings.Left(sState, 1));
				switch (text)
				{
				case "I":
					return (Image)UCClientUI.Resources.resDirectionIn.Clone();
				case "O":
					return (Image)UCClientUI.Resources.resDirectionOut.Clone();
				case "N":
					return (Image)UCClientUI.Resources.resDirectionInt.Clone();
				default:
					return (Image)UCClientUI.Resources.resBlank.Clone();
				}
			case "FORWARD":
			case "FORWARDSTATE":
				// OFF in any case, or an empty state, means no forwarding; every other value,
				// whatever the target, shows the forward-all icon.
				if (Strings.UCase(sState) == "OFF" | Strings.Len(sState) == 0)
				{
					return (Image)UCClientUI.Resources.resForwardNone16.Clone();
				}
				return (Image)UCClientUI.Resources.resForwardAll16.Clone();

			case "AGENT":
			case "AGENTSTATE":
				text = Strings.UCase(sState);
				switch (text)
				{
				case "AVAILABLE":
					return (Image)UCClientUI.Resources.resAvailable32.Clone();
				case "BREAK":
					return (Image)UCClientUI.Resources.resBreak32.Clone();
				case "BUSY":
					return (Image)UCClientUI.Resources.resBusyCall32.Clone();
				case "LOGGEDOUT":
					return (Image)UCClientUI.Resources.resLoggedOut32.Clone();
				case "UNKNOWN":
					return (Image)UCClientUI.Resources.resLoggedOut32.Clone();
				case "WRAPUP":
					return (Image)UCClientUI.Resources.resWrapup32.Clone();
				default:
					return (Image)UCClientUI.Resources.resLoggedOut32.Clone();
				}
			case "DND":
			case "DNDSTATE":
				if (Common.IsTrue(sState))
				{
					return (Image)UCClientUI.Resources.resDnd16.Clone();
				}
				return (Image)UCClientUI.Resources.resBlank.Clone();

			// Contact codes CA, CU, CI and CE pick a device, user or contact icon, and any other
			// code gives the add-contact icon.
			case "CONTACT":
				text = Strings.UCase(sState);
				switch (text)
				{
				case "CA":
					return (Image)UCClientUI.Resources.resDeviceDA16.Clone();
				case "CU":
					return (Image)UCClientUI.Resources.resUser16.Clone();
				case "CI":
					return (Image)UCClientUI.Resources.resDeviceDE16.Clone();
				case "CE":
					return (Image)UCClientUI.Resources.resContact16.Clone();
				case "NOMONITOR":
					return UCClientUI.Resources.resCircleBullet;
				default:
					return (Image)UCClientUI.Resources.resContactAdd16.Clone();
				}
			case "USER":
			case "USERSTATE":
				text = Strings.UCase(sState);
				switch (text)
				{
				case "OFFLINE":
					return (Image)UCClientUI.Resources.resUserGrey.Clone();
				case "ONLINE":
				case "ONHOOK":
					return (Image)UCClientUI.Resources.resUserGreen.Clone();
				case "OFFHOOK":
					return (Image)UCClientUI.Resources.resUserRed.Clone();
				case "RINGING":
					return (Image)UCClientUI.Resources.resUserRed.Clone();
				case "HELD":
					return (Image)UCClientUI.Resources.resUserYellow.Clone();
				case "MISSING":
					return (Image)UCClientUI.Resources.resUserTrans.Clone();
				case "FORWARD":
					return (Image)UCClientUI.Resources.resUserBlueWhite.Clone();
				case "DND":
					return (Image)UCClientUI.Resources.resUserRedWhite.Clone();
				default:
					return (Image)UCClientUI.Resources.resUserGrey.Clone();
				}
			case "COMPUTER":
			case "EQUIPMENT":
			case "PACKAGE":
				return (Image)UCClientUI.Resources.resBlank.Clone();
			case "POLICY":
			case "USERPROFILE":
				return (Image)UCClientUI.Resources.resBlank.Clone();
			// Profile names match the keywords SetAvailability stores; AVAILABLE and unknown
			// profiles show a blank image.
			case "PROFILE":
			case "PROFILESTATE":
				text = Strings.UCase(sState);
				switch (text)
				{
				case "AVAILABLE":
					return (Image)UCClientUI.Resources.resBlank.Clone();
				case "BUSY":
					return (Image)UCClientUI.Resources.resBusy16?.Clone();
				case "AWAY":
					return (Image)UCClientUI.Resources.resAway16?.Clone();
				case "BREAK":
					return (Image)UCClientUI.Resources.resBreak16?.Clone();
				case "HOLIDAY":
					return (Image)UCClientUI.Resources.resHoliday16?.Clone();
				case "IDLE":
					return (Image)UCClientUI.Resources.resIdle16?.Clone();
				case "NOTWORKTIME":
					return (Image)UCClientUI.Resources.resNotWorktime16?.Clone();
				case "TRAVELING":
					return (Image)UCClientUI.Resources.resTraveling16?.Clone();
				case "UNAVAILABLE":
					return (Image)UCClientUI.Resources.resUnavailable16?.Clone();
				case "WEBINAR":
					return (Image)UCClientUI.Resources.resWebinar16?.Clone();
				default:
					return (Image)UCClientUI.Resources.resBlank.Clone();
				}
			// Any other entity is drawn as a peer line, with its hook state choosing a coloured
			// circle. An empty state gives a transparent circle at size 32 and a blank image
			// otherwise, while an unknown non-empty state gives grey.
			default:
				if (iSize == 32)
				{
					text = Strings.UCase(sState);
					switch (text)
					{
					case "OFFHOOK":
						return (Image)UCClientUI.Resources.resCircleRed32.Clone();
					case "ONHOOK":
						return (Image)UCClientUI.Resources.resCircleGreen32.Clone();
					case "RINGING":
						return (Image)UCClientUI.Resources.resCircleRed32.Clone();
					case "HELD":
						return (Image)UCClientUI.Resources.resCircleYellow32.Clone();
					case "MISSING":
						return (Image)UCClientUI.Resources.resCircleTrans32.Clone();
					case "FORWARD":
						return (Image)UCClientUI.Resources.resCircleBlueWhite32.Clone();
					case "DND":
						return (Image)UCClientUI.Resources.resCircleRedWhite32.Clone();
					default:
						if (Strings.Len(sState) == 0)
						{
							return (Image)UCClientUI.Resources.resCircleTrans32.Clone();
						}
						return (Image)UCClientUI.Resources.resCircleGrey32.Clone();
					}
				}
				text = Strings.UCase(sState);
				switch (text)
				{
				case "OFFHOOK":
					return (Image)UCClientUI.Resources.resCircleRed.Clone();
				case "ONHOOK":
					return (Image)UCClientUI.Resources.resCircleGreen.Clone();
				case "RINGING":
					return (Image)UCClientUI.Resources.resCircleRed.Clone();
				case "HELD":
					return (Image)UCClientUI.Resources.resCircleYellow.Clone();
				case "MISSING":
					return (Image)UCClientUI.Resources.resCircleTrans.Clone();
				case "NOMONITOR":
					return (Image)UCClientUI.Resources.resCircleBullet.Clone();
				case "NOCALLS":
					return (Image)UCClientUI.Resources.resCircleBullet.Clone();
				case "FORWARD":
					return (Image)UCClientUI.Resources.resCircleBlueWhite.Clone();
				case "DND":
					return (Image)UCClientUI.Resources.resCircleRedWhite.Clone();
				default:
					if (Strings.Len(sState) == 0)
					{
						return (Image)UCClientUI.Resources.resBlank.Clone();
					}
					return (Image)UCClientUI.Resources.resCircleGrey.Clone();
				}
			}
		}
		/// <summary>
		/// Looks up a project resource by its exact name; ResourceManager.GetObject returns null
		/// when no resource has that name.
		/// </summary>
		public static object GetResource(string sName)
		{
			return Properties.Resources.ResourceManager.GetObject(sName);
		}


		/// <summary>
		/// Picks a display name from a contact packet. An existing DisplayName value is returned as
		/// is, even when it is empty. Otherwise ContactName (falling back to Contact) and
		/// CompanyName (falling back to Company) are combined: contact X at company Y gives "X, Y",
		/// a contact alone gives X, and with no contact the company text is returned, which may be
		/// empty.
		/// </summary>
		public static string GetDisplayName(dbPacket Contact)
		{
			if (Contact.HasValue("DisplayName"))
			{
				return Convert.ToString(Contact.get_Value("DisplayName", null));
			}
			string text = null;
			string text2 = null;
			text = Convert.ToString(Contact.get_Value("ContactName", Contact.get_Value("Contact", null)));
			text2 = Convert.ToString(Contact.get_Value("CompanyName", Contact.get_Value("Company", null)));
			if (Strings.Len(text) > 0 & Strings.Len(text2) > 0)
			{
				return text + ", " + text2;
			}
			if (Strings.Len(text) > 0)
			{
				return text;
			}
			return text2;
		}

		internal static bool delete_HtmlExist( string sFilename) {
			return true;
		}

		/// <summary>
		/// Looks the resource up under the upper-cased file name and returns its text, or an empty
		/// string when there is no such resource.
		/// </summary>
		internal static string delete_GetHtmlFile( string sFilename) {
			object obj = null;
			obj = Properties.Resources.ResourceManager.GetObject(Strings.UCase(sFilename));
			if (obj == null)
			{
				return "";
			}
			return obj.ToString();
		}

		/// <summary>
		/// Builds an action string of the form Contact(id,ClassType=...,ForeignId=...), whose
		/// name=value pairs GetParam can read back.
		/// </summary>
		private static string delete_ContactAction( dbPacket xContact) {
			return "Contact(" + xContact.get_Value("id", null).ToString() + ",ClassType=" + xContact.get_Value("ClassType", null).ToString() + ",ForeignId=" + xContact.get_Value("ForeignId", null).ToString() + ")";
		}

		/// <summary>
		/// Touching edges count as overlap: Rectangle.Right is Left plus Width and the tests use
		/// &gt;= and &lt;=, so (0,0,10,10) and (10,0,5,5), which share only the line x=10, are
		/// reported as overlapping.
		/// </summary>
		internal static bool CheckOverlap(Rectangle r1, Rectangle r2)
		{
			if (r1.Right >= r2.Left & r1.Left <= r2.Right & r1.Bottom >= r2.Top & r1.Top <= r2.Bottom)
			{
				return true;
			}
			return false;
		}

		internal static bool delete_CheckOverlap(Form f1, Form f2)
		{
			return CheckOverlap(new Rectangle(f1.Left, f1.Top, f1.Width, f1.Height), new Rectangle(f2.Left, f2.Top, f2.Width, f2.Height));
		}

		private static void devCommon_PeerEvent( dbPacket Packet) {
		}

		/// <summary>
		/// Returns the comma-separated action names offered for a call state, matched without
		/// regard to case; unknown states offer only Hangup. For RINGING, Answer is dropped when
		/// the device capabilities set Answer to false, and a missing Answer value counts as
		/// allowed.
		/// </summary>
		private static string delete_CalcCallActions( string sState) {
			string result;
			switch (Strings.UCase(sState))
			{
				case "DIALBACK":
					result = "Answer,Hangup";
					break;
				case "COMPLETED":
					result = "Edit call";
					break;
				case "CONFERENCED":
				case "CONNECTED":
					result = "Hold,Hangup,Consult,Transfer,Conference,Send digits";
					break;
				case "DIALTONE":
					result = "Make call,Hangup";
					break;
				case "DISCONNECTED":
					result = "Hangup";
					break;
				case "HELD":
					result = "Unhold,Make call";
					break;
				case "RINGING":
					if (Common.IsFalse(Convert.ToString(m_Capabilities.get_Value("Answer", "1"))))
					{
						result = "Deflect";
					}
					else
					{
						result = "Answer,Deflect";
					}
					break;
				case "HELDXFER":
					result = "Cancel,Hangup";
					break;
				default:
					result = "Hangup";
					break;
			}
			return result;
		}

		/// <summary>
		/// Plays a WAV file without waiting for it to finish. Load reads the file synchronously, so
		/// load errors are caught here, while Play returns at once. An empty name or a missing file
		/// fails with a translated message in sError. On the play path, the result is true only if
		/// sError was already empty when passed in, because the method never clears it.
		/// </summary>
		public static bool PlaySound(SoundType sType, string sFilename, ref string sError)
		{
			bool result;
			try
			{
				SoundPlayer soundPlayer = null;
				if (Strings.Len(sFilename) == 0)
				{
					sError = QT("No file was selected.");
					result = false;
				}
				else
				{
					if (sType == SoundType.Ringing)
					{
						soundPlayer = sndRinging;
					}
					else
					{
						soundPlayer = sndOther;
					}
					if (!File.Exists(sFilename))
					{
						sError = QT("File does not exist.");
						result = false;
					}
					else
					{
						soundPlayer.SoundLocation = sFilename;
						soundPlayer.Load();
						soundPlayer.Play();
						result = Strings.Len(sError) == 0;
					}
				}
			}
			catch (Exception ex)
			{
				sError = ex.Message;
				result = false;
			}
			return result;
		}

		#endregion


		#region Public functions
		/// <summary>
		/// Returning null tells the runtime this handler has no assembly to offer, so the load
		/// fails unless another resolver supplies it.
		/// </summary>
		public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
		   return null;
		}

		public static Session Session
		{
			get
			{
				return gSession;
			}
		}

		public static ResourceManager Resources
		{
			get
			{
				return Properties.Resources.ResourceManager;
			}
		}

		/// <summary>
		/// Forwards to the current session, so Initialize or InitializeLocal must have created
		/// gSession first.
		/// </summary>
		public static dbResult Connect(string sServer)
		{
			return gSession.Connect(sServer);
		}

		/// <summary>
		/// Logs in on an already connected session, with up to three tries. When a user name is
		/// given, the first try goes straight to gSession.Login. Each try through the login form
		/// returns at once on success or on ABORTED. Example: a wrong password gives one direct try
		/// and then two form tries, and three failures return INVALIDUSER. Without a connected
		/// session the result is NOSESSION, before any form appears.
		/// </summary>
		public static dbResult Login(string sApplication, string sUser, string sPassword)
		{
			dbResult result = null;
			frmLogin frmLogin = new frmLogin();
			if (gSession == null)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			if (!gSession.Connected)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			for( int i=1; i <= 3; i++)
			{
				if (Strings.Len(sUser) == 0)
				{
					result = frmLogin.AttemptLogin(sApplication);
					if (result.Success)
					{
						return result;
					}
					if (result.ErrorCode == "ABORTED")
					{
						return result;
					}
				}
				else
				{
					result = gSession.Login(sApplication, sUser, sPassword);
					if (result.Success)
					{
						return result;
					}
					// Clearing the name and password sends the next pass of the loop to the
					// login-form branch.
					sUser = "";
					sPassword = "";
				}
			}
			return new dbResult("FAILURE", "INVALIDUSER", null, "");
		}

		/// <summary>
		/// Connects to sServer, then logs in through AutoConnect with the ADMINISTRATOR resource,
		/// with up to three tries. The first try uses the given credentials unless the user name is
		/// empty; later tries always show the login form. The form's fields are pre-filled on the
		/// first try and keep the last typed values afterwards. Cancelling returns FAILURE with
		/// NOERROR. Failures 1 and 2 show a message box. The third failure returns its result
		/// without a message, and so does a failed Connect.
		/// </summary>
		public static dbResult AutoLogin(string sServer, string sApplication, string sUser, string sPassword, string sResource)
		{
			dbResult result = null;
			frmLogin frmLogin = new frmLogin();
			result = Connect(sServer);
			if (result.Success)
			{
				for (int i = 1; i <= 3; i++)
				{

					// | evaluates both sides: the form is shown on every try after the first, and
					// on the first try when no user name was passed.
					if (Strings.Len(sUser) == 0 | i > 1)
					{
						// The login form follows the right-to-left layout of the loaded
						// translation.
						if (gTranslate != null)
						{
							frmLogin.RightToLeft = gTranslate.RightToLeft;
						}
						if (gTranslate != null)
						{
							frmLogin.RightToLeftLayout = (gTranslate.RightToLeft == RightToLeft.Yes);
						}
						frmLogin.ShowDialog();
						if (frmLogin.DialogResult == DialogResult.Cancel)
						{
							return new dbResult("FAILURE", "NOERROR", null, "");
						}
						sUser = frmLogin.txtUser.Text;
						sPassword = frmLogin.txtPassword.Text;
					}
					else
					{
						frmLogin.txtUser.Text = sUser;
						frmLogin.txtPassword.Text = sPassword;
					}
					result = gSession.AutoConnect(sServer, sApplication, sUser, sPassword, "ADMINISTRATOR");
					if (result.Success)
					{
						return result;
					}
					if (i < 3)
					{
						Interaction.MsgBox(QT("Could not connect to server") + ": " + sServer + "\r\n\r\n" + result.ErrorText, MsgBoxStyle.Critical, Common.gAppDisplayName);
					}
				}
			}
			return result;
		}

		public static dbResult delete_SelectGroup(string sCaption)
		{
			dbResult dbResult = null;
			if (gSession == null)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			if (!gSession.Connected)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			return dbResult;
		}

		/// <summary>
		/// Overload with no field list, a single selection and no live updates.
		/// </summary>
		public static dbResult SelectEntity(string sEntity, string sCaption, dbFilter Filter)
		{
			return SelectEntity(sEntity, sCaption, Filter, null, false, false);
		}

		/// <summary>
		/// Opens the entity picker for one entity type. It returns NOSESSION when there is no
		/// connected session, and otherwise whatever frmSelectEntity.AttemptSelect reports.
		/// </summary>
		public static dbResult SelectEntity(string sEntity, string sCaption, dbFilter Filter, dbFields Fields, bool bAllowMultiple, bool bKeepUpdated)
		{
			frmSelectEntity frmSelectEntity = new frmSelectEntity();
			if (gSession == null)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			if (!gSession.Connected)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			return frmSelectEntity.AttemptSelect(sEntity, sCaption, Filter, Fields, bAllowMultiple, bKeepUpdated);
		}

		/// <summary>
		/// Opens the configuration form for xConfig unless one is already open. In that case it
		/// returns null and delivers the outcome later through callbackMethod, and it also clears
		/// m_NoRetry. If a form is already open, it brings that form to the front and returns
		/// FAILURE with DUPLICATE.
		/// </summary>
		public static dbResult Configure(string sCaption, dbPacket xConfig, Action<dbResult> callbackMethod)
		{
			dbResult result = null;
			// The wrapper disposes and clears the form before calling the caller's callback, so a
			// callback that calls Configure again finds no open form and can open a new one.
			var newCallbackMethod = new Action<dbResult>(s =>
			{
				static_Configure_frm.Dispose();
				static_Configure_frm = null;
				callbackMethod(s);
			});

			// The IsDisposed check also covers a form that was closed some other way without
			// running the wrapper.
			if (static_Configure_frm == null || static_Configure_frm.IsDisposed)
			{
				static_Configure_frm = new frmConfig3();
				static_Configure_frmH = Common.ConvertToInt32(static_Configure_frm.Handle);
				((frmConfig3)static_Configure_frm).AttemptConfigure(sCaption, xConfig, newCallbackMethod);
				m_NoRetry = false;
			}
			else
			{
				Win32.SetForegroundWindow(static_Configure_frmH);
				result = new dbResult("FAILURE", "DUPLICATE");
			}

			return result;
		}

		public static dbResult delete_ConfigureDialing( string sCaption,  dbPacket xConfig)
		{
			frmDialDetect frmDialDetect = new frmDialDetect();
			return frmDialDetect.AttemptConfigure(sCaption, xConfig);
		}

		public static dbResult delete_SelectPeers(string sPeerType)
		{
			return SelectPeers(sPeerType, null, false);
		}

		/// <summary>
		/// Opens the peer picker for one peer type, or returns NOSESSION when there is no connected
		/// session.
		/// </summary>
		public static dbResult SelectPeers(string sPeerType, dbFilter Filter, bool bAllowMultiple)
		{
			frmSelectPeers3 frmSelectPeers = new frmSelectPeers3();
			if (gSession == null)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			if (!gSession.Connected)
			{
				return new dbResult("FAILURE", "NOSESSION", null, "");
			}
			return frmSelectPeers.AttemptSelect("", sPeerType, Filter, bAllowMultiple, false);
		}


		/// <summary>
		/// Opens a call window for the given id, owned by frmParent, without waiting for it; the
		/// result is always null.
		/// </summary>
		public static dbResult ShowCall(string CallId, Form frmParent)
		{
			frmCall frmCall = new frmCall {Id= CallId};
			frmCall.Show(frmParent);
			return null;
		}

		/// <summary>
		/// Light start-up: a session with no device, directory lookup, contact cache or connection.
		/// It adds TLS 1.2 to the allowed protocols (|= keeps the others) and creates a new
		/// session. It loads branding before creating the translation, because the language can
		/// come from branding. The config language is read from Language here, not from
		/// User\Language as in Initialize.
		/// </summary>
		public static void InitializeLocal(string sProductName, dbPacket xConfig)
		{
			System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
			gSession = new Session();
			m_ProductName = sProductName;
			// gAppName is the product name with its spaces removed, for example "My Phone" becomes
			// "MyPhone"; folder paths such as the package folder use it.
			Common.gAppName = Strings.Replace(sProductName, " ", "", 1, -1, CompareMethod.Binary);
			Common.gAppDisplayName = sProductName;
			libBranding.LoadBranding();
			gTranslate = new Translation(sProductName, libBranding.GetBrandingText("Language", Convert.ToString(xConfig.get_Value("Language", ""))));
			trConsult = QT("Consult");
			if (libBranding.GetBrandingText("PartnerId", "") == "VALVAREN")
			{
				trConsult = QT("Announce");
			}
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			UCClientUI.Resources.gImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
		}

		/// <summary>
		/// Creates the dial form on the calling thread. Reading Handle forces the window to be
		/// created, so BeginInvoke, hotkey registration and ghfrmDial work at once;
		/// frmDial.MoveWindow is then given a 1 by 1 rectangle at (1,1). Call this on the UI thread
		/// before anything posts to gfrmDial.
		/// </summary>
		public static void InitializeUI()
		{
			frmDial frmDial = new frmDial();
			ghfrmDial = frmDial.Handle.ToInt32();
			frmDial.MoveWindow(new IntPtr(-1), new Rectangle(1, 1, 1, 1), false);
			gfrmDial = frmDial;
		}

		/// <summary>
		/// Full start-up in a fixed order. It sets up the session and common device, then branding
		/// and branded resources, then the directory user, whose settings are merged into xConfig.
		/// Then come a per-user ClientId, the product names and settings file, the resource name,
		/// the translation and the contact cache. Legacy configurations stop after registry setup
		/// and two device properties. Otherwise it prepares the dial form, dialing, hotkeys and
		/// recording, then runs Initialize_Async inline when bWait is true, or on the thread pool
		/// otherwise.
		/// </summary>
		public static void Initialize(string sProductName, string sResource, dbPacket xConfig, bool bWait)
		{
			System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
			gSession = new Session();
			devCommon = UCClient.Device.GetInstance();
			libBranding.LoadBranding();
			UCClientUI.Resources.LoadBrandingRes();
			GetADUser();
			AddAdSettings(xConfig);
			Guid value;
			// A missing or unparsable HKCU\software\UC\ClientId gets a new GUID; a valid one is
			// kept, so the id stays the same across runs.
			if (!Guid.TryParse((string)Registry.GetValue("HKEY_CURRENT_USER\\software\\UC", "ClientId", ""), out value))
			{
				Registry.SetValue("HKEY_CURRENT_USER\\software\\UC", "ClientId", Guid.NewGuid().ToString());
			}
			m_ProductName = sProductName;
			Common.gAppName = Strings.Replace(sProductName, " ", "", 1, -1, CompareMethod.Binary);
			Common.gAppDisplayName = m_ProductName;
			Common.LoadSettingsFile(libBranding.GetBrandingText("SettingsName", sProductName));
			m_Resource = Strings.UCase(sResource);
			DebugMode = ( (Strings.InStr(Environment.CommandLine, "-debug", CompareMethod.Text) > 0) );
			// An empty resource falls back to the first comma-separated entry of the
			// ClientLicenses branding text (default CLIENT). Example: "CLIENT,AGENT" gives
			// InStr("CLIENT,AGENT,", ",") = 7, and Left 6 gives CLIENT.
			if (Strings.Len(m_Resource) == 0)
			{
				m_Resource = libBranding.GetBrandingText("ClientLicenses", "CLIENT");
				m_Resource = Strings.Left(m_Resource, Strings.InStr(m_Resource + ",", ",", CompareMethod.Binary) - 1);
			}
			if (xConfig == null)
			{
				xConfig = new dbPacket();
			}
			gTranslate = new Translation(sProductName, libBranding.GetBrandingText("Language", Convert.ToString(xConfig.get_Value("User\\Language", ""))));
			trConsult = QT("Consult");
			if (libBranding.GetBrandingText("PartnerId", "") == "VALVAREN")
			{
				trConsult = QT("Announce");
			}
			AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			UCClientUI.Resources.gImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			// Every failure in the contact cache setup is swallowed, so start-up continues with or
			// without an open cache.
			try
			{
				string text = Common.FilePath(Common.gUserFile);

				string text2 = text + "\\ContactCache3.mdb";

				// An existing cache file is reused and rows added more than 60 days ago are
				// purged; otherwise the database embedded as the ContactCache resource is written
				// out and then opened.
				if (File.Exists(text2))
				{
					// The OLE DB provider follows process bitness: ACE 12.0 for a 64-bit process
					// and Jet 4.0 for a 32-bit one, because the Jet provider is available only to
					// 32-bit processes.
					if (System.Environment.Is64BitProcess == true)
					{
						gContactCache = new OleDbConnection("Provider=Microsoft.Ace.OLEDB.12.0;Data source=" + text2);
					}
					else
					{
						gContactCache = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + text2);
					}
					if (gContactCache != null)
					{
						gContactCache.Open();
					}
					ContactCacheClear(DateAndTime.DateAdd(DateInterval.Day, -60.0, DateAndTime.Now));
				}
				else
				{
					byte[] contactCache = Properties.Resources.ContactCache;
					try
					{
						FileSystem.MkDir(text + "\\" + Common.gAppName);
					}
					catch (Exception ex)
					{
						Console.WriteLine(ex.ToString());
					}
					FileStream fileStream = new FileStream(text2, FileMode.Create);
					fileStream.Write(contactCache, 0, contactCache.Length);
					fileStream.Close();
					if (System.Environment.Is64BitProcess == true)
					{
						gContactCache = new OleDbConnection("Provider=Microsoft.Ace.OLEDB.12.0;Data source=" + text2);
					}
					else
					{
						gContactCache = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + text2);
					}
					if (gContactCache != null)
					{
						gContactCache.Open();
					}
				}
			}
			catch (Exception ex2)
			{
			}
			// Assigning through the property hooks DeviceEvent. This has to happen before
			// Initialize_Async initializes and loads the device, or its first events would go
			// unhandled.
			gDevice = gSession.CommonDevice;
			// Legacy mode only prepares the registry entries and gives the device its translation
			// and branding; it starts no dial form, dialing or connection.
			if (Common.IsTrue(xConfig.get_Value("Legacy", null)))
			{
				InitRegistry();
				gDevice.SetProperty("Translation", gTranslate);
				gDevice.SetProperty("Branding", libBranding.Branding);
			}
			else
			{
				InitializeUI();
				gPopDdi = Common.IsTrue(xConfig.get_Value("User\\Interface\\PopDdi", gPopDdi));
				devCommon.gShortDdi = Common.IsTrue(xConfig.get_Value("User\\Interface\\ShortDdi", "0"));
				LoadDialing(xConfig.get_SubPacket("User\\Dialing", false));
				gfrmDial.RegisterHotkeys(xConfig.get_SubPacket("User\\Hotkey", false));
				LoadRecording(xConfig.get_SubPacket("User\\Recording", false));
				// Must be assigned before Initialize_Async runs, because that method returns at
				// once when its state is not this object.
				static_Initialize_Async_State = xConfig;
				// With bWait, the first attempt blocks the caller, including its wait of up to six
				// seconds for the main window and any connect; later retries still run on the
				// thread pool.
				if (bWait)
				{
					Initialize_Async(xConfig);
				}
				else
				{
					System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Initialize_Async), xConfig);
				}
			}
		}

		/// <summary>
		/// Applies a new settings packet. A full reconnect (disconnect the session, unload the
		/// device) happens when the packet's Reinitialize value is true. Outside first-party mode,
		/// it also happens when &lt;DeviceMode&gt;\Mode differs from the current resource;
		/// DeviceMode defaults to MACHINE here. Example: resource CLIENT with MACHINE\Mode AGENT
		/// forces a reconnect using resource AGENT. Dialing, hotkeys and recording are always
		/// reloaded, and a new Initialize_Async attempt is always queued, replacing any attempt
		/// already running.
		/// </summary>
		public static void Reinitialize(dbPacket xConfig)
		{
			string deviceMode = Convert.ToString(xConfig.get_Value("Machine\\DeviceMode", "MACHINE"));
			bool flag = Common.IsTrue(xConfig.get_Value("Reinitialize", null));
			if (m_FirstParty)
			{
				// First-party mode is written into the packet because Initialize_Async reads it
				// back from FirstParty.
				xConfig.set_Value("FirstParty", null, "1");
			}
			else if (m_Resource != xConfig.get_Value(deviceMode + "\\Mode", m_Resource).ToString())
			{
				flag = true;
			}
			if (flag)
			{
				m_Resource = Convert.ToString(xConfig.get_Value(deviceMode + "\\Mode", m_Resource));
				gSession.Disconnect();
				gDevice.Unload();
			}
			LoadDialing(xConfig.get_SubPacket("User\\Dialing", false));
			gfrmDial.RegisterHotkeys(xConfig.get_SubPacket("User\\Hotkey", false));
			LoadRecording(xConfig.get_SubPacket("User\\Recording", false));
			static_Initialize_Async_State = xConfig;
			System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Initialize_Async), xConfig);
		}

		/// <summary>
		/// One connection attempt, run with the settings packet as its state. It publishes the
		/// packet as the combined, machine and user settings, then applies the interface and
		/// availability flags. When not in first-party mode and not yet connected, it connects to
		/// the server. It then fills device slots from the server's user record and initializes,
		/// configures and loads gDevice. Success ends the loop. Any other outcome sleeps and queues
		/// the same state again, unless the server rejects the user or a newer state has replaced
		/// this one.
		/// </summary>
		private static void Initialize_Async(object state)
		{
			string sUsername = "";
			string sPassword = "";

			// Give the main form time to start showing itself
			for (int num = 0; num <= 5; ++num)
			{
				// The main window is checked once per second, six times at most; after that the
				// attempt goes on whether or not a main window exists.
				if (IntPtr.Zero != System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle)
					break;

				System.Threading.Thread.Sleep(1000);
			}

			// Stale check: a later Initialize, Reinitialize or DISCONNECTED event has stored a
			// different packet, so this attempt and its retry chain end here. The check runs only
			// once, after the wait, so an attempt already past it runs to its end.
			if (!ReferenceEquals(state, static_Initialize_Async_State))
				return;

			// Starts as success so that first-party mode or an already connected session goes
			// straight to device setup.
			dbResult result = new dbResult("SUCCESS");
			dbPacket packet = (dbPacket) state;

			m_Ready = false;
			Common.xCombinedSettings = packet;
			Common.xMachineSettings = Common.xCombinedSettings.get_SubPacket("Machine", true);
			Common.xUserSettings = Common.xCombinedSettings.get_SubPacket("User", true);

			if (gAccounts == null)
			{
				gAccounts = new AccountManagement();
			}

			// The preview flags are applied only when a tray menu exists and the Operator setting
			// is false.
			if (gTrayMenu3 != null && Common.IsFalse(Convert.ToString(packet.get_Value("Operator", "0"))))
			{
				gTrayMenu3.PreviewCalls = Common.IsTrue(packet.get_Value("User\\Interface\\Preview", null));
				gTrayMenu3.PreviewMessages = Common.IsTrue(packet.get_Value("User\\Interface\\PreviewMessage", null));
			}

			UpdateLync = Common.IsTrue(packet.get_Value("User\\Interface\\Lync", "1"));
			UpdateLync2 = Common.IsTrue(packet.get_Value("User\\Interface\\LyncExperimental", "0"));
			gMeetingDetection = Common.IsTrue(packet.get_Value("User\\Availability\\MeetingDetect", "0"));
			gMeetingState = Convert.ToString(packet.get_Value("User\\Availability\\MeetingState", "WEBINAR"));

			gOfficePresence = Common.IsTrue(packet.get_Value("User\\Availability\\OfficePresence", "0"));
			gPbxAvailability = Common.IsTrue(packet.get_Value("User\\Availability\\PbxAvailability", "0"));

			// Called on every attempt, so a change to the OfficePresence setting takes effect on
			// the next attempt.
			OfficeIntegration.RegisterForPresence(gOfficePresence);

			// A changed Machine\Server while connected unloads the device and disconnects, so the
			// connection block below connects to the new server.
			if (UCServer != packet.get_Value("Machine\\Server", "127.0.0.1").ToString() && gSession != null && gSession.Connected)
			{
				if (gDevice != null)
				{
					gDevice.Unload();
				}
				gSession.Disconnect();
			}

			gDeviceMode = Convert.ToString(packet.get_Value("Machine\\DeviceMode", "USER"));

			m_FirstParty = Common.IsTrue(packet.get_Value("FirstParty", null));
			// The -demo1 switch forces first-party mode. Otherwise, one specific Device branding
			// value forces server mode with a fixed resource name and copies the main device's
			// Server value into Machine\Server.
			if (Strings.InStr(Environment.CommandLine, "-demo1", CompareMethod.Text) > 0)
			{
				m_FirstParty = true;
			}
			else if (Strings.UCase(libBranding.GetBrandingText("Device", "devUC")) == "DEVNFON")
			{
				m_FirstParty = false;
				m_Resource = "DALMETRO";
				packet.set_Value("Machine\\Server", null, packet.get_Value(gDeviceMode + "\\Devices\\MainDevice\\Server", null));
			}

			if (!m_FirstParty && !gSession.Connected)
			{
				UCServer = Convert.ToString((string)Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\UC", "Server", ""));
				UCServer = Convert.ToString(packet.get_Value("Machine\\Server", UCServer));
				if (Common.IsTrue(packet.get_Value("Demo", null)))
				{
					UCServer = "127.0.0.1";
					packet.set_Value("Machine\\Server", null, QT("Demonstration"));
				}

				// User mode comes from the Machine\UserMode setting (default NT), which the
				// UserMode branding text can override. PBX logs in as "$" plus the main device, or
				// as "$customer\device" under the same special Device branding. SIMPLE uses the
				// stored user name and the password returned by Common.DecodeText. Other modes,
				// such as NT, leave both empty.
				gUserMode = Convert.ToString(packet.get_Value("Machine\\UserMode", "NT"));
				gUserMode = libBranding.GetBrandingText("UserMode", gUserMode);
				if (gUserMode == "PBX")
				{
					if (Strings.UCase(libBranding.GetBrandingText("Device", "devUC")) == "DEVNFON")
					{
						sUsername = "$" + packet.get_Value(gDeviceMode + "\\Devices\\MainDevice\\Customer", null).ToString() + "\\" + packet.get_Value(gDeviceMode + "\\Devices\\MainDevice\\Device", null).ToString();
					}
					else
					{
						sUsername = "$" + packet.get_Value(gDeviceMode + "\\Devices\\MainDevice\\Device", null).ToString();
					}
				}
				if (Strings.UCase(gUserMode) == "SIMPLE")
				{
					sUsername = Convert.ToString(packet.get_Value("User\\Username", null));
					sPassword = Common.DecodeText(Convert.ToString(packet.get_Value("User\\Password", null)));
				}

				// NONE connects with # as both name and password, the -login switch routes the
				// connect through the login form, and every other case calls AutoConnect directly.
				if (Strings.UCase(gUserMode) == "NONE")
				{
					result = gSession.AutoConnect(UCServer, m_ProductName, "#", "#", m_Resource);
				}
				else if (Strings.InStr(Environment.CommandLine, "-login", CompareMethod.Text) > 0)
				{
					frmLogin frmLogin = new frmLogin();
					result = frmLogin.AttemptConnect(UCServer, m_ProductName, sUsername, sPassword, m_Resource);
				}
				else
				{
					result = gSession.AutoConnect(UCServer, m_ProductName, sUsername, sPassword, m_Resource);
				}

				// A rejected user ends the loop without a retry: the balloon is shown, m_NoRetry
				// blocks reconnects from DISCONNECTED events, and nothing is queued. Both error
				// codes are tested because | does not short-circuit.
				if (result.ErrorCode == "NOPERMISSION" | result.ErrorCode == "INVALIDUSER")
				{
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Could not connect to the server") + ((Strings.Len(UCServer) > 0) ? (": " + UCServer) : "") + "\r\n" + QT(result.ErrorText), ToolTipIcon.Warning);
					m_NoRetry = true;
					return;
				}

				// iAttempts counts the failures since the last success, so the warning appears
				// when the second attempt in a row fails, and only once per outage. Example:
				// failures at counts 0 and 1 show the warning at count 1, and a success at count 2
				// shows the restored balloon below. A single failure followed by a success shows
				// neither balloon.
				if (!result.Success & static_Initialize_Async_iAttempts == 1)
				{
					if (static_Initialize_Async_bHasConnected)
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Connection to the server has been lost.") + " " + QT("The software will run in the background and continue to try to connect."), ToolTipIcon.Warning);
					}
					else
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Could not connect to the server") + ((Strings.Len(UCServer) > 0) ? (": " + UCServer) : "") + ". " + QT("The software will run in the background and continue to try to connect."), ToolTipIcon.Warning);
					}
					gTrayMenu3.Tag = "";
				}

				if (result.Success & static_Initialize_Async_iAttempts > 1)
				{
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Connection to the server has been restored."), ToolTipIcon.Info);
					gTrayMenu3.Tag = "";
				}

			}

			// Connected or first party: the address books are loaded, the device list is adjusted,
			// and the list is handed to the device.
			if (result.Success == true)
			{
				result = gSession.dbGet("ADDRESSBOOK", new dbFilter("All"));
				gAddressBooks = result.Entities.Packet;

				if (Strings.InStr(Environment.CommandLine, "-demo1", CompareMethod.Text) > 0)
				{
					packet.set_Value("Machine\\Devices\\MainDevice\\ShortName", null, "DEVEQUIPMENT.DEVICE");
				}

				// With the demo switches, an equipment-type main device becomes the demo
				// equipment, and its User value, when present, is used as the device.
				if (Strings.InStr(Environment.CommandLine, "-demo", CompareMethod.Text) > 0 && Strings.UCase(packet.get_Value("Machine\\Devices\\MainDevice\\ShortName", null).ToString()) == "DEVEQUIPMENT.DEVICE")
				{
					packet.set_Value("Machine\\Devices\\MainDevice\\Equipment", null, "equDemo");
					packet.set_Value("Machine\\Devices\\MainDevice\\Device", null, packet.get_Value("Machine\\Devices\\MainDevice\\User", packet.get_Value("Machine\\Devices\\MainDevice\\Device", null)));
				}

				// Devices stored on the server's user record override the local settings.
				// DeskDevice becomes the main device. SoftDevice becomes a devSIP second device;
				// failing that, SecondDevice becomes a second device (devUC unless a ShortName is
				// already set). MobileDevice becomes a devUC third device. A slot created here
				// gets a new id and Disabled 1, while an existing slot keeps its id and enabled
				// state.
				if (gSession != null && gSession.User != null)
				{
					if (Strings.Len(gSession.User.get_Value("DeskDevice", null)) > 0)
					{
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\MainDevice\\Device", null, gSession.User.get_Value("DeskDevice", null));
					}
					if (Strings.Len(gSession.User.get_Value("SoftDevice", null)) > 0)
					{
						if (!packet.HasSubPacket("\\" + gDeviceMode + "\\Devices\\Second"))
						{
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Id", null, Common.GetGuid(false));
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Disabled", null, "1");
						}
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\ShortName", null, "devSIP.Device");
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Device", null, gSession.User.get_Value("SoftDevice", null));
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Password", null, gSession.User.get_Value("SoftPassword", packet.get_Value("\\" + gDeviceMode + "\\Devices\\Second\\Password", null)));
					}
					else if (Strings.Len(gSession.User.get_Value("SecondDevice", null)) > 0)
					{
						if (!packet.HasSubPacket("\\" + gDeviceMode + "\\Devices\\Second"))
						{
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Id", null, Common.GetGuid(false));
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Disabled", null, "1");
						}
						if (Convert.ToString(packet.get_Value("\\" + gDeviceMode + "\\Devices\\Second\\ShortName", null)).Length == 0)
						{
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\ShortName", null, "devUC.Device");
						}
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\Second\\Device", null, gSession.User.get_Value("SecondDevice", null));
					}
					if (Strings.Len(gSession.User.get_Value("MobileDevice", null)) > 0)
					{
						if (!packet.HasSubPacket("\\" + gDeviceMode + "\\Devices\\Third"))
						{
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Third\\Id", null, Common.GetGuid(false));
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Third\\ShortName", null, "devUC.Device");
							packet.set_Value("\\" + gDeviceMode + "\\Devices\\Third\\Disabled", null, "1");
						}
						packet.set_Value("\\" + gDeviceMode + "\\Devices\\Third\\Device", null, gSession.User.get_Value("MobileDevice", null));
					}
				}

				Common.SaveSetting(gDeviceMode, "");

				// Every device entry has its old add-in names rewritten before the device list is
				// initialized.
				foreach (object o in packet.get_SubPacket(("\\" + gDeviceMode + "\\Devices"), false).SubPackets)
				{
					FixAddinName((dbPacket) o);
				}
				// The device is initialized with the device list first, then given its properties,
				// then loaded, so every property is in place when Load runs.
				gDevice.Initialize( packet.get_SubPacket("\\" + gDeviceMode + "\\Devices", false));

				gDevice.SetProperty("InvokeForm", gInvokeForm);
				gDevice.SetProperty("Translation", gTranslate);

				gDevice.SetProperty("Branding", libBranding.Branding);
				gDevice.SetProperty("Branding2", libBranding.Branding2);
				gDevice.SetProperty("Session", gSession);
				gDevice.SetProperty("ADUser", gADUser);
				// MinSearchLength is 0 when the DEVICEAB branding number is set; otherwise it is
				// the User\MinSearchLength setting, default 5.
				if (Common.IsTrue(Convert.ToString(libBranding.GetBrandingInteger("DEVICEAB", 0))))
				{
					gDevice.SetProperty("MinSearchLength", 0);
				}
				else
				{
					gDevice.SetProperty("MinSearchLength", Common.GetSetting("\\User\\MinSearchLength", 5));
				}
				gDevice.SetProperty("Audio", packet.get_SubPacket("" + gDeviceMode + "\\Audio", false));

				// A load error other than NOERROR is reported in a balloon but does not stop the
				// attempt; capabilities and the telephony flags are still applied.
				result = gDevice.Load();
				if (Strings.Len(result.ErrorCode) > 0 && result.ErrorCode != "NOERROR")
				{
					if (gTrayMenu3 != null)
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT(result.ErrorText), ToolTipIcon.Warning);
					}
					else
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT(result.ErrorText), ToolTipIcon.Warning);
					}

				}

				m_Capabilities = (dbPacket)gDevice.GetProperty("Capabilities");

				// FullTel and AcdTel come from branding text, falling back to the User\Interface
				// settings (default off); the -FullTel and -AcdTel switches force them on.
				string sFullTel = libBranding.GetBrandingText("FullTel", Convert.ToString(Common.GetSetting("User\\Interface\\FullTel", "0")));
				string sAcdTel = libBranding.GetBrandingText("AcdTel", Convert.ToString(Common.GetSetting("User\\Interface\\AcdTel", "0")));

				if (Strings.InStr(Environment.CommandLine, "-FullTel", CompareMethod.Text) > 0)
				{
					sFullTel = "1";
				}
				if (Strings.InStr(Environment.CommandLine, "-AcdTel", CompareMethod.Text) > 0)
				{
					sAcdTel = "1";
				}
				gDevice.SetProperty("FullTel", Common.IsTrue(sFullTel));
				gDevice.SetProperty("AcdTel", Common.IsTrue(sAcdTel));

				// Success means first-party mode or a connected session; any other state falls
				// through to the retry below.
				if (m_FirstParty | gSession.Connected)
				{
					m_Ready = true;
					static_Initialize_Async_iAttempts = 0;
					// The calendar loop runs only when there is at least one IDeviceCalendar
					// account and CalendarAvailability is on (the default); & evaluates both
					// tests. When the condition fails the flag is cleared, which stops a running
					// loop after its next tick.
					if( Common.ConvertToInt32(new AccountManagement("IDeviceCalendar").Count) > 0 
						& Common.IsTrue(Common.GetSetting("User\\Availability\\CalendarAvailability", "1")))
					{
						if (!bUseCalendarTimer)
						{
							bUseCalendarTimer = true;
							System.Threading.ThreadPool.QueueUserWorkItem(CalendarTimer);
						}
					}
					else
					{
						bUseCalendarTimer = false;
					}
					// Reset so that the next outage starts again with a 5000 ms wait.
					static_Initialize_Async_iRetry = BalloonTimeOut;
					static_Initialize_Async_bHasConnected = true;
					return;
				}
			}

			// Retry: the thread sleeps for the current wait, the wait grows by 5000 up to a cap of
			// 15000 (5000, 10000, 15000, 15000 and so on), and the same state is queued again, so
			// the stale check still passes unless a newer packet has been stored.
			System.Threading.Thread.Sleep(static_Initialize_Async_iRetry);
			static_Initialize_Async_iRetry = Math.Min(checked(static_Initialize_Async_iRetry + BalloonTimeOut), 15000);
			static_Initialize_Async_iAttempts++;
			System.Threading.ThreadPool.QueueUserWorkItem(Initialize_Async, state);
		}

		/// <summary>
		/// Calendar-driven availability loop. Each run waits 60 seconds, then asks gDevice, which
		/// must implement IDeviceCalendar, for appointments from midnight today until one hour from
		/// now, and applies the Profile it reports. A run queues the next one only when the result
		/// is not null and bUseCalendarTimer is still set.
		/// </summary>
		private static void CalendarTimer(object state)
		{
			System.Threading.Thread.Sleep(60000);
			dbResult dbResult = ((UCClient.Interfaces.IDeviceCalendar)gDevice).GetAppointments(DateTime.Today, DateAndTime.DateAdd(DateInterval.Hour, 1.0, DateAndTime.Now), 5);
			if (dbResult != null)
			{
				if (dbResult.Success)
				{
					string text;
					
					// A profile is applied only when it differs both from gProfile and from the
					// previous tick's profile, so a profile reported on several ticks in a row is
					// applied only on the first.
					if (Strings.UCase(dbResult.Packet.get_Value("Profile", gProfile).ToString()) != gProfile & static_CalendarTimer_sLastProfile != Strings.UCase(dbResult.Packet.get_Value("Profile", gProfile).ToString()))
					{
						// AWAY or OUT OF OFFICE, BUSY or MEETING, and AVAILABLE get translated
						// labels for the balloon; any other profile shows Unknown.
						switch (Strings.UCase(dbResult.Packet.get_Value("Profile", null).ToString()))
						{
							case "AWAY":
							case "OUT OF OFFICE":
								text = QT("Out of office");
								break;
							case "BUSY":
							case "MEETING":
								text = QT("Meeting");
								break;
							case "AVAILABLE":
								text = QT("Available");
								break;
							default:
								text = QT("Unknown");
								break;
						}
						gProfile = Convert.ToString(dbResult.Packet.get_Value("Profile", null));
						DateTime dateTime = Convert.ToDateTime(dbResult.Packet.get_Value("Until", Convert.ToDateTime("0:0:0")));
						// Without both an absence text and an Until value, the balloon shows only
						// the new profile label; with both, it also gives the end time through
						// Common.NiceDateTime. A missing Until defaults to 0:0:0.
						if (Strings.Len(dbResult.Packet.get_Value("AbsenceText", null)) == 0 | Strings.Len(dbResult.Packet.get_Value("Until", null)) == 0)
						{
							gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Profile changed automatically:") + " " + text + "\r\n" + dbResult.Packet.get_Value("AbsenceText", null).ToString(), ToolTipIcon.Info);
						}
						else
						{
							gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Profile changed automatically until <1>", false, Common.NiceDateTime(dateTime, false), "") + "\r\n" + text + ": " + dbResult.Packet.get_Value("AbsenceText", null).ToString(), ToolTipIcon.Info);
						}
						// The absence text goes to the device only when
						// User\Availability\CalendarSubject is on; otherwise an empty message is
						// sent.
						text = Convert.ToString(dbResult.Packet.get_Value("AbsenceText", null));
						if (Common.IsFalse(Convert.ToString(Common.GetSetting("User\\Availability\\CalendarSubject", "0"))))
						{
							text = "";
						}
						// With the MeetingDnd branding number set, calendar changes drive DND
						// instead of availability: ON for BUSY and OFF for every other profile.
						if (Common.IsTrue(libBranding.GetBrandingInteger("MeetingDnd", 0)))
						{
							((UCClient.Interfaces.IDeviceTelephony)gDevice).Feature("DND", ("BUSY" == Strings.UCase( gProfile)) ? "ON" : "OFF");
						}
						else
						{
							SetAvailability(gProfile, text, dateTime);
						}
					}
					static_CalendarTimer_sLastProfile = Strings.UCase(dbResult.Packet.get_Value("Profile", gProfile).ToString());
				}
				if (bUseCalendarTimer)
				{
					System.Threading.ThreadPool.QueueUserWorkItem(CalendarTimer);
				}
			}
		}

		/// <summary>
		/// Rewrites the registry entries through InitRegistry and applies the InternetOn value
		/// through modDialing.SetFirefox, which shows an administrator hint when it returns false.
		/// It then passes the dialing packet to modDialing and starts dialing.
		/// </summary>
		public static void LoadDialing( dbPacket xConfig)
		{
			InitRegistry();
			if (!modDialing.SetFirefox(Common.IsTrue(xConfig.get_Value("InternetOn", null))))
			{
				gTrayMenu3.ShowHint("NoInternet", QT("Could not change <1> setting.", false, "Internet") + " " + QT("You must be an 'Administrator' to do this."));
			}
			modDialing.SetDialOptions(xConfig);
			modDialing.StartDialing();
		}

		public static void LoadRecording( dbPacket xConfig)
		{
			modDialing.SetRecOptions(xConfig);
		}

		/// <summary>
		/// Reads PreviewWidth, then, unless the NoRegistry setting is on, registers PhoneHelper.exe
		/// for the current user. It writes an App Paths entry, a GnvHelper class key holding a GUID
		/// that is created only once, and URL protocols whose open command runs PhoneHelper.exe
		/// with the clicked link. Each step has its own try block, so a failing key is logged
		/// through Common.DealError and the next step still runs.
		/// </summary>
		public static void InitRegistry()
		{
			RegistryKey registryKey = null;
			RegistryKey registryKey2 = null;
			try
			{
				gPreviewWidth = Common.ConvertToInt32(UCClientUI.My.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\UC", "PreviewWidth", 0));
			}
			catch(Exception ex)
			{
				Common.DealError("InitRegistry Reading PreviewWidth - Exception " + ex.Message);
			}
			try
			{
				// NoRegistry on, or an error while reading it, stops here before anything is
				// written.
				if (Common.IsTrue(Common.GetSetting("NoRegistry", "0")))
				{
					return;
				}
			}
			catch(Exception ex2)
			{
				Common.DealError("InitRegistry Reading NoRegistry - Exception " + ex2.Message);
				return;
			}
			try
			{
				registryKey = UCClientUI.My.Computer.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\PhoneHelper.exe");
				if (registryKey != null)
				{
					registryKey.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe");
					registryKey.Close();
				}
			}
			catch(Exception ex3)
			{
				Common.DealError("InitRegistry Writing to PhoneHelper - Exception " + ex3.Message);
			}
			try
			{
				// OpenSubKey returns null when the key is absent, so the GUID is written on the
				// first run only and kept afterwards.
				registryKey = UCClientUI.My.Computer.Registry.CurrentUser.OpenSubKey("Software\\Classes\\GnvHelper");
				
				if (registryKey == null)
				{
					registryKey = UCClientUI.My.Computer.Registry.CurrentUser.CreateSubKey("Software\\Classes\\GnvHelper");
					registryKey.SetValue("", Common.GetGuid(false));
					registryKey.Close();
				}
			}
			catch(Exception ex4)
			{
				Common.DealError("InitRegistry Writing to GnvHelper - Exception " + ex4.Message);
			}
			try
			{
				registryKey = UCClientUI.My.Computer.Registry.CurrentUser.OpenSubKey("Software\\Classes", true);
				if (registryKey != null)
				{
					// Each protocol key gets an empty URL Protocol value, which marks it as a URL
					// scheme handler, and a Shell\Open\Command whose %1 receives the full link.
					// Dial, CallTo and Tel run Dial(%1), the fourth key runs DialUI(%1), and
					// Hangup runs Hangup(%1).
					registryKey2 = registryKey.CreateSubKey("Dial");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("URL Protocol", "");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("Dial\\Shell\\Open\\Command");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe Dial(%1)");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("skype");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("URL Protocol", "");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("skype\\Shell\\Open\\Command");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe DialUI(%1)");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("CallTo");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("URL Protocol", "");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("CallTo\\Shell\\Open\\Command");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe Dial(%1)");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("Tel");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("URL Protocol", "");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("Tel\\Shell\\Open\\Command");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe Dial(%1)");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("Hangup");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("URL Protocol", "");
						registryKey2.Close();
					}
					registryKey2 = registryKey.CreateSubKey("Hangup\\Shell\\Open\\Command");
					if (registryKey2 != null)
					{
						registryKey2.SetValue("", UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe Hangup(%1)");
						registryKey2.Close();
					}
					registryKey.Close();
				}
			}
			catch(Exception ex5)
			{
				Common.DealError("InitRegistry Writing to Software\\Classes - Exception " + ex5.Message);
			}
			try
			{
				// Creates the Smart Tag LISTS folder under Program Files\Common Files when it is
				// missing; a failure here, such as missing rights, is only logged.
				System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\Common Files\\microsoft shared\\Smart Tag\\LISTS");
			}
			catch(Exception ex6)
			{
				Common.DealError("InitRegistry Creating Smart Tag Directory -  Exception " + ex6.Message);
			}
		}

		/// <summary>
		/// Returns gDevice as the concrete UCClient.Device: the cast throws when gDevice is some
		/// other IDevice and gives null when gDevice is null.
		/// </summary>
		public static UCClient.Device Device
		{
			get
			{
				return (UCClient.Device)gDevice;
			}
		}

		/// <summary>
		/// Normalizes free text to an availability keyword using its first four letters,
		/// upper-cased and trimmed. "Away from desk" gives AWAY, "avail" gives AVAILABLE, and empty
		/// or unknown text gives AVAILABLE. Text starting with OUT or MEET passes through
		/// unchanged; for example, "Out of office" trims "OUT " to OUT and is kept as written. The
		/// value is set as devCommon's Availability property and saved as User\ActiveProfile.
		/// </summary>
		public static void SetAvailability(string sAvailability)
		{
			string text = Strings.Trim(Strings.Left(Strings.UCase(sAvailability), 4));
			switch (text)
			{
				case "BUSY":
					sAvailability = "BUSY";
					break;
				case "AWAY":
					sAvailability = "AWAY";
					break;
				case "AVAI":
					sAvailability = "AVAILABLE";
					break;
				case "BREA":
					sAvailability = "BREAK";
					break;
				case "IDLE":
					sAvailability = "IDLE";
					break;
				case "UNAV":
					sAvailability = "UNAVAILABLE";
					break;
				case "HOLI":
					sAvailability = "HOLIDAY";
					break;
				case "NOTW":
					sAvailability = "NOTWORKTIME";
					break;
				case "TRAV":
					sAvailability = "TRAVELING";
					break;
				case "WEBI":
					sAvailability = "WEBINAR";
					break;
				case "NONE":
					sAvailability = "NONE";
					break;
				case "OUT":
				case "MEET":
					break;
				default:
					sAvailability = "AVAILABLE";
					break;
			}

			devCommon.SetProperty("Availability", sAvailability);
			Common.SaveSetting("User\\ActiveProfile", sAvailability);
		}

		/// <summary>
		/// The absence text is set on gDevice before the availability itself is applied.
		/// </summary>
		public static void SetAvailability(string sAvailability, string sMessage, DateTime dUntil)
		{
			gDevice.SetProperty("AbsenceText", sMessage);
			SetAvailability(sAvailability);
		}

		/// <summary>
		/// Builds the composite icon for a peer row, or returns it from PeerPics: a state image
		/// from EntityPicture plus direction and availability overlays. DEVICE peers ignore
		/// availability. An ONHOOK state becomes FORWARD when sForward is set and not OFF, or else
		/// DND when sDnd is true, so forwarding wins. The cache key joins the remaining inputs, for
		/// example USER-FORWARD-I-AWAY-0; sForward and sDnd count only through the state.
		/// </summary>
		public static Bitmap PeerPicture(string sType, string sState, string sAvailability, string sDirection, string sForward = "", string sDnd = "", string sOpenUser = "")
		{
			string key = null;
			Bitmap bitmap = null;
			Bitmap bitmap2;
			if (sType == "DEVICE")
			{
				sAvailability = "";
			}
			if (sState == "ONHOOK")
			{
				if (Strings.Len(sForward) > 0 & Strings.UCase(sForward) != "OFF")
				{
					sState = "FORWARD";
				}
				else if (Common.IsTrue(sDnd))
				{
					sState = "DND";
				}
			}
			key = sType + "-" + sState + "-" + sDirection + "-" + sAvailability + "-" + sOpenUser;
			if (PeerPics.TryGetValue(key, out bitmap))
			{
				bitmap2 = bitmap;
			}
			else
			{
				Bitmap bitmap3 = null;
				Bitmap bitmap4 = null;
				Bitmap bitmap5 = null;
				Graphics graphics = null;
				bitmap3 = (Bitmap)EntityPicture(sType, sState, 0);
				switch (sDirection)
				{
					case "I":
						bitmap4 = global::UCClientUI.Properties.Resources.CallHistory_DirectionIn;
						break;
					case "O":
						bitmap4 = global::UCClientUI.Properties.Resources.CallHistory_DirectionOut;
						break;
					case "N":
						bitmap4 = global::UCClientUI.Properties.Resources.CallHistory_DirectionInt;
						break;
					default:
						bitmap4 = (Bitmap)UCClientUI.Resources.resBlank;
						break;
				}
				// Availability overlays need both the device's Availability capability (default
				// on, which also applies when devCommon or its capabilities are missing) and the
				// HasAvailability branding number (default 1).
				dbPacket dbPacket;
				if (devCommon != null)
				{
					dbPacket = (dbPacket)devCommon.GetProperty("Capabilities");
				}
				else
				{
					dbPacket = null;
				}
				if (dbPacket == null)
				{
					dbPacket = new dbPacket();
				}
				if (Common.IsTrue(Convert.ToString(dbPacket.get_Value("Availability", "1"))) && Common.IsTrue(libBranding.GetBrandingInteger("HasAvailability", 1)))
				{
					switch (Strings.UCase(sAvailability))
					{
						case "AWAY":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_AwayW16;
							break;
						case "BUSY":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_BusyW16;
							break;
						case "BREAK":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_BreakW16;
							break;
						case "HOLIDAY":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_HolidayW16;
							break;
						case "IDLE":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_IdleW16;
							break;
						case "NOTWORKTIME":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_NotWorktimeW16;
							break;
						case "TRAVELING":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_TravelingW16;
							break;
						case "UNAVAILABLE":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_UnavailableW16;
							break;
						case "WEBINAR":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_WebinarW16;
							break;
						case "AVAILABLE":
							bitmap5 = global::UCClientUI.Properties.Resources.Availability_AvailableW16;
							break;
						case "NONE":
							bitmap5 = (Bitmap)UCClientUI.Resources.resBlank;
							break;
						default:
							bitmap5 = (Bitmap)UCClientUI.Resources.resBlank;
							break;
					}
					if (UserControlCommon.CommPilotEnabled && Strings.UCase(sAvailability) == "AVAILABLE")
					{
						bitmap5 = global::UCClientUI.Properties.Resources.Availability_AvailableW16;
					}
				}
				else
				{
					bitmap5 = (Bitmap)UCClientUI.Resources.resBlank;
				}
				// TRAY draws into 16 by 16: the state image scaled to fill it, the direction image
				// (blank for TRAY) at (-2,2) and the availability image at (2,-2). Any other
				// direction draws into 32 by 32. The state image goes at x 7, with a left-hand
				// marker for sOpenUser 0 (plus), 1 (minus) or 3 (line). Direction goes at (12,18)
				// for devices or (4,4) otherwise, and availability fills the top-right 16 by 16
				// quarter.
				if (sDirection == "TRAY")
				{
					bitmap2 = new Bitmap(16, 16);
					bitmap2.SetResolution(bitmap3.HorizontalResolution, bitmap3.VerticalResolution);
					graphics = Graphics.FromImage(bitmap2);
					graphics.DrawImage(bitmap3, 0, 0, 16, 16);
					graphics.DrawImage(bitmap4, -2, 2);
					graphics.DrawImage(bitmap5, 2, -2, 16, 16);
				}
				else
				{
					bitmap2 = new Bitmap(32, 32);
					bitmap2.SetResolution(bitmap3.HorizontalResolution, bitmap3.VerticalResolution);
					graphics = Graphics.FromImage(bitmap2);
					graphics.DrawImage(bitmap3, 7, 0);
					switch (sOpenUser)
					{
						case "0":
							graphics.DrawImage(global::UCClientUI.Properties.Resources.Plus6, 3, 6, 6, 6);
							break;
						case "1":
							graphics.DrawImage(global::UCClientUI.Properties.Resources.Minus6, 3, 6, 6, 6);
							break;
						case "3":
							graphics.DrawImage(global::UCClientUI.Properties.Resources.ListLine, 5, 2, 3, 9);
							break;
					}
					if (sType == "DEVICE")
					{
						graphics.DrawImage(bitmap4, 12, 18);
					}
					else
					{
						graphics.DrawImage(bitmap4, 4, 4);
					}
					graphics.DrawImage(bitmap5, 16, 0, 16, 16);
				}
				// If another thread has cached the same key in the meantime, Add throws and the
				// exception is swallowed, so this new bitmap is returned without being cached.
				try
				{
					PeerPics.Add(key, bitmap2);
				}
				catch (Exception ex)
				{
				}
			}
			return bitmap2;
		}
		#endregion
		
		#region Private Utility methods
		/// <summary>
		/// Runs a contact action string, such as one built by delete_ContactAction. The target is
		/// the device named by DeviceId through AccountManagementGlobal, falling back to gDevice
		/// when none matches or the match lacks IDeviceContacts. MULTIACTION strings go to the tray
		/// menu with their Tel. CREATECONTACT passes Tel, Name and the Town value, with its
		/// parentheses removed, as Location\Area\Name. Every other action passes only AddTel, and
		/// an empty string does nothing.
		/// </summary>
		internal static void DeviceAction(string sAction)
		{
			if (Strings.Len(sAction) == 0)
			{
				return;
			}
			UCClient.Interfaces.IDeviceContacts deviceContacts = AccountManagementGlobal.GetDevice(GetParam(sAction, "DeviceId")) as UCClient.Interfaces.IDeviceContacts;
			if (deviceContacts == null)
			{
				deviceContacts = (UCClient.Interfaces.IDeviceContacts)gDevice;
			}
			if (Strings.UCase(Strings.Left(sAction, 11)) == "MULTIACTION")
			{
				dbPacket dbPacket = new dbPacket();
				dbPacket.set_Value("Tel", null, GetParam(sAction, "Tel"));
				gTrayMenu3.RaiseAction(sAction, dbPacket);
				return;
			}
			if (Strings.UCase(GetParam(sAction, "Action")) == "CREATECONTACT")
			{
				dbPacket dbPacket2 = new dbPacket();
				dbPacket2.set_Value("Tel", null, GetParam(sAction, "Tel"));
				dbPacket2.set_Value("Name", null, GetParam(sAction, "Name"));
				dbPacket2.set_Value("Location\\Area\\Name", null, Strings.Replace(Strings.Replace(GetParam(sAction, "Town"), ")", "", 1, -1, CompareMethod.Binary), "(", "", 1, -1, CompareMethod.Binary));
				deviceContacts.DoAction(GetParam(sAction, "Action"), GetParam(sAction, "ContactId"), dbPacket2);
				return;
			}
			dbPacket dbPacket3 = new dbPacket();
			dbPacket3.set_Value("AddTel", null, GetParam(sAction, "AddTel"));
			deviceContacts.DoAction(GetParam(sAction, "Action"), GetParam(sAction, "ContactId"), dbPacket3);
		}

		/// <summary>
		/// Reads one name=value pair from an action string, matching the name without regard to
		/// case, stopping at the next comma and dropping a final ). Example: with
		/// "Contact(Action=Edit,Tel=0123)" and Tel, "Tel=" starts at position 21, and Mid from
		/// 21+3+1 = 25 gives "0123)". No comma follows, so removing the ) gives 0123. A missing
		/// name matches the copy appended after sAction and yields an empty string.
		/// </summary>
		public static string GetParam(string sAction, string sName)
		{
			string text = Strings.Mid(sAction, Strings.InStr(sAction + sName + "=", sName + "=", CompareMethod.Text) + Strings.Len(sName) + 1);
			text = Strings.Left(text, Strings.InStr(text + ",", ",", CompareMethod.Binary) - 1);
			if (Strings.Right("." + text, 1) == ")")
			{
				text = Strings.Left(text, Strings.Len(text) - 1);
			}
			return text;
		}

		/// <summary>
		/// Handles server pushes. DISCONNECTED reloads the settings and starts a fresh connection
		/// loop, unless Initialize never named the product or the server rejected the user.
		/// SETTINGSCHANGE merges pushed user settings when they differ from the current ones, then
		/// saves. PACKAGEREQUEST lists the requested packages in a balloon and downloads them in
		/// the background. Other events are ignored.
		/// </summary>
		private static void gSession_AsyncEvent(string sEventCategory, string sEventName, dbPacket xPacket)
		{
			switch (Strings.UCase(sEventName))
			{
				case "DISCONNECTED":
					if (Strings.Len(m_ProductName) > 0 & !m_NoRetry)
					{
						Common.LoadSettings(m_ProductName);
						// Stored before queueing so that any older retry loop stops at its stale
						// check.
						static_Initialize_Async_State = Common.xCombinedSettings;
						System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Initialize_Async), Common.xCombinedSettings);
					}
					break;
				case "SETTINGSCHANGE":
					if (Common.xUserSettings.InnerXml != xPacket.InnerXml)
					{
						// ActiveProfile, Username and Password are blanked in the pushed packet
						// before the merge; the balloon appears only when Merge returns non-empty
						// text.
						xPacket.set_Value("ActiveProfile", null, "");
						xPacket.set_Value("Username", null, "");
						xPacket.set_Value("Password", null, "");
						if (Strings.Len(Common.xUserSettings.Merge(xPacket, false)) > 0)
						{
							if (gTrayMenu3 != null)
							{
								gTrayMenu3.TrayIcon.Tag = "";
								gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("New settings have been applied."), ToolTipIcon.Info);
							}

						}
						Common.SaveSetting("", "");
					}
					break;
				case "PACKAGEREQUEST":
					{
						string text = "";
						// Each package adds a line "Name Version (Size)"; with no packages, no
						// balloon is shown and nothing is downloaded.
						foreach (dbPacket dbPacket in xPacket.SubPackets)
						{
							text = string.Concat(new string[]
							{
								text,
								"\r\n",
								dbPacket.get_Value("Name", null).ToString(),
								" ",
								dbPacket.get_Value("Version", null).ToString(),
								" (",
								dbPacket.get_Value("Size", null).ToString(),
								")"
							});
						}
						if (Strings.Len(text) > 0)
						{
							text = QT("Your administrator has requested that you receive the software packages listed below. They are being downloaded in the background.") + "\r\n" + text;
							gTrayMenu3.TrayIcon.Tag = "";
							gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, text, ToolTipIcon.Info);
							System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(DownloadPackages), xPacket);
						}
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Looks a number up in the local cache by its digits only, so differently formatted copies
		/// of one number share a row. The first matching row's Settings XML becomes the result
		/// packet, or an empty Data packet when that XML is missing or invalid, with DisplayName
		/// copied from the row. It returns null for an empty number, no cache, no matching row or
		/// any database error.
		/// </summary>
		internal static dbPacket ContactCacheGet( string sTel)
		{
			dbPacket result = null;
			if (Strings.Len(sTel) == 0)
			{
				return null;
			}
			if (gContactCache == null)
			{
				return null;
			}
			lock (gContactCache)
			{
				try
				{
					using (OleDbCommand cmd = new OleDbCommand("select * from [Cache] where [Telephone] = @Telephone", gContactCache))
					{
						cmd.Parameters.AddWithValue("@Telephone", Common.DigitsOnly(sTel, false));
						using (OleDbDataReader reader = cmd.ExecuteReader())
						{

							if (reader == null)
							{
								cmd.Dispose();
								return null;
							}
							if (reader.Read())
							{
								dbPacket dbPacket = UCDatabase.StringToPacket(Convert.ToString(reader["Settings"]));
								if (dbPacket == null || !dbPacket.Valid())
								{
									dbPacket = new dbPacket("Data", null);
								}
								dbPacket.set_Value("DisplayName", null, reader["DisplayName"]);
								result = dbPacket;
							}
						}
					}
					
				}
				catch(Exception ex)
				{
					return null;
				}
			}
			return result;
		}

		/// <summary>
		/// Writes a contact to the cache as an upsert: an UPDATE by telephone digits, then an
		/// INSERT when the update changed no rows. It needs a Data sub-packet, a Tel containing
		/// digits and a non-empty DisplayName, which is cut to 255 characters. The Data XML is
		/// stored as Settings and the current time as Added. Database errors are not caught here.
		/// </summary>
		public static void ContactCacheUpdate(dbPacket xContact)
		{
			if (xContact == null)
			{
				return;
			}
			if (!xContact.HasSubPacket("Data"))
			{
				return;
			}
			dbPacket dbPacket = xContact.get_SubPacket("Data", false);
			string text = Common.DigitsOnly(Convert.ToString(xContact.get_Value("Tel", null)), false);
			string text2 = Convert.ToString(xContact.get_Value("DisplayName", null));
			if (Strings.Len(text) == 0 | Strings.Len(text2) == 0)
			{
				return;
			}
			if (gContactCache == null)
			{
				return;
			}
			lock (gContactCache)
			{
				OleDbCommand oleDbCommand = new OleDbCommand("update [Cache] set [Added]=@Added, [DisplayName]=@DisplayName, [Settings]=@Settings where [Telephone] = @Telephone", gContactCache);
				// OLE DB binds parameters by position, not by name, so these calls follow the
				// placeholder order in the SQL: Added, DisplayName, Settings, Telephone here, and
				// Added, Telephone, DisplayName, Settings for the insert.
				oleDbCommand.Parameters.AddWithValue("@Added", (DateAndTime.Now).ToString());
				oleDbCommand.Parameters.AddWithValue("@DisplayName", Strings.Left(text2, 255));
				oleDbCommand.Parameters.AddWithValue("@Settings", dbPacket.OuterXml);
				oleDbCommand.Parameters.AddWithValue("@Telephone", text);
				if (oleDbCommand.ExecuteNonQuery() == 0)
				{
					oleDbCommand.Dispose();
					oleDbCommand = new OleDbCommand("insert into [Cache] ([Added], [Telephone], [DisplayName], [Settings]) values (@Added, @Telephone, @DisplayName, @Settings)", gContactCache);
					oleDbCommand.Parameters.AddWithValue("@Added", (DateAndTime.Now).ToString());
					oleDbCommand.Parameters.AddWithValue("@Telephone", text);
					oleDbCommand.Parameters.AddWithValue("@DisplayName", Strings.Left(text2, 255));
					oleDbCommand.Parameters.AddWithValue("@Settings", dbPacket.OuterXml);
					oleDbCommand.ExecuteNonQuery();
				}
				oleDbCommand.Dispose();
			}
		}

		/// <summary>
		/// Deletes cache rows by their Added time. A dBefore equal to
		/// Convert.ToDateTime("01/01/01") means clear everything, done by deleting every row added
		/// before #2099/12/31#. Any other date removes the rows added before it; Initialize passes
		/// now minus 60 days.
		/// </summary>
		public static void ContactCacheClear(DateTime dBefore)
		{
			if (gContactCache != null)
			{
				OleDbCommand oleDbCommand;
				if (dBefore == Convert.ToDateTime("01/01/01"))
				{
					oleDbCommand = new OleDbCommand("delete from Cache where Added < #2099/12/31#", gContactCache);
				}
				else
				{
					oleDbCommand = new OleDbCommand("delete from Cache where Added<@Date", gContactCache);
					oleDbCommand.Parameters.AddWithValue("@Date", dBefore.ToString());
				}
				oleDbCommand.ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Background installer for a PACKAGEREQUEST. For each package, after a 3-second pause, it
		/// downloads the file into LocalApplicationData\&lt;gAppName&gt;\Packages and unpacks it
		/// into a folder with the same name minus .pkg. It then writes Update.txt, records
		/// InstalledDate on the server and starts the updater; when the updater starts, it hides
		/// the tray icon and raises Quit. A file name that resolves outside the Packages folder is
		/// skipped.
		/// </summary>
		private static void DownloadPackages(object state)
		{
			dbPacket xPacket = (dbPacket)state;
			dbResult dbResult = null;
			dbValues dbValues = new dbValues();
			string text = null;
			string text2 = null;
			string text3 = null;
			foreach (dbPacket dbPacket in xPacket.SubPackets)
			{
				System.Threading.Thread.Sleep(3000);
				text = Convert.ToString(dbPacket.get_Value("Filename", null));
				Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Common.gAppName + "\\Packages");
				text2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Common.gAppName + "\\Packages\\" + text;
				if (!IsInsideFolder(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Common.gAppName + "\\Packages", text2))
				{
					continue;
				}
				string text4 = "";
				dbResult = gSession.DownloadFile(text, ref text4);
				gTrayMenu3.TrayIcon.Tag = "";
				if (dbResult.Success)
				{
					UCClientUI.My.Computer.FileSystem.WriteAllBytes(text2, dbResult.Packet.get_SubPacket("Data", false).Data, false);
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Download complete") + ": " + text, ToolTipIcon.Info);
					// DecompressFiles runs before Run, Sleep, Rename and UpdateExe are read,
					// because it copies values carried inside the package into the request packet
					// wherever the request lacks them.
					DecompressFiles(text2, dbPacket);
					// Update.txt holds semicolon-separated instructions, written in ASCII.
					// SourcePath is the download path minus its last four characters (".pkg"), so
					// ...\Packages\Client.pkg gives ...\Packages\Client. Run defaults to this
					// assembly's exe, Sleep to 4000 and RenameFiles to 1.
					text3 = "SourcePath=" + Strings.Left(text2, Strings.Len(text2) - 4) + ";";
					text3 = text3 + "DestinationPath=" + UCClientUI.My.Application.Info.DirectoryPath + ";";
					text3 = text3 + "Run=" + dbPacket.get_Value("Run", UCClientUI.My.Application.Info.AssemblyName + ".exe").ToString() + ";";
					text3 = text3 + "Sleep=" + dbPacket.get_Value("Sleep", 4000).ToString() + ";";
					text3 = text3 + "RenameFiles=" + dbPacket.get_Value("Rename", "1").ToString() + ";";
					text2 = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\" + Common.gAppName + "\\Packages\\" + Strings.Replace(text, ".pkg", "", 1, -1, CompareMethod.Text) + "\\Update.txt";
					UCClientUI.My.Computer.FileSystem.WriteAllText(text2, text3, false, Encoding.ASCII);
					dbValues.set_Value("InstalledDate", null, DateAndTime.Now);
					gSession.dbSet("linkComputerPackage", new dbFilter("Id", dbPacket.Id), dbValues, null, "IGNORE");
					dbResult = RunUpdate(Convert.ToString(dbPacket.get_Value("UpdateExe", "$Update.exe")), text2);
					if (dbResult.Success)
					{
						gTrayMenu3.HideTrayIcon();
						gTrayMenu3.RaiseAction("Quit", null);
					}
					else
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Update failed") + ": " + dbResult.ErrorText, ToolTipIcon.Info);
					}
				}
				else if (dbResult.ErrorCode == "NOTAVAILABLE")
				{
					// NOTAVAILABLE is final: InstalledDate is recorded, matching the balloon's
					// statement that the download will not be retried. TIMEOUT and other errors
					// record nothing, so the package can be requested again.
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Download failed. The download will not be reattempted."), ToolTipIcon.Info);
					dbValues.set_Value("InstalledDate", null, DateAndTime.Now);
					gSession.dbSet("linkComputerPackage", new dbFilter("Id", dbPacket.Id), dbValues, null, "IGNORE");
				}
				else if (dbResult.ErrorCode == "TIMEOUT")
				{
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Download timed out") + ": " + text + ". " + QT("The download will be reattempted later."), ToolTipIcon.Info);
				}
				else
				{
					gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, Common.gAppDisplayName, QT("Download failed") + ": " + text + ". " + QT("The download will be reattempted later.") + "\r\n\r\n" + QT(dbResult.ErrorText), ToolTipIcon.Info);
				}
			}
		}

		/// <summary>
		/// Unpacks a gzip package that holds one XML document. The stream is inflated into
		/// sPackageFile.tmp in chunks of up to 14,999,901 bytes (the 15,000,001-byte buffer minus
		/// 100), each appended, until a read returns 0. The XML is loaded and both the .pkg and
		/// .tmp files are deleted. Each child of Files is base64-decoded into a file named after
		/// the element, inside a folder named like the package without .pkg. Other top-level
		/// children are cloned into xPacket wherever it has no value of that name.
		/// </summary>
		private static void DecompressFiles(string sPackageFile, dbPacket xPacket)
		{
			FileStream fileStream = null;
			int num = 0;
			byte[] data = new byte[1];
			fileStream = new FileStream(sPackageFile, FileMode.Open, FileAccess.Read, FileShare.Read);
			GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress, false);
			num = 1;
			if (System.IO.File.Exists(sPackageFile + ".tmp"))
			{
				FileSystem.Kill(sPackageFile + ".tmp");
			}
			while (num > 0)
			{
				data = new byte[15000001];
				num = 0;
				num = gzipStream.Read(data, 0, checked(data.Length - 100));
				Array.Resize<byte>(ref data, num);
				UCClientUI.My.Computer.FileSystem.WriteAllBytes(sPackageFile + ".tmp", data, true);
			}
			gzipStream.Close();
			fileStream.Close();
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.Load(sPackageFile + ".tmp");
			dbPacket dbPacket = new dbPacket(xmlDocument.DocumentElement);
			string fileName = null;
			FileSystem.Kill(sPackageFile);
			FileSystem.Kill(sPackageFile + ".tmp");
			sPackageFile = Strings.Replace(sPackageFile, ".pkg", "", 1, -1, CompareMethod.Text);
			Directory.CreateDirectory(sPackageFile);
			foreach (object obj in dbPacket.get_SubPacket("Files", false).SubPackets)
			{
				dbPacket dbPacket2 = (dbPacket)obj;
				fileName = sPackageFile + "\\" + dbPacket2.Name;
				// Entries whose names resolve outside the package folder are skipped.
				if (!IsInsideFolder(sPackageFile, fileName))
				{
					continue;
				}
				data = Convert.FromBase64String(dbPacket2.InnerText);
				UCClientUI.My.Computer.FileSystem.WriteAllBytes(fileName, data, false);
			}
			foreach (dbPacket dbPacket3 in dbPacket.SubPackets)
			{
				if (!Strings.UCase(dbPacket3.Name).Equals("FILES") && !xPacket.HasValue(dbPacket3.Name))
				{
					xPacket.Append(dbPacket3.Clone(""));
				}
			}
		}

		/// <summary>
		/// Starts the updater for an Update.txt path. $Update.exe (any case) means: copy
		/// PhoneHelper.exe from the application folder next to Update.txt as UpdateSetup.exe,
		/// replacing an old copy, and run that copy. Any other name is taken relative to
		/// Update.txt's folder and must stay inside it; for example, Setup.exe with
		/// ...\Client\Update.txt gives ...\Client\Setup.exe. The updater receives
		/// Update(&lt;Update.txt path&gt;), and SUCCESS means only that the process was started.
		/// </summary>
		private static dbResult RunUpdate(string sUpdFile, string sDefFile)
		{
			if (Strings.Len(sUpdFile + sDefFile) == 0)
			{
				sDefFile = "PhoneHelper.EXE";
			}
			if (Strings.UCase(sUpdFile) == "$UPDATE.EXE")
			{
				sUpdFile = Strings.Replace(sDefFile, "Update.txt", "UpdateSetup.exe", 1, -1, CompareMethod.Binary) ?? "";
				if (!File.Exists(UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe"))
				{
					return new dbResult("FAILURE", "NOTAVAILABLE", "Could not find PhoneHelper.exe");
				}
				if (File.Exists(sUpdFile))
				{
					FileSystem.Kill(sUpdFile);
				}
				FileSystem.FileCopy(UCClientUI.My.Application.Info.DirectoryPath + "\\PhoneHelper.exe", sUpdFile);
			}
			else
			{
				sUpdFile = Strings.Replace(sDefFile, "Update.txt", sUpdFile, 1, -1, CompareMethod.Binary) ?? "";
				string sDefDir = Path.GetDirectoryName(sDefFile);
				if (!string.IsNullOrEmpty(sDefDir) && !IsInsideFolder(sDefDir, sUpdFile))
				{
					return new dbResult("FAILURE", "NOTAVAILABLE", "Could not find " + sUpdFile);
				}
			}
			if (!File.Exists(sUpdFile))
			{
				return new dbResult("FAILURE", "NOTAVAILABLE", "Could not find " + sUpdFile);
			}
			Process.Start(sUpdFile, "Update(" + sDefFile + ")");
			return new dbResult("SUCCESS", "NOERROR", null, "");
		}

		/// <summary>
		/// Containment test on normalized full paths. The base gets exactly one trailing backslash,
		/// so C:\P\Packages2\x is not inside C:\P\Packages. .. segments are resolved first, so
		/// Packages\..\x.exe counts as outside. The comparison ignores case, relative paths resolve
		/// against the current directory, and paths that GetFullPath rejects give false.
		/// </summary>
		private static bool IsInsideFolder(string sBase, string sPath)
		{
			try
			{
				string sRoot = Path.GetFullPath(sBase.TrimEnd('\\') + "\\");
				string sFull = Path.GetFullPath(sPath);
				return sFull.StartsWith(sRoot, StringComparison.OrdinalIgnoreCase);
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Dispatches device events on their Event value. READY refreshes capabilities. State,
		/// account and connection changes go to modLync, with its errors ignored. Connection
		/// updates and removals also drive recording changes and call events. Message updates play
		/// a sound, paired events toggle companion mode, and INFO and ERROR show balloons.
		/// </summary>
		private static void gDevice_DeviceEvent(dbPacket Packet)
		{
			string text = Strings.UCase(Packet.get_Value("Event", null).ToString());
			switch (text)
			{
				case "READY":
					m_Capabilities = (dbPacket)gDevice.GetProperty("Capabilities");
					break;
				case "STATEUPDATE":
				case "ACCOUNTUPDATE":
					try
					{
						modLync.SetLyncState(gDevice.State, Convert.ToString(gDevice.GetProperty("DndState")), null, null);
					}
					catch(Exception ex3)
					{
					}
					break;
				case "CONNECTIONUPDATE":
					try
					{
						modLync.SetLyncCall(Packet);
					}
					catch(Exception ex)
					{
					}
					string sConnState = Strings.UCase(Packet.get_Value("State", null).ToString());
					// While mute recording is active, a connection that reaches CONNECTED and is
					// not the one held in modDialing.gMuteRecConnId triggers RecordingChange.
					if (sConnState == "CONNECTED" && (modDialing.gMuteRecordingApp | modDialing.gMuteRecordingWeb) && modDialing.gMuteRecConnId != Packet.Id)
					{
						modDialing.RecordingChange();
					}
					// The call events: Ringing once when the connection starts ringing, Connected once
					// when it is answered (kept on the connection as _LocalStart, for the durations).
					if (sConnState == "RINGING" && !Packet.HasValue("_LocalRinging"))
					{
						((UCClient.Device)gDevice).SetConnectionValue(Packet.Id, "_LocalRinging", "1");
						DoCallEvent("Ringing", Packet);
					}
					if (sConnState == "CONNECTED" && !Packet.HasValue("_LocalStart"))
					{
						((UCClient.Device)gDevice).SetConnectionValue(Packet.Id, "_LocalStart", DateAndTime.Now);
						DoCallEvent("Connected", Packet);
					}
					break;
				case "CONNECTIONREMOVE":
					try
					{
						modLync.SetLyncCall(Packet);
					}
					catch(Exception ex2)
					{
					}
					if (Strings.Len(modDialing.gMuteRecConnId) > 0 && Packet.Id == modDialing.gMuteRecConnId)
					{
						modDialing.RecordingChange();
					}
					// An answered connection ends Completed, one that rang unanswered Missed.
					if (Packet.HasValue("_LocalStart"))
					{
						DoCallEvent("Completed", Packet);
					}
					else if (Packet.HasValue("_LocalRinging"))
					{
						DoCallEvent("Missed", Packet);
					}
					break;
				case "MESSAGEUPDATE":
					{
						// The sound file is the User\Interface\MessageSound setting, default
						// Sounds\Message.wav in the application folder; a failure to play is
						// ignored.
						string sFile = Strings.Trim(Convert.ToString(Common.GetSetting("User\\Interface\\MessageSound", UCClientUI.My.Application.Info.DirectoryPath + "\\Sounds\\Message.wav")));
						string sResult = "";
						PlaySound(SoundType.Message, sFile, ref sResult);
						break;
					}
				case "PAIREDEVENT":
					{
						// A missing SuppressPreview value keeps the current setting, so only a
						// real change shows a balloon.
						bool flag = Common.IsTrue(Packet.get_Value("SuppressPreview", gSuppressPreview));
						if (gSuppressPreview != flag)
						{
							gSuppressPreview = flag;
							if (flag)
							{
								gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Companion mode:") + " " + QT("On"), ToolTipIcon.Info);
							}
							else
							{
								gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT("Companion mode:") + " " + QT("Off"), ToolTipIcon.Info);
							}
						}
						break;
					}
				case "INFO":
					if (Common.IsTrue(Packet.get_Value("Translate", null)))
					{
						// The text comes from Values\Text, falling back to Text, and is translated
						// only when the event's Translate value is true.
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT(Convert.ToString(Packet.get_Value("Values\\Text", Packet.get_Value("Text", null)))), ToolTipIcon.Info);
					}
					else
					{
						gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, Convert.ToString(Packet.get_Value("Values\\Text", Packet.get_Value("Text", null))), ToolTipIcon.Info);
					}
					break;
				case "ERROR":
					{
						System.Windows.Forms.ToolTipIcon icon = System.Windows.Forms.ToolTipIcon.Error;
						// ERROR balloons use the error icon unless the event's Icon value is info,
						// in any letter case.
						if ((Convert.ToString(Packet.get_Value("Icon", null)).ToLower()) == "info") {
							icon = System.Windows.Forms.ToolTipIcon.Info;
						}
						if (Common.IsTrue(Packet.get_Value("Translate", null)))
						{
							gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, QT(Convert.ToString(Packet.get_Value("Values\\Text", Packet.get_Value("Text", null)))), icon);
						}
						else
						{
							gTrayMenu3.TrayIcon.ShowBalloonTip(BalloonTimeOut, m_ProductName, Convert.ToString(Packet.get_Value("Values\\Text", Packet.get_Value("Text", null))), icon);
						}
						break;
					}
			}
		}

		/// <summary>Runs each call event entry of the settings whose Id is the event and whose Direction
		/// (I, O) and External (0, 1) filters, where set, match the connection.</summary>
		private static void DoCallEvent(string sEvent, dbPacket xConnection)
		{
			foreach (dbPacket xApp in Common.xCombinedSettings.get_SubPacket("User\\Events\\Applications", false).SubPackets)
			{
				string sDirection = Convert.ToString(xApp.get_Value("Direction", null));
				string sExternal = Convert.ToString(xApp.get_Value("External", null));
				if (Strings.UCase(Convert.ToString(xApp.get_Value("Id", null))) == Strings.UCase(sEvent) && (Strings.Len(sDirection) == 0 || sDirection == Strings.Left(Convert.ToString(xConnection.get_Value("Direction", null)), 1)) && (Strings.Len(sExternal) == 0 || sExternal == Convert.ToString(xConnection.get_Value("Call\\External", null))))
				{
					DoAppAction(QT("Call") + ": " + QT(sEvent), xApp, xConnection);
				}
			}
		}

		/// <summary>
		/// Runs one configured application for an event, with its Parameters expanded against the
		/// connection by EventAppParams. An Application of MSGBOX, MESSAGEBOX, MESSAGE BOX or DEBUG
		/// shows the event name and parameters in a message box instead. An empty Application
		/// starts the expanded parameters themselves, so they can name a document or link for the
		/// shell to open; otherwise they become the program's arguments. Start failures are
		/// swallowed.
		/// </summary>
		public static void DoAppAction(string sEvent, dbPacket xEvent, dbPacket xConnection)
		{
			string text = Convert.ToString(xEvent.get_Value("Application", null));
			string text2 = Convert.ToString(xEvent.get_Value("Parameters", null));
			text2 = Convert.ToString(EventAppParams(text2, xConnection));
			string text3 = Strings.UCase(text);
			if (text3 != null)
			{
				if (text3 == "MSGBOX" || text3 == "MESSAGEBOX" || text3 == "MESSAGE BOX" || text3 == "DEBUG")
				{
					Interaction.MsgBox(sEvent + " : " + text2, MsgBoxStyle.OkOnly, null);
					return;
				}
			}
			try
			{
				if (Strings.Len(text) == 0)
				{
					Process.Start(text2);
				}
				else
				{
					Process.Start(text, text2);
				}
			}
			catch(Exception ex)
			{
			}
		}

		/// <summary>
		/// Expands %token% markers in a parameter template using the connection packet, or an empty
		/// packet when it is null. Call\Contact\ and Call\Local\ are rewritten first, by direction.
		/// When the direction starts with I, or is empty, Contact means CallerContact and Local
		/// means CalledContact; otherwise the two swap. Example: on an inbound call,
		/// %Call\Contact\Tel% reads Call\CallerContact\Tel.
		/// </summary>
		private static string EventAppParams( string sParams,  dbPacket xConn)
		{
			if (xConn == null)
			{
				xConn = new dbPacket();
			}
			string text = ((Strings.Left(Convert.ToString(xConn.get_Value("Call\\Direction", xConn.get_Value("Direction", null))) + "I", 1).ToString() == "I") ? "CallerContact" : "CalledContact").ToString();
			string text2 = ((Strings.Left(Convert.ToString(xConn.get_Value("Call\\Direction", xConn.get_Value("Direction", null))) + "I", 1).ToString() == "I") ? "CalledContact" : "CallerContact").ToString();
			string text3 = "";
			sParams = Strings.Replace(sParams, "Call\\Contact\\", "Call\\" + text + "\\", 1, -1, CompareMethod.Text);
			sParams = Strings.Replace(sParams, "Call\\Local\\", "Call\\" + text2 + "\\", 1, -1, CompareMethod.Text);
			// Each pass copies literal text up to the next %, takes the text up to the following %
			// as the token, then moves past it. Example: "%13%%10%" gives character 13 followed by
			// character 10. "50%%" gives 50%, because an empty token followed by % emits a single
			// %.
			while (Strings.Len(sParams) > 0)
			{
				text3 += Strings.Left(sParams, Strings.InStr(sParams + "%", "%", CompareMethod.Binary) - 1);
				sParams = Strings.Mid(sParams, Strings.InStr(sParams + "%", "%", CompareMethod.Binary) + 1);
				string text4 = Strings.Left(sParams, Strings.InStr(sParams + "%", "%", CompareMethod.Binary) - 1);
				// Token precedence: a positive number becomes that character code, a token ending
				// in \XML inserts the named sub-packet's XML, and the named tokens below are
				// checked before a plain value lookup.
				if (Conversion.Val(text4) > 0.0)
				{
					text3 += Strings.Chr(Common.ConvertToInt32(text4)).ToString();
				}
				else if (Strings.UCase(Strings.Right(text4, 4)) == "\\XML")
				{
					text4 = Strings.Left(text4, Strings.Len(text4) - 4);
					text3 += xConn.get_SubPacket(text4, false).OuterXml;
				}
				else if (Strings.Left(sParams + "x", 1) == "%")
				{
					text3 += "%";
				}
				else if (Strings.UCase(text4) == "CALL\\DURATIONTOTAL")
				{
					// Call\DurationTotal prefers the packet's value and otherwise counts the
					// seconds since _LocalStart; when _LocalStart is missing the default is now,
					// which gives 0. Connection\DurationTotal always counts from _LocalStart.
					int num = Common.ConvertToInt32(xConn.get_Value("Call\\DurationTotal", 0));
					if (num == 0)
					{
						num = Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, Convert.ToDateTime(xConn.get_Value("_LocalStart", DateTime.Now)), DateTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1));
					}
					text3 += num.ToString();
				}
				else if (Strings.UCase(text4) == "CONNECTION\\DURATIONTOTAL")
				{
					text3 += Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, Convert.ToDateTime(xConn.get_Value("_LocalStart", DateAndTime.Now)), DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1)).ToString();
				}
				else if (Strings.UCase(text4) == "ISOUTBOUND")
				{
					text3 += Common.ConvertToInt32((Strings.Left(Convert.ToString(xConn.get_Value("Direction", null)), 1) == "O") ? 1 : 0).ToString();
				}
				else if (Strings.UCase(text4) == "RANDOM")
				{
					// Randomize reseeds from the system timer on every RANDOM token, and Int(Rnd *
					// 2^31) gives a value from 0 to 2147483647, which is kept for LASTRANDOM.
					VBMath.Randomize();
					iLastRandom = Common.ConvertToInt32(Conversion.Int(VBMath.Rnd() * Math.Pow(2.0, 31.0)));
					text3 += iLastRandom.ToString();
				}
				else if (Strings.UCase(text4) == "LASTRANDOM")
				{
					text3 += iLastRandom.ToString();
				}
				else if (Strings.UCase(text4) == "TIMESTAMP")
				{
					// Whole seconds from the 1970 start date in the code to the local current
					// time, with three zeros appended so the number reads at millisecond scale.
					text3 += DateAndTime.DateDiff(DateInterval.Second, new DateTime(1970, 1, 1), DateAndTime.Now, FirstDayOfWeek.Sunday, FirstWeekOfYear.Jan1).ToString() + "000";
				}
				else if (Strings.Len(text4) > 0)
				{
					// Any other non-empty token is treated as a packet path and looked up as
					// written.
					text3 += xConn.get_Value(text4, null).ToString();
				}
				sParams = Strings.Mid(sParams, Strings.InStr(sParams + "%", "%", CompareMethod.Binary) + 1);
			}
			return text3;
		}

		/// <summary>
		/// Shows or hides the rows of one group. It starts at iStartRow and stops before the first
		/// row whose tag packet has an Open value (the @@@ default detects its absence), which ends
		/// the group. When opening a COMBINED view, DEVICE rows whose OpenUser is not 3 keep their
		/// current visibility. Rows without a tag are still shown or hidden.
		/// </summary>
		public static void GridRowsOpenClose(DataGridView grd, int iStartRow, bool bOpen)
		{
			dbPacket dbPacket = null;
			for (int i = iStartRow; i <= grd.RowCount - 1; i++)
			{
				dbPacket = (dbPacket)grd.Rows[i].Tag;
				if (dbPacket != null && dbPacket.get_Value("Open", "@@@").ToString() != "@@@")
				{
					return;
				}
				if (bOpen)
				{
					if (Convert.ToString(dbPacket != null ? dbPacket.get_Value("ViewType", null) : null) == "COMBINED")
					{
						if (Convert.ToString(dbPacket != null ? dbPacket.get_Attribute("Type", null) : null) == "DEVICE" && Convert.ToInt16(dbPacket.get_Value("OpenUser", "3")) != 3)
						{
							continue;
						}
					}
				}
				grd.Rows[i].Visible = bOpen;
			}
		}

		/// <summary>
		/// Opens or closes the rows below the combined row at iRowIndex. Following rows with an
		/// OpenUser of 2 or more belong to it, and the first row below 2 ends the run; a missing
		/// value counts as 0. Each member gets OpenUser 3 when opened or 2 when closed, 3 being the
		/// value PeerPicture draws as a line, and rows that are shown get height 26.
		/// </summary>
		public static void GridRowsOpenCloseCombined(DataGridView Grid, int iRowIndex, bool bOpen)
		{
			for (int i = iRowIndex + 1; i <= Grid.RowCount - 1; i++)
			{
				dbPacket dbPacket = (dbPacket)Grid.Rows[i].Tag;
				if (Conversion.Val(dbPacket.get_Value("OpenUser", "0")) < 2.0)
				{
					break;
				}
				dbPacket.set_Value("OpenUser", null, bOpen ? "3" : "2");
				Grid.Rows[i].Visible = bOpen;
				if (Grid.Rows[i].Visible)
				{
					Grid.Rows[i].Height = 26;
				}
			}
		}

		public static void GetADUser()
		{
			if (Strings.InStr(Environment.CommandLine, "-SkipAD", CompareMethod.Text) > 0)
			{
			return;
			}
			WindowsIdentity current = WindowsIdentity.GetCurrent();
			string text = Strings.UCase(current.Name);
			gADUser.set_Value("Username", null, current.Name);
			gADUser.set_Value("ShortName", null, text);
			if (Strings.InStr(text, "\\", CompareMethod.Binary) > 0)
			{
				gADUser.set_Value("Domain", null, text.Split(new char[]
				{
					System.Convert.ToChar("\\")
				})[0]);
				gADUser.set_Value("ShortName", null, text.Split(new char[]
				{
					System.Convert.ToChar("\\")
				})[1]);
			}
			StringBuilder stringBuilder = new StringBuilder(200);
			int capacity = stringBuilder.Capacity;
			if (Convert.ToBoolean(Win32.GetUserNameEx(3, stringBuilder, ref capacity)))
			{
				stringBuilder.Capacity = capacity;
				gADUser.set_Value("Name", null, stringBuilder.ToString());
			}
			capacity = stringBuilder.Capacity;
			if (Convert.ToBoolean(Win32.GetUserNameEx(8, stringBuilder, ref capacity)))
			{
				stringBuilder.Capacity = capacity;
				gADUser.set_Value("UPN", null, Strings.UCase(stringBuilder.ToString()));
			}
			// A DirectoryEntry with no path binds to the current domain's root, and the search
			// covers the whole subtree below it.
			DirectorySearcher directorySearcher = new DirectorySearcher(new DirectoryEntry());
			directorySearcher.SearchScope = SearchScope.Subtree;
			directorySearcher.Filter = "(&(objectClass=User)((sAMAccountName=" + gADUser.get_Value("ShortName", gADUser.get_Value("Username", null)).ToString() + ")))";
			SearchResult searchResult = null;
			try
			{
				searchResult = directorySearcher.FindOne();
			}
			catch(Exception ex)
			{
				return;
			}
			if (searchResult == null)
			{
				return;
			}
			gADUser.set_Value("Trusted", null, "1");
			gADUser.set_Value("Name", null, GetAdResult(searchResult, "displayName"));
			gADUser.set_Value("Department", null, GetAdResult(searchResult, "department"));
			gADUser.set_Value("Company", null, GetAdResult(searchResult, "company"));
			// A telephoneNumber that contains ; keeps only the digits of its second ;-separated
			// part; for example, "0123 456;789" gives 789.
			string text2 = GetAdResult(searchResult, "telephoneNumber");
			if (Strings.InStr(text2, ";", CompareMethod.Binary) > 0)
			{
				text2 = Common.DigitsOnly(text2.Split(new char[]
				{
					';'
				})[1], false);
			}
			gADUser.set_Value("Extension", null, text2);
			gADUser.set_Value("DDI", null, GetAdResult(searchResult, "otherTelephone"));
			gADUser.set_Value("Mobile", null, GetAdResult(searchResult, "mobile"));
			gADUser.set_Value("Email", null, GetAdResult(searchResult, "mail"));
			gADUser.set_SubPacket("Settings", true, UCDatabase.StringToPacket(GetAdResult(searchResult, "ucSettings")));
		}

		/// <summary>
		/// Returns the first value of a directory property as text, or an empty string when the
		/// result has no value for it.
		/// </summary>
		public static string GetAdResult(SearchResult res, string sProp)
		{
			if (res.Properties[sProp].Count > 0)
			{
				return res.Properties[sProp][0].ToString();
			}
			return "";
		}

		/// <summary>
		/// Merges the Settings packet read from the directory into xConfig, one top-level entry at
		/// a time; Initialize calls it right after GetADUser.
		/// </summary>
		public static void AddAdSettings(dbPacket xConfig)
		{
			foreach (object obj in gADUser.get_SubPacket("Settings", false).SubPackets)
			{
				dbPacket dbPacket = (dbPacket)obj;
				AddAdSettings2(xConfig, dbPacket.Name, dbPacket);
			}
		}

		/// <summary>
		/// Places one directory setting at a dotted path. Each part before a dot selects a
		/// sub-packet, creating it when needed, and the last part is set to the item. Example:
		/// User.Interface.PopDdi descends into User, then Interface, and sets PopDdi there.
		/// </summary>
		public static void AddAdSettings2(dbPacket xConfig, string sName, dbPacket xItem)
		{
			if (Strings.InStr(sName, ".", CompareMethod.Binary) == 0)
			{
				xConfig.set_SubPacket(sName, true, xItem);
				return;
			}
			AddAdSettings2(xConfig.get_SubPacket(Strings.Left(sName, Strings.InStr(sName, ".", CompareMethod.Binary) - 1), true), Strings.Mid(sName, Strings.InStr(sName, ".", CompareMethod.Binary) + 1), xItem);
		}

		/// <summary>
		/// Applies the widths saved by SetColumnWidths, such as "120,80,200,", to the grid's
		/// columns in order, one number per column; nothing happens when no widths are saved for
		/// this grid type.
		/// </summary>
		public static void GetColumnWidths(DataGridView grd, string sType)
		{
			string text = Convert.ToString(UCClientUI.My.Settings.Item("ColWidth" + sType));
			if (Strings.Len(text) == 0)
			{
				return;
			}
			foreach (object obj in grd.Columns)
			{
				DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
				dataGridViewColumn.Width = Common.ConvertToInt32(text);
				text = Strings.Mid(text, Strings.InStr(text + ",", ",", CompareMethod.Binary) + 1);
			}
		}

		/// <summary>
		/// Saves every column width, each followed by a comma, under ColWidth&lt;sType&gt; in the
		/// user settings; a grid with no parent is skipped.
		/// </summary>
		public static void SetColumnWidths(DataGridView grd, string sType)
		{
			string text = "";
			if (grd.Parent == null)
			{
				return;
			}
			foreach (object obj in grd.Columns)
			{
				DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
				text = text + dataGridViewColumn.Width.ToString() + ",";
			}
			UCClientUI.My.Settings.set_Item("ColWidth" + sType, text);
			UCClientUI.My.Settings.Save();
		}

		public static void RaiseAction(string sCommand, dbPacket xValues = null)
		{
			if (gTrayMenu3 != null)
			{
				gTrayMenu3.RaiseAction(sCommand, xValues);
			}
		}

		/// <summary>
		/// Returns a packet with DateModified, Name, Version and Token for an assembly. An empty
		/// sModule means this assembly. Otherwise the named file is loaded, from this assembly's
		/// folder when the name has no backslash and is not rooted. Any load or parse failure gives
		/// null.
		/// </summary>
		public static dbPacket FileVersionInfo(string sModule)
		{
			try
			{
				Assembly executingAssembly = null;
				string text = "";
				dbPacket dbPacket = new dbPacket();
				if (Strings.Len(sModule) == 0)
				{
					executingAssembly = Assembly.GetExecutingAssembly();
				}
				else
				{
					if (Strings.InStr(sModule, "\\", CompareMethod.Binary) == 0 && !Path.IsPathRooted(sModule))
					{
						// CodeBase is a file: URI; GetDirectoryName turns it into file:\ plus the
						// folder path, and that prefix is then removed.
						text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
						text = Strings.Replace(text, "file:\\", "", 1, -1, CompareMethod.Text) + "\\";
					}
					try
					{
						executingAssembly = Assembly.LoadFile(text + sModule);
					}
					catch (Exception ex)
					{
						Common.DealError(ex.Message + " @ FileVersionInfo");
					}
				}
				if (executingAssembly == null)
				{
					return null;
				}
				DateTime dateTime = System.IO.File.GetLastWriteTimeUtc(executingAssembly.Location);
				// yyMMdd gives six digits of the UTC last-write time, and Mid from position 2
				// keeps the last five, dropping the tens digit of the year.
				dbPacket.set_Value("DateModified", null, Strings.Mid(Strings.Format(dateTime, "yyMMdd"), 2));
				dbPacket.set_Value("Name", null, Common.FileEnd(sModule));
				text = "";
				text = executingAssembly.FullName;
				// Version and token are cut from FullName, such as "Name, Version=a.b.c.d,
				// Culture=neutral, PublicKeyToken=null". Version is the text after "Version=" up
				// to the next comma. Token is the text after "Token=" with "null" removed, so an
				// unsigned assembly gets an empty Token.
				sModule = Strings.Mid(text, Strings.InStr(text + "Version", "Version", CompareMethod.Binary) + 8);
				dbPacket.set_Value("Version", null, Strings.Left(sModule, Strings.InStr(sModule + ",", ",", CompareMethod.Binary) - 1));
				sModule = Strings.Replace(Strings.Mid(text, Strings.InStr(text + "Token", "Token", CompareMethod.Binary) + 6), "null", "", 1, -1, CompareMethod.Binary);
				dbPacket.set_Value("Token", null, Strings.Left(sModule, Strings.InStr(sModule + ",", ",", CompareMethod.Binary) - 1));
				return dbPacket;
			}
			catch(Exception ex2)
			{
				Console.WriteLine(ex2.ToString());
			}
			return null;
		}

		/// <summary>
		/// Acts only when the Old4ComConfig branding text is true. The names, e-mail, DDI and
		/// allow-blank flag are packed into a string array in the order Async_SaveUserEmailDdi
		/// reads them.
		/// </summary>
		public static void SaveUserEmailDdi(string sForeName, string sSurname, string sEmail, string sDdi, bool bAllowBlank)
		{
			if (Common.IsTrue(libBranding.GetBrandingText("Old4ComConfig", "")))
			{
				System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(Async_SaveUserEmailDdi), new string[]
				{
					sForeName,
					sSurname,
					sEmail,
					sDdi,
					bAllowBlank.ToString()
				});
			}
		}

		/// <summary>
		/// Writes Forename, Surname, a trimmed combined Name, Email and Ddi to the logged-in user's
		/// server record, passing the allow-blank flag with each value. It polls every 10 seconds
		/// until a session is connected with a user, then writes once.
		/// </summary>
		public static void Async_SaveUserEmailDdi(object state)
		{
			dbValues _v = new dbValues();
			string[] array = (string[])state;
			bool flag = Common.IsTrue(array[4]);
			_v.set_Value("Forename", flag, array[0]);
			_v.set_Value("Surname", flag, array[1]);
			_v.set_Value("Name", flag, Strings.Trim(array[0] + " " + array[1]));
			_v.set_Value("Email", flag, array[2]);
			_v.set_Value("Ddi", flag, array[3]);
			while (true	)
			{
				if (gSession != null && gSession.Connected && gSession.User != null)
				{
					gSession.dbSet("USER", new dbFilter("Id",  gSession.User.Id ), _v);
					break;
				}
				System.Threading.Thread.Sleep(10000);
			}
		}

		/// <summary>
		/// Many tests in this class compare Strings.UCase results with ASCII literals such as
		/// DIALING, which fails in cultures where i does not upper-case to I. In that case the
		/// runtime's private s_userDefaultCulture field is set to en-US by reflection; if the field
		/// does not exist, the error is ignored.
		/// </summary>
		public static void CheckNotTurkish()
		{
			if (Strings.UCase( "i" ) == "I")
			{
				return;
			}
			System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo("en-US");
			Type typeFromHandle = typeof(System.Globalization.CultureInfo);
			try
			{
				typeFromHandle.InvokeMember("s_userDefaultCulture", System.Reflection.BindingFlags.SetField | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, cultureInfo, new object[]
				{
					cultureInfo
				});
			}
			catch
			{
			}
		}
		#endregion
		#region Version Update
		/// <summary>
		/// Asks the branding VersionUrl for version rules and shows frmUpdatesAvailable when one
		/// matches. The query sends the process module name up to its first dot, fixed major, minor
		/// and revision values, and the branding version. Each rule in the reply is compared with
		/// the pair (18469, branding version). Among the matching rules, the one whose action
		/// compares highest as an UpdateAction wins, with the first winning a tie. Errors are
		/// logged through Common.DealError.
		/// </summary>
		public static void CheckVersionUpdate()
		{
			try
			{
				string VersionUrl = libBranding.GetBrandingText("VersionUrl", "");
				string name = System.Diagnostics.Process.GetCurrentProcess().MainModule.ModuleName.ToString();
				int brandingVersion = libBranding.GetBrandingInteger("BrandingVersion", 0);

				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				try
				{
					// With no VersionUrl in the branding, no check is made.
					if (VersionUrl.Length == 0)
						return;

					String url = VersionUrl + "?product=" +
						Strings.Left(name, Strings.InStr(name + ".", ".", CompareMethod.Binary) - 1).ToString() +
						"&major=3.2&minor=" + 0.ToString() + "&revision=" +
						18469.ToString() + "&brandnumber=" + brandingVersion.ToString();

					xmlDoc.Load(url);
				}
				catch (Exception error)
				{
					// XmlDocument.Load reports an empty reply as "Root element is missing.", which
					// is treated as no update; other load errors are written to the console.
					if ("Root element is missing." == error.Message)
						return;

					System.Console.WriteLine(error.ToString());
					return;
				}

				dbPacket packet = new dbPacket(xmlDoc.DocumentElement);
				if (packet == null)
				{
					packet = new dbPacket();
				}

				string newVersion = string.Format("{0}.{1}", packet.get_Value("Revision", null), packet.get_Value("BrandNumber", null));

				// Revision and BrandNumber must both be integers; a missing or non-numeric value
				// throws into the outer handler, which ends the check.
				int onlineRevision = int.Parse(packet.get_Value("Revision", null).ToString());
				int onlineBrand = int.Parse(packet.get_Value("BrandNumber", null).ToString());

				// Calculate whether any of the defined rules match. Most urgently take the most important rule that matches
				dbPacket xRules = packet.get_SubPacket("Rules", false);
				if (xRules == null)
				{
					xRules = new dbPacket();
				}
				// Holds the rule text of the last notify, read from
				// HKCU\Software\UC\UpdateNotifed; a notify rule with that same text is skipped.
				string lastNotifed = "";
				try
				{
					lastNotifed = Convert.ToString(Microsoft.Win32.Registry.GetValue("HKEY_CURRENT_USER\\Software\\UC", "UpdateNotifed", ""));
				}
				catch (System.Exception ex)
				{
					Common.DealError("Write Registry UpdateNotifed - Exception " + ex.Message);
				}

				UpdateAction dialogAction = UpdateAction.None;
				string updateMessage = "";
				foreach (dbPacket rule in xRules.get_SubPackets("Rule"))
				{
					string op = rule.get_Attribute("operator", null);
					string action = rule.get_Attribute("action", null);
					string strVersion = rule.InnerText;

					// Rule text has the form revision.brand, so 18470.2 gives revision 18470 and
					// brand 2; text without a dot throws and ends the check.
					int ruleRevision = int.Parse(strVersion.Substring(0, strVersion.IndexOf(".")));
					int ruleBrand = int.Parse(strVersion.Substring(strVersion.IndexOf(".") + 1));

					UpdateAction reqAction = UpdateAction.None;
					// An unknown action leaves the rule at None, which can never beat the current
					// choice.
					switch (action)
					{
						case "notify":
							reqAction = UpdateAction.Notify;
							if (lastNotifed == strVersion)
								continue;
							break;
						case "remind":
							reqAction = UpdateAction.Remind;
							break;
						case "force":
							reqAction = UpdateAction.Force;
							break;
						default:
							break;
					}

					bool condition = false;
					switch (op)
					{
						case "EQ":
							// Each operator compares the local pair with the rule's pair, revision
							// first and brand only when the revisions are equal. LT with rule
							// 18470.0 is true for any local brand, and GE 18469.3 with branding
							// version 5 is true because 5 >= 3. An unknown operator never matches.
							if (18469 == ruleRevision)
								condition = brandingVersion == ruleBrand;
							else
								condition = false;
							break;
						case "LT": // Less Than
							if (18469 < ruleRevision)
								condition = true;
							else if (18469 == ruleRevision)
								condition = brandingVersion < ruleBrand;
							else
								condition = false;
							break;
						case "LE": // Less Than Equal
							if (18469 < ruleRevision)
								condition = true;
							else if (18469 == ruleRevision)
								condition = brandingVersion <= ruleBrand;
							else
								condition = false;
							break;
						case "GT": // Greater Than
							if (18469 > ruleRevision)
								condition = true;
							else if (18469 == ruleRevision)
								condition = brandingVersion > ruleBrand;
							else
								condition = false;
							break;
						case "GE": // Greater Than Equal
							if (18469 > ruleRevision)
								condition = true;
							else if (18469 == ruleRevision)
								condition = brandingVersion >= ruleBrand;
							else
								condition = false;
							break;

						default:
							break;
					}
					if (condition && reqAction > dialogAction)
					{
						dialogAction = reqAction;
						updateMessage = rule.InnerText;
					}
				}


				// The dialog is created on this thread and shown through BeginInvoke on the dial
				// form's thread, so gfrmDial must exist at this point.
				if (dialogAction > UpdateAction.None)
				{
					System.Windows.Forms.Form dialog = new frmUpdatesAvailable(dialogAction, packet, updateMessage);
					gfrmDial.BeginInvoke(new Delegate_NoArgs(dialog.Show));
				}
			}
			catch (Exception ex)
			{
				Common.DealError("CheckVersionUpdate - Exception " + ex.Message);
			}
		}

		#endregion

		/// <summary>
		/// Parses with the invariant culture and NumberStyles.Number, so "1,234.5" gives 1234.5
		/// whatever the user's locale; unparsable or null text gives 0.
		/// </summary>
		private static decimal ToDecimal(string sNumber)
		{
			decimal result;
			if (decimal.TryParse(sNumber, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
			{
				return result;
			}
			return Decimal.Zero;
		}
	}
}
