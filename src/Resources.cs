/*
 * Holds the UI's shared images and resolves image names for the rest of the UI. The static fields
 * start from embedded resources, and LoadBrandingRes later overwrites a subset of them with
 * branding images. GetPicture resolves a name beginning with a backslash to an account device's
 * picture; any other name goes to a branding image, with the embedded resources as fallback. The
 * other methods make icons, return raw embedded files, and look up or add branding images in the
 * shared ImageList by key.
 */
namespace UCClientUI
{
	using System.Drawing;
	using Microsoft.VisualBasic;

	public static class Resources
	{
		/// <summary>
		/// delete_GetImageIndex fills this shared ImageList on demand, keyed by picture name, so
		/// each index reflects the order in which images were added.
		/// </summary>
		public static System.Windows.Forms.ImageList gImageList = new System.Windows.Forms.ImageList();

		/// <summary>
		/// Static initializers set these fields from embedded resources no later than the first
		/// access to a static field; LoadBrandingRes replaces only some of them.
		/// </summary>
		internal static Image resBlank = UCClientUI.Properties.Resources.Blank1;

		internal static Image resMailOn = UCClientUI.Properties.Resources.SessionStatus_VoiceMail;

		internal static Image resDirectionIn = UCClientUI.Properties.Resources.CallHistory_DirectionIn;

		internal static Image resDirectionOut = UCClientUI.Properties.Resources.CallHistory_DirectionOut;

		internal static Image resDirectionInt = UCClientUI.Properties.Resources.CallHistory_DirectionInt;

		internal static Image resForwardNone16 = UCClientUI.Properties.Resources.ForwardNone16;

		internal static Image resForwardAll16 = UCClientUI.Properties.Resources.ForwardAll16;

		internal static Image resAvailable32 = UCClientUI.Properties.Resources.Available32;

		internal static Image resBreak32 = UCClientUI.Properties.Resources.Break32;

		internal static Image resBusyCall32 = UCClientUI.Properties.Resources.BusyCall32;

		internal static Image resLoggedOut32 = UCClientUI.Properties.Resources.LoggedOut32;

		internal static Image resWrapup32 = UCClientUI.Properties.Resources.Wrapup32;

		internal static Image resDnd16 = UCClientUI.Properties.Resources.Dnd16;

		internal static Image resDeviceDA16 = UCClientUI.Properties.Resources.DeviceDA16;

		internal static Image resUser16 = UCClientUI.Properties.Resources.User16;

		internal static Image resContact16 = UCClientUI.Properties.Resources.Contact16;

		internal static Image resDeviceDE16 = UCClientUI.Properties.Resources.DeviceDE16;

		internal static Image resContactAdd16 = UCClientUI.Properties.Resources.ContactAdd16;

		/// <summary>
		/// LoadBrandingRes overwrites resUserRed, resUserYellow, resUserGrey and resUserGreen,
		/// while resUserRedWhite, resUserBlueWhite and resUserTrans keep their embedded images.
		/// </summary>
		internal static Image resUserRed = UCClientUI.Properties.Resources.SquareRed;

		internal static Image resUserRedWhite = UCClientUI.Properties.Resources.SquareRedWhite;

		internal static Image resUserBlueWhite = UCClientUI.Properties.Resources.SquareBlueWhite;

		internal static Image resUserYellow = UCClientUI.Properties.Resources.SquareYellow;

		internal static Image resUserGrey = UCClientUI.Properties.Resources.SquareGrey;

		internal static Image resUserGreen = UCClientUI.Properties.Resources.SquareGreen;

		internal static Image resUserTrans = UCClientUI.Properties.Resources.SquareTrans;

		/// <summary>
		/// LoadBrandingRes replaces none of the Strip images.
		/// </summary>
		internal static Image resStripRed = UCClientUI.Properties.Resources.StripRed;

		internal static Image resStripRedWhite = UCClientUI.Properties.Resources.StripRedWhite;

		internal static Image resStripBlueWhite = UCClientUI.Properties.Resources.StripBlueWhite;

		internal static Image resStripYellow = UCClientUI.Properties.Resources.StripYellow;

		internal static Image resStripGrey = UCClientUI.Properties.Resources.StripGrey;

		internal static Image resStripGreen = UCClientUI.Properties.Resources.StripGreen;

		internal static Image resStripTrans = UCClientUI.Properties.Resources.StripTrans;

		internal static Image resAvailable16 = UCClientUI.Properties.Resources.Availability_AvailableW16;

		internal static Image resBusy16 = UCClientUI.Properties.Resources.Availability_BusyW16;

		internal static Image resAway16 = UCClientUI.Properties.Resources.Availability_AwayW16;

		internal static Image resBreak16 = UCClientUI.Properties.Resources.Availability_BreakW16;

		internal static Image resHoliday16 = UCClientUI.Properties.Resources.Availability_HolidayW16;

		internal static Image resIdle16 = UCClientUI.Properties.Resources.Availability_IdleW16;

		internal static Image resNotWorktime16 = UCClientUI.Properties.Resources.Availability_NotWorktimeW16;

		internal static Image resTraveling16 = UCClientUI.Properties.Resources.Availability_TravelingW16;

		internal static Image resUnavailable16 = UCClientUI.Properties.Resources.Availability_UnavailableW16;

		internal static Image resWebinar16 = UCClientUI.Properties.Resources.Availability_WebinarW16;

		internal static Image resCircleGreen32 = UCClientUI.Properties.Resources.CircleGreen32;

		internal static Image resCircleGrey32 = UCClientUI.Properties.Resources.CircleGrey32;

		internal static Image resCircleRed32 = UCClientUI.Properties.Resources.CircleRed32;

		internal static Image resCircleRedWhite32 = UCClientUI.Properties.Resources.CircleRedWhite32;

		internal static Image resCircleBlueWhite32 = UCClientUI.Properties.Resources.CircleBlueWhite32;

		internal static Image resCircleYellow32 = UCClientUI.Properties.Resources.CircleYellow32;

		internal static Image resCircleTrans32 = UCClientUI.Properties.Resources.CircleTrans32;

		internal static Image resCircleRed = UCClientUI.Properties.Resources.CircleRed;

		internal static Image resCircleRedWhite = UCClientUI.Properties.Resources.CircleRedWhite;

		internal static Image resCircleBlueWhite = UCClientUI.Properties.Resources.CircleBlueWhite;

		internal static Image resCircleGreen = UCClientUI.Properties.Resources.CircleGreen;

		internal static Image resCircleYellow = UCClientUI.Properties.Resources.CircleYellow;

		internal static Image resCircleTrans = UCClientUI.Properties.Resources.CircleTrans;

		internal static Image resCircleGrey = UCClientUI.Properties.Resources.CircleGrey;

		internal static Image resCircleBullet = UCClientUI.Properties.Resources.CircleBullet;

		/// <summary>
		/// LoadBrandingRes does not replace the call-state, contact or CRM action images below
		/// either.
		/// </summary>
		internal static Image resCallState_Busy = UCClientUI.Properties.Resources.Preview_CallState_Busy;

		internal static Image resCallState_Connected = UCClientUI.Properties.Resources.Preview_CallState_Connected;

		internal static Image resCallState_Conferenced = UCClientUI.Properties.Resources.Preview_CallState_Conferenced;

		internal static Image resCallState_Dialback = UCClientUI.Properties.Resources.Preview_CallState_Dialback;

		internal static Image resCallState_Dialing = UCClientUI.Properties.Resources.Preview_CallState_Dialing;

		internal static Image resCallState_Dialtone = UCClientUI.Properties.Resources.Preview_CallState_Dialtone;

		internal static Image resCallState_Disconnected = UCClientUI.Properties.Resources.Preview_CallState_Disconnected;

		internal static Image resCallState_Failed = UCClientUI.Properties.Resources.Preview_CallState_Failed;

		internal static Image resCallState_Held = UCClientUI.Properties.Resources.Preview_CallState_Held;

		internal static Image resCallState_Network = UCClientUI.Properties.Resources.Preview_CallState_Network;

		internal static Image resCallState_Ringback = UCClientUI.Properties.Resources.Preview_CallState_Ringback;

		internal static Image resCallState_Ringing = UCClientUI.Properties.Resources.Preview_CallState_Ringing;

		internal static Image resAddContact = UCClientUI.Properties.Resources.CallHistory_AddContact;

		internal static Image resAddContactHover = UCClientUI.Properties.Resources.CallHistory_AddContact_Hover;

		internal static Image resShowContact = UCClientUI.Properties.Resources.CallHistory_ShowContact;

		internal static Image resShowContactHover = UCClientUI.Properties.Resources.CallHistory_ShowContact_Hover;

		internal static Image resCrmAction = UCClientUI.Properties.Resources.TelephonyAction_Crm;

		internal static Image resCrmActionHover = UCClientUI.Properties.Resources.TelephonyAction_Crm_Hover;

		/// <summary>
		/// Chooses between the account branch and the branding/embedded branch by a leading
		/// backslash; objPicture starts null, so every path that finds nothing returns null.
		/// </summary>
		public static Bitmap GetPicture(string sName)
		{
			object objPicture = null;

			if (Strings.Len(sName) == 0)
			{
				return null;
			}

			if (Strings.Left(sName, 1) == @"\")
			{
				// Only the first six characters are compared, upper-cased, so a name starting with
				// "\accou" in any case takes the account branch; other backslash names find no
				// case and return null.
				string sID = Strings.UCase(Strings.Left(sName, 6));
				switch (sID)
				{
					case @"\ACCOU":
						{
							UCClient.Interfaces.IDevice oDevice = null;
							// Skips the first ten characters; for "\Accounts\dev\pic" this leaves
							// "dev\pic".
							sName = Strings.Mid(sName, 11);
							// Appending a backslash before InStr guarantees it finds one. For
							// "dev\pic", InStr gives 4, so the device key is "dev"; for a plain
							// "dev" it also gives 4, and the whole remainder becomes the key.
							oDevice = new UCClient.AccountManagement()[Strings.Left(sName, Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1)];
							// An unknown device leaves objPicture null.
							if ((oDevice != null))
							{
								// The picture name is everything after the first backslash, "pic"
								// for "dev\pic". For "dev", Mid starts past the end and passes an
								// empty string.
								objPicture = oDevice.GetPicture(Strings.Mid(sName, Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
							}

							break;
						}
				}
			}
			else
			{
				// A branding image takes precedence over the embedded resource of the same name.
				Bitmap _Bitmap = (Bitmap)libBranding.GetBrandingImage(sName);
				if (_Bitmap != null)
				{
					return _Bitmap;
				}

				// Spaces are removed before the embedded lookup, so "Circle Red" looks up
				// "CircleRed"; ResourceManager.GetObject gives null for an unknown name.
				objPicture = UCClientUI.Properties.Resources.ResourceManager.GetObject(Strings.Replace(sName, " ", "", 1, -1, CompareMethod.Binary));
			}

			// A null result casts to null, while a non-Bitmap object would throw
			// InvalidCastException.
			return (Bitmap)objPicture;
		}

		/// <summary>
		/// Only branding images are used here, with no fallback to embedded resources; a null
		/// branding image gives null.
		/// </summary>
		public static Icon GetIcon(string sName)
		{
			Bitmap bitmap = null;

			bitmap = (Bitmap)libBranding.GetBrandingImage(sName);

			if ((bitmap == null))
			{
				return null;
			}

			return Icon.FromHandle(bitmap.GetHicon());
		}

		/// <summary>
		/// Any failure, including a null bitmap, is caught and reported as a null icon.
		/// </summary>
		public static Icon GetIcon(Bitmap pPicture)
		{
			try
			{
				return Icon.FromHandle(pPicture.GetHicon());
			}
			catch (System.Exception)
			{
			}

			return null;
		}

		/// <summary>
		/// Returns the index of the image stored under sPicture, adding it from branding if it is
		/// not yet in gImageList; -1 means no branding image was found and nothing was added.
		/// </summary>
		public static int delete_GetImageIndex(string sPicture)
		{
			int i = 0;
			for (i = 0; i <= gImageList.Images.Count - 1; i++)
			{
				// Keys are compared with ==, so the match is exact and case-sensitive.
				if ((gImageList.Images.Keys[i] == sPicture))
				{
					return i;
				}
			}

			// After the loop, i equals Images.Count, which is the index the next Add receives;
			// with 3 images, the new one is added at index 3 and 3 is returned.
			object objImage = null;

			objImage = libBranding.GetBrandingImage(sPicture);

			if ((objImage == null))
			{
				return -1;
			}

			gImageList.Images.Add(sPicture, (Bitmap)objImage);
			return i;
		}

		public static byte[] GetFile(string sName)
		{
			// Returns null when no resource has this name, and throws InvalidCastException if the
			// resource is not a byte array.
			return (byte[])UCClientUI.Properties.Resources.ResourceManager.GetObject(sName);
		}

		/// <summary>
		/// Stores whatever GetBrandingImage returns for each listed name in the matching field,
		/// replacing the embedded default; fields not listed keep their current images.
		/// </summary>
		public static void LoadBrandingRes()
		{
			resUserRed = libBranding.GetBrandingImage("SquareRed");
			resUserYellow = libBranding.GetBrandingImage("SquareYellow");
			resUserGrey = libBranding.GetBrandingImage("SquareGrey");
			resUserGreen = libBranding.GetBrandingImage("SquareGreen");
			resAvailable16 = libBranding.GetBrandingImage("Availability_Available16");
			resBusy16 = libBranding.GetBrandingImage("Availability_Busy16");
			resAway16 = libBranding.GetBrandingImage("Availability_Away16");
			resBreak16 = libBranding.GetBrandingImage("Availability_Break16");
			resHoliday16 = libBranding.GetBrandingImage("Availability_Holiday16");
			resIdle16 = libBranding.GetBrandingImage("Availability_Idle16");
			resNotWorktime16 = libBranding.GetBrandingImage("Availability_Notworktime16");
			resTraveling16 = libBranding.GetBrandingImage("Availability_Traveling16");
			resUnavailable16 = libBranding.GetBrandingImage("Availability_Unavailable16");
			resWebinar16 = libBranding.GetBrandingImage("Availability_Webinar16");
			resCircleGreen32 = libBranding.GetBrandingImage("CircleGreen32");
			resCircleGrey32 = libBranding.GetBrandingImage("CircleGrey32");
			resCircleRed32 = libBranding.GetBrandingImage("CircleRed32");
			resCircleYellow32 = libBranding.GetBrandingImage("CircleYellow32");
			resCircleTrans32 = libBranding.GetBrandingImage("CircleTrans32");
			resCircleRed = libBranding.GetBrandingImage("CircleRed");
			resCircleGreen = libBranding.GetBrandingImage("CircleGreen");
			resCircleYellow = libBranding.GetBrandingImage("CircleYellow");
			resCircleTrans = libBranding.GetBrandingImage("CircleTrans");
			resCircleGrey = libBranding.GetBrandingImage("CircleGrey");
			resForwardAll16 = libBranding.GetBrandingImage("ForwardAll16");
			resForwardNone16 = libBranding.GetBrandingImage("ForwardNone16");
		}
	}
}
