using System;
using System.Drawing;
using Microsoft.VisualBasic;
using UCClient;
using UCClient.Interfaces;
using UCClientUI.Properties;

namespace UCClientUI
{
	static class libBranding
	{
		public static IBranding Branding;
		public static IBranding Branding2;
		public static bool BrandingLoaded;
		public static void LoadBranding()
		{
			string FileName = null;
			// The switch is matched case-insensitively anywhere in the command line; when present,
			// no add-on is loaded, but BrandingLoaded is still set.
			if (Strings.InStr(Environment.CommandLine, "-nobranding", CompareMethod.Text) == 0)
			{
				FileName = My.Application.Info.DirectoryPath + "\\Resource.lib";
				if (System.IO.File.Exists(FileName))
				{
					Branding = (IBranding)UCClientUI.Common.CreateNetObjectFrom(FileName, "BrandingLib.Branding");
				}
				else
				{
					// Without Resource.lib, the first file matching Branding*.dll is used as the
					// first add-on.
					FileName = FileSystem.Dir(My.Application.Info.DirectoryPath + "\\Branding*.dll", FileAttribute.Normal);
					if (Strings.Len(FileName) > 0)
					{
						Branding = (IBranding)UCClientUI.Common.CreateNetObjectFrom(My.Application.Info.DirectoryPath + "\\" + FileName, "BrandingLib.Branding");
					}
				}
				FileName = My.Application.Info.DirectoryPath + "\\Resource2.lib";
				if (System.IO.File.Exists(FileName))
				{
					Branding2 = (IBranding)UCClientUI.Common.CreateNetObjectFrom(FileName, "BrandingLib.Branding");
				}
				else
				{
					FileName = My.Application.Info.DirectoryPath + "\\Resource2.dll";
					if (System.IO.File.Exists(FileName))
					{
						Branding2 = (IBranding)UCClientUI.Common.CreateNetObjectFrom(FileName, "BrandingLib.Branding");
					}
				}
			}
			BrandingLoaded = true;
		}
		public static Image GetBrandingImage(string sName)
		{
			object oImage = null;
			// An empty or null name returns the blank image without consulting any add-on.
			if (Strings.Len(sName) == 0)
			{
				return Properties.Resources.Blank1;
			}
			// The second add-on is asked first for images, so it overrides the first; the first is
			// consulted only when the second returns null.
			if (!(Branding2 == null))
			{
				oImage = Branding2.GetImage(sName, null);
			}
			if (oImage != null)
			{
				return (System.Drawing.Bitmap)oImage;
			}
			if (!(Branding == null))
			{
				oImage = Branding.GetImage(sName, null);
			}
			if (oImage != null)
			{
				return (System.Drawing.Bitmap)oImage;
			}
			// Neither add-on supplied the image, so it falls back to the built-in resources,
			// looked up with spaces removed from the name. A name with no matching resource yields
			// null.
			oImage = Properties.Resources.ResourceManager.GetObject(Strings.Replace(sName, " ", ""));
            return (System.Drawing.Bitmap)oImage;
        }
        public static int GetBrandingInteger(string sName, int iDefault = 0)
        {
			if (!(Branding == null))
			{
				// For values the first add-on is asked first and its answer becomes the default
				// handed to the second, so the second add-on wins wherever it supplies a value.
				iDefault = Branding.GetInteger(sName, iDefault);
			}
			if (!(Branding2 == null))
			{
				iDefault = Branding2.GetInteger(sName, iDefault);
			}
			return iDefault;
        }
        public static Color GetBrandingColor(string sName, Color cDefault)
        {
			if (!(Branding == null))
			{
				cDefault = Branding.GetColor(sName, cDefault);
			}
			if (!(Branding2 == null))
			{
				cDefault = Branding2.GetColor(sName, cDefault);
			}
			return cDefault;
        }
        public static string GetBrandingText(string sName, string sDefault = "")
        {
			if (!(Branding == null))
			{
				sDefault = Branding.GetText(sName, sDefault);
			}
			if (!(Branding2 == null))
			{
				sDefault = Branding2.GetText(sName, sDefault);
			}
			return sDefault;
        }
    }
}
