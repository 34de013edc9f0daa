/*
 * Holds the UI's shared fonts and colors as public static fields of one static class, created once
 * when the class is first used, with a nested class mapping presence states to indicator colors.
 * The fields are not readonly, so assigning one changes it for every later reader. Each Font is
 * one shared instance, so disposing it affects every control that uses it.
 */
using System.Drawing;
using System.Drawing.Text;

namespace UCClientUI
{
    public static class StyleProvider
    {
        /// <summary>
        /// Sizes are in points, the default unit of this Font constructor; a family not installed
        /// on the machine is replaced by a substitute.
        /// </summary>
        public static Font CaptionFont = new Font("Segoe UI", 9, FontStyle.Regular);

        /// <summary>
        /// FromHtml reads #RRGGBB as an opaque color, so #1883d7 gives R 24, G 131, B 215.
        /// </summary>
        public static Color BorderColorFocused = ColorTranslator.FromHtml("#1883d7");
        public static Color BorderColorUnfocused = ColorTranslator.FromHtml("#aaaaaa");

        //Availability form
        public static Font AvailabilityDescFont = new Font("Segoe UI Semibold", 10, FontStyle.Regular);
        public static Font AvaiabilityFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font AvaiabilityUntilFont = new Font("Segoe UI", 9, FontStyle.Regular);
        /// <summary>
        /// Three-argument FromArgb sets alpha to 255, as do all such calls below.
        /// </summary>
        public static Color AvailabilityUntilColor = Color.FromArgb(65, 68, 68);

        //Contact Search
        public static Font GroupFont = new Font("Segoe UI Semibold", 12, FontStyle.Bold);
        public static Color GroupColor = Color.FromArgb(52, 83, 104);
        public static Font PresenceContactFont = new Font("Segoe UI", 11, FontStyle.Regular);
        public static Font PresenceContactFontBold = new Font("Segoe UI Semibold", 11, FontStyle.Regular);
        public static Font PresenceChildFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font PresencePhoneNumberFont = new Font("Segoe UI", 10, FontStyle.Regular);
        /// <summary>
        /// Same size 10 as PresencePhoneNumberFont; only the history phone-number font has a
        /// smaller 9-point variant.
        /// </summary>
        public static Font PresencePhoneNumberFontSmall = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font HistoryContactFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font HistoryPhoneNumberFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font HistoryPhoneNumberFontSmall = new Font("Segoe UI", 9, FontStyle.Regular);
        public static Font ContactsContactFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Font MultiLinePhoneNumberFont = new Font("Segoe UI", 10, FontStyle.Regular);
        public static Color PhoneNumberColor = Color.FromArgb(52, 48, 115);

        public static Color RowColor = Color.White;
        /// <summary>
        /// Equal to RowColor, so alternating rows render with the same background.
        /// </summary>
        public static Color RowAltColor = Color.White;
        public static Color RowSelectedColour = Color.FromArgb(179, 215, 243);
        public static Color RowBottomBorderColor = Color.FromArgb(175, 217, 231);
        public static Color GroupRowBottomBorderColor = Color.FromArgb(175, 217, 231);
        public static Color RowTopBorderColor = Color.White;

        //Tray
        public static Color TrayButtonActiveColor = Color.FromArgb(6, 78, 135);
        public static Color TrayButtonNormalColor = Color.FromArgb(16, 16, 16);
        public static Color TrayButtonHoverColor = Color.FromArgb(100, 100, 100);

        //Tray Menu
        public static Font TrayMenuFont = new Font("Calibri", 12, FontStyle.Bold);
        public static Font TrayMenuDescFont = new Font("Calibri", 12, FontStyle.Regular);
        public static Color MenuButtonHoverColor = Color.FromArgb(237, 237, 237);
        public static Color MenuButtonActiveColor = Color.FromArgb(179, 215, 243);
        public static Color TrayMenuDescriptionColor = ColorTranslator.FromHtml("#404040");
        public static Color TrayMenuTitleColor = ColorTranslator.FromHtml("#000000");

        //Session Status
        public static Color SessionStatusTopBorderColor = ColorTranslator.FromHtml("#e7ebed");
        public static Color SessionStatusBottomBorderColor = ColorTranslator.FromHtml("#cacaca");

        //Repeater
        public static Font PreviewPillFont = new Font("Segoe UI", 9, FontStyle.Regular);

        /// <summary>
        /// Several states share a color: OffHook and Ringing are both Red, and DND is a slightly
        /// darker red at 240, 0, 0.
        /// </summary>
        public static class Presence
        {
            public static Color Offline = Color.LightGray;
            public static Color OnHook = Color.LimeGreen;
            public static Color OffHook = Color.Red;
            public static Color Ringing = Color.Red;
            public static Color DND = Color.FromArgb(240, 0, 0);
            public static Color Held = Color.FromArgb(242, 208, 0);
            public static Color Forward = Color.FromArgb(81, 107, 255);
            /// <summary>
            /// Transparent has alpha 0, so painting with it for NoMonitor or NoCalls leaves the
            /// background showing through.
            /// </summary>
            public static Color NoMonitor = Color.Transparent;
            public static Color NoCalls = Color.Transparent;
            public static Color Unknown = Color.FromArgb(240, 240, 240);
        }
    }
}
