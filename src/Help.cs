/*
 * Builds help-page URLs from branding templates and opens them in one shared browser window.
 * GetHelpUrl and GetTrayHelpUrl fill the %item%, %lang% and %version% placeholders, and
 * GetCrmHelpUrl also fills %key% with a hash of the UTC date and the item. ShowHelp and
 * ShowCrmHelp turn an id into a URL and navigate the reused window. GetHelpId maps a form to one
 * of the HelpPage ids by its upper-cased type name.
 */
namespace UCClientUI
{
	using System;
	using System.Windows.Forms;
	using UCClient;
	using Microsoft.VisualBasic;

	public static class Help
	{
		/// <summary>
		/// ShowHelp and ShowCrmHelp share this single browser window, and a new one is created only
		/// when it is null or disposed, so repeated help requests reuse it.
		/// </summary>
		private static frmBrowser gfrmHelp;

		/// <summary>
		/// GetHelpUrl appends these numeric ids to the branded prefix. Members that share a value
		/// resolve to the same page: PcCallHistory and PcCallFilter, PcConfiguration and
		/// PcSettingsTelephony, PcSettingsEvents and PcSettingsEvent, and OperatorPresence and
		/// OperatorPresenceEdit.
		/// </summary>
		public enum HelpPage
		{
			PcAddressBook = 1009,
			PcCallHistory = 1011,
			PcChat = 1001,
			PcMessageHistory = 1004,
			PcPhone = 1006,
			PcPhoneTransfer = 1012,
			PcPresence = 1002,
			Agent = 11,
			PcCall = 1065,
			PcCallFilter = 1011,
			PcConfiguration = 1013,
			PcContact = 1010,
			PcDialDetect = 1022,
			DialRec = 17,
			GroupEntry = 20,
			PcPlayer = 1140,
			PcPreview = 1007,
			PcRecordDetect = 1079,
			SelectEntity = 23,
			SelectGroup = 24,
			PcSelectPeers = 1005,
			PcTrayMenu = 1008,
			PcSettingsTelephony = 1013,
			PcSettingsAudio = 1123,
			PcSettingsMobility = 1110,
			PcSettingsInterface = 1014,
			PcSettingsDialing = 1015,
			PcSettingsEvents = 1016,
			PcSettingsEvent = 1016,
			PcSettingsActivities = 1111,
			PcSettingsAvailability = 1112,
			PcSettingsRecording = 1017,
			PcSettingsSocial = 1018,
			PcSettingsCRM = 1019,
			PcSettingsVersions = 1020,
			PcSettingsLog = 1021,
			PCSettingsDialingHelpers = 1119,
			ServerLicensing = 1023,
			ServerSecurity = 1024,
			ServerUsers = 1025,
			ServerPolicies = 1026,
			ServerSite = 1027,
			ServerTelephony = 1028,
			ServerExtensions = 1029,
			ServerAgents = 1030,
			ServerTrunks = 1031,
			ServerGroups = 1032,
			ServerAD = 1033,
			ServerFederation = 1034,
			ServerArchiving = 1035,
			ServerMatching = 1036,
			ServerRCC = 1037,
			ServerComputers = 1038,
			ServerPackages = 1039,
			ServerUserSettings = 1040,
			ServerRules = 1041,
			ServerRecording = 1042,
			ServerCalendar = 1043,
			ServerMobile = 1044,
			ServerCalls = 1095,
			ServerSession = 1096,
			ServerHome = 1128,
			ServerTapiOptions = 1129,
			ServerTenants = 1130,
			ServerAdvanced = 1131,
			ServerSpeedDials = 1132,
			ServerParks = 1133,
			ServerVirtuals = 1134,
			ServerFeatures = 1135,
			ServerAddressBooks = 1136,
			ServerGeoLocation = 1137,
			ServerOnline = 1138,
			ServerCallHistory = 1139,
			ServerAvailability = 1114,
			OperatorCalls = 1045,
			OperatorAuto = 1046,
			OperatorPresence = 1047,
			OperatorPresenceEdit = 1047,
			OperatorContacts = 1048,
			OperatorContact = 1049,
			OperatorHistory = 1050,
			OperatorMessages = 1051,
			OperatorChat = 1052,
			OperatorTray = 1053
		}

		public static void ShowHelp(int iHelp)
		{
			string sUrl = GetHelpUrl(iHelp);

			// Strings.Len counts null as zero, so an empty or null URL ends the call before any
			// window is created.
			if (Strings.Len(sUrl) == 0)
			{
				return;
			}

			// A help window the user has closed is disposed, so it is replaced rather than
			// navigated.
			if (gfrmHelp == null || gfrmHelp.IsDisposed)
			{
				gfrmHelp = new frmBrowser();
			}

			gfrmHelp.Navigate(sUrl);
		}

		public static void ShowCrmHelp(string sHelp)
		{
			string sUrl = GetCrmHelpUrl(sHelp);

			// With no CRM-specific URL, the call falls back to the general help page with id 1019,
			// the value of HelpPage.PcSettingsCRM.
			if (Strings.Len(sUrl) == 0)
			{
				sUrl = GetHelpUrl(1019);
			}

			if (Strings.Len(sUrl) == 0)
			{
				return;
			}

			if (gfrmHelp == null || gfrmHelp.IsDisposed)
			{
				gfrmHelp = new frmBrowser();
			}

			gfrmHelp.Navigate(sUrl);
		}

		public static string GetHelpUrl(int iHelpId)
		{
			string sLang = "";
			// Without a translator, %lang% is replaced by an empty string.
			if (UCClientUi.gTranslate != null)
			{
				sLang = UCClientUi.gTranslate.LanguageCode;
			}
			string sUrl = libBranding.GetBrandingText("HelpUrl", "");
			// Each Replace starts at position 1 with count -1, so every occurrence is replaced
			// case-sensitively. For a template "base/%lang%/%item%", prefix "h", language "de" and
			// id 1009, the result is "base/de/h1009".
			sUrl = Strings.Replace(Strings.Replace(Strings.Replace(sUrl, "%item%", libBranding.GetBrandingText("HelpPrefix", "") + iHelpId.ToString(), 1, -1, CompareMethod.Binary), "%lang%", sLang, 1, -1, CompareMethod.Binary), "%version%", "3.2", 1, -1, CompareMethod.Binary);

			return sUrl;
		}

		public static string GetTrayHelpUrl(int iHelpId)
		{
			string sLang = "";
			if (UCClientUi.gTranslate != null)
			{
				sLang = UCClientUi.gTranslate.LanguageCode;
			}
			// Uses the same substitution as GetHelpUrl, but starts from the TrayHelpUrl template.
			string sUrl = libBranding.GetBrandingText("TrayHelpUrl", "");
			sUrl = Strings.Replace(Strings.Replace(Strings.Replace(sUrl, "%item%", libBranding.GetBrandingText("HelpPrefix", "") + iHelpId.ToString(), 1, -1, CompareMethod.Binary), "%lang%", sLang, 1, -1, CompareMethod.Binary), "%version%", "3.2", 1, -1, CompareMethod.Binary);

			return sUrl;
		}

		public static string GetCrmHelpUrl(string sHelpCrmId)
		{
			string sLang = "";
			if (UCClientUi.gTranslate != null)
			{
				sLang = UCClientUi.gTranslate.LanguageCode;
			}

			// The id is lower-cased and every "addins." is removed, so "Addins.Foo" becomes "foo";
			// this value is used both in the URL and in the key.
			sHelpCrmId = (Strings.Replace(sHelpCrmId.ToLower(), "addins.", "", 1, -1, CompareMethod.Text));
			string sUrl = libBranding.GetBrandingText("CrmHelpUrl", "");
			sUrl = Strings.Replace(Strings.Replace(sUrl, "%item%", sHelpCrmId, 1, -1, CompareMethod.Binary), "%lang%", sLang, 1, -1, CompareMethod.Binary);

			// The key is the current UTC date as yyyy-MM-dd, then ":", then the id, so the hash
			// changes once per UTC day.
			string sKey = Strings.Format(DateAndTime.Now.ToUniversalTime(), "yyyy-MM-dd");
			sKey += (":" + sHelpCrmId);

			// %key% receives the SHA-256 hex digest of the key, and %version% is filled last, as
			// in GetHelpUrl.
			return Strings.Replace(Strings.Replace(sUrl, "%key%", sha256(sKey), 1, -1, CompareMethod.Binary), "%version%", "3.2", 1, -1, CompareMethod.Binary);
		}

		/// <summary>
		/// Hashes the UTF-8 bytes of the whole string and writes each byte as two uppercase hex
		/// digits, giving 64 characters for the 32-byte digest.
		/// </summary>
		private static string sha256(string randomString)
		{
			var crypt = new System.Security.Cryptography.SHA256Managed();
			var hash = new System.Text.StringBuilder();
			foreach (var theByte in crypt.ComputeHash(System.Text.Encoding.UTF8.GetBytes(randomString), 0, System.Text.Encoding.UTF8.GetByteCount(randomString)))
			{
				hash.Append(theByte.ToString("X2"));
			}
			return (hash.ToString());
		}

		public static int GetHelpId(System.Windows.Forms.Form frm)
		{
			// The runtime type name is upper-cased so that matching ignores case; a form of type
			// frmAB matches "FRMAB".
			string Name = Strings.UCase(frm.GetType().Name);

			switch (Name)
			{
				case "FRMAB":
					{
						return (int)Help.HelpPage.PcAddressBook;
					}

				case "FRMCALLHISTORY":
					{
						return (int)Help.HelpPage.PcCallHistory;
					}

				case "FRMCHAT":
					{
						return (int)Help.HelpPage.PcChat;
					}

				case "FRMMSGHISTORY":
					{
						return (int)Help.HelpPage.PcMessageHistory;
					}

				case "FRMPHONE":
					{
						return (int)Help.HelpPage.PcPhone;
					}

				case "FRMPRESENCE":
					{
						return (int)Help.HelpPage.PcPresence;
					}

				case "FRMAGENT":
					{
						return (int)Help.HelpPage.Agent;
					}

				case "FRMCALL":
					{
						return (int)Help.HelpPage.PcCall;
					}

				// This case returns PcCallHistory, which has the same value as PcCallFilter.
				case "FRMCALLFILTER":
					{
						return (int)Help.HelpPage.PcCallHistory;
					}

				case "FRMCONFIG":
					{
						return (int)Help.HelpPage.PcConfiguration;
					}

				case "FRMCONTACT":
					{
						return (int)Help.HelpPage.PcContact;
					}

				case "FRMDIALDETECT":
					{
						return (int)Help.HelpPage.PcDialDetect;
					}

				case "FRMDIALREC":
					{
						return (int)Help.HelpPage.DialRec;
					}

				case "FRMRECDETECT":
					{
						return (int)Help.HelpPage.PcRecordDetect;
					}

				case "FRMEDIT":
					{
						// frmEdit carries its own help id, so the value comes from the instance
						// rather than from this table.
						return ((UCClientUI.frmEdit)frm).HelpId;
					}

				case "FRMEVENT":
					{
						return (int)Help.HelpPage.PcSettingsEvent;
					}

				case "FRMGROUPENTRY":
					{
						return (int)Help.HelpPage.GroupEntry;
					}

				case "FRMPLAYER":
					{
						return (int)Help.HelpPage.PcPlayer;
					}

				case "FRMRECORDDETECT":
					{
						return (int)Help.HelpPage.PcRecordDetect;
					}

				case "FRMSELECTENTITY":
					{
						return (int)Help.HelpPage.SelectEntity;
					}

				case "FRMSELECTGROUP":
					{
						return (int)Help.HelpPage.SelectGroup;
					}

				case "FRMSELECTPEERS":
					{
						return (int)Help.HelpPage.PcSelectPeers;
					}
			}

			// Any form without a case gets 0.
			return 0;
		}
	}
}
