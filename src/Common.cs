/*
 * Shared static helpers for the client UI: event-log and text-file error reporting, loose value
 * conversion, a character-substitution text encoding, path and string trimming, friendly date and
 * duration text, combo box selection, and settings storage. For settings, LoadSettingsFile picks
 * the machine and user file paths from the command line, the registry or application-data folders,
 * and LoadSettings reads both files into dbPacket trees hung under xCombinedSettings as "Machine"
 * and "User". GetSetting, GetSettingPacket, SaveSetting, RemoveSetting and MergeSettings route a
 * backslash path by its first segment to one tree, and the ones that change a tree write it back
 * to its file. LoadSettings has to run first so the paths and packets are filled in.
 */
namespace UCClientUI
{
    using System;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Reflection;
    using System.Security.AccessControl;
    using System.Security.Cryptography;
    using System.Security.Principal;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.VisualBasic;
    using Microsoft.VisualBasic.CompilerServices;
    using UCClient;

    internal static class Common
    {
        /// <summary>
        /// Set by LoadSettingsFile with every space removed; used as the folder name under the
        /// application-data folders.
        /// </summary>
        public static string gAppName = "";
        public static string gAppDisplayName = "Unified Communications";
        /// <summary>
        /// Reassigned by LoadSettings and LoadLegacySettings to the "Machine" sub-packet that
        /// xCombinedSettings returns, so lookups go through the combined tree.
        /// </summary>
        public static dbPacket xMachineSettings = new dbPacket();
        public static dbPacket xUserSettings = new dbPacket();
        /// <summary>
        /// Root packet named "Settings" whose "Machine" and "User" children are the two trees
        /// above.
        /// </summary>
        public static dbPacket xCombinedSettings = new dbPacket();
        /// <summary>
        /// Shared error counter for DealError and delete_HandleError; once it passes 100, neither
        /// writes to the event log again.
        /// </summary>
        public static int gErrors = 0;
        public static string gMachineFile;
        /// <summary>
        /// Lock object that keeps concurrent DiagnosticsOutput calls from interleaving their
        /// appends to the log file.
        /// </summary>
        private static object mrDebug = new object();
        public static string gUserFile;
        /// <summary>
        /// Substitution alphabet for EncodeText and DecodeText. Both methods also read from a
        /// literal holding this text twice over, so any change here must be made to those two
        /// literals as well.
        /// </summary>
        private const string sEncrypt = "ino]}LyzABab<.>/IKV@pMN[{'J89gh£$%cCDEF0!\"defGH^&*()rstOPQ7WXY#~\\|,?Z12jklm3-_RSTUq456=+uvwx";

        /// <summary>
        /// Logs errl as a Warning under an event source named after the assembly, creating the
        /// source in the "Telephony Events" log when it is missing.
        /// </summary>
        public static void DealError(string errl)
        {
            // Counted before the try, so a call still counts when logging fails.
            gErrors++;
            try
            {
                if (!EventLog.SourceExists(My.Application.Info.AssemblyName))
                {
                    EventLog.CreateEventSource(My.Application.Info.AssemblyName, "Telephony Events");
                }
                // The 100th call writes a single Error entry in place of its message, and calls
                // past 100 write nothing.
                if (gErrors == 100)
                {
                    EventLog.WriteEntry(My.Application.Info.AssemblyName, "Max number of warnings: 100", EventLogEntryType.Error);
                }
                else if (gErrors <= 100)
                {
                    EventLog.WriteEntry(My.Application.Info.AssemblyName, errl, EventLogEntryType.Warning);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Works like DealError but builds the message from the VB error object, also sends it to
        /// DiagnosticsOutput, and logs under a fixed source and log both named "Telephony", with
        /// the error number as the event id.
        /// </summary>
        public static void delete_HandleError(string sModule, ErrObject oErr)
        {
            gErrors++;
            // For example, module "Dial" with description "Overflow" and source "App" gives
            // "Overflow @ App.Dial".
            sModule = oErr.Description + " @ " + oErr.Source + "." + sModule;
            DiagnosticsOutput(sModule, "", "", "");
            try
            {
                if (!EventLog.SourceExists("Telephony"))
                {
                    EventLog.CreateEventSource("Telephony", "Telephony");
                }
                if (gErrors == 100)
                {
                    EventLog.WriteEntry("Telephony", "Max number of warnings: 100", EventLogEntryType.Error);
                }
                else if (gErrors <= 100)
                {
                    EventLog.WriteEntry("Telephony", sModule, EventLogEntryType.Warning, oErr.Number);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Appends one timestamped line to a per-user log file, joining any non-empty extra texts
        /// with tabs.
        /// </summary>
        internal static void DiagnosticsOutput(string sText1, string sText2 = "", string sText3 = "", string sText4 = "")
        {
            StreamWriter fFile = null;
            if (DiagnosticsOutput_fName == null)
            {
                try
                {
                    var ident = WindowsIdentity.GetCurrent();
                    DiagnosticsOutput_fName = "c:\\temp\\" + ident.Name.Replace(@"\", "_") + ".log";
                }
                catch (Exception)
                {
                    DiagnosticsOutput_fName = "c:\\temp\\ucdiag.log";
                }

            }
            lock (mrDebug)
            {
                // Only non-empty parts are added, so ("a", "", "c") is logged as "a<TAB>c".
                if (Strings.Len(sText2) > 0)
                    sText1 += "\t" + sText2;

                if (Strings.Len(sText3) > 0)
                    sText1 += "\t" + sText3;

                if (Strings.Len(sText4) > 0)
                    sText1 += "\t" + sText4;

                // fFile is a local that starts as null, so each call opens the file in append mode
                // and closes it after writing one line.
                if (fFile == null)
                {
                    try
                    {
                        fFile = new StreamWriter(DiagnosticsOutput_fName, true);
                    }
                    catch (Exception)
                    {
                        fFile = null;
                    }
                    // When the cached path cannot be opened, the path switches for good to
                    // ucdiag.log in the user's temp folder. This second open has no try, so an
                    // error here reaches the caller.
                    if (fFile == null)
                    {
                        DiagnosticsOutput_fName = My.Computer.FileSystem.SpecialDirectories.Temp + "\\ucdiag.log";
                        fFile = new StreamWriter(DiagnosticsOutput_fName, true);
                    }
                }
                if (fFile == null)
                    return;

                fFile.WriteLine(DateAndTime.Now + "  " + sText1);
                fFile.Close();
            }
            // A file over 10,000,000 bytes is deleted, so the next call starts a new one.
            if (File.Exists(DiagnosticsOutput_fName))
            {
                if (FileSystem.FileLen(DiagnosticsOutput_fName) > 10000000) // 10MB
                {
                    FileSystem.Kill(DiagnosticsOutput_fName);
                }
            }
        }

        /// <summary>
        /// Returns a new lowercase GUID. bRaw removes the hyphens, giving 32 hex characters instead
        /// of 36.
        /// </summary>
        internal static string GetGuid(bool bRaw = false)
        {
            string obj2 = null;
            if (bRaw)
            {
                obj2 = Strings.Replace(Guid.NewGuid().ToString().ToLower(), "-", "", 1, -1, CompareMethod.Binary);
            }
            else
            {
                obj2 = Guid.NewGuid().ToString().ToLower();
            }
            return obj2;
        }

        /// <summary>
        /// Converts any value to Int32 and returns 0 on any exception, including a null argument,
        /// whose GetType call throws.
        /// </summary>
        public static int ConvertToInt32(object s)
        {
            try
            {
                switch (Type.GetTypeCode(s.GetType()))
                {
                    // Numeric types go to Convert.ToInt32, which rounds halves to even (2.5 gives
                    // 2) and throws on overflow, so an out-of-range value gives 0.
                    case TypeCode.SByte:
                    case TypeCode.Byte:
                    case TypeCode.Int16:
                    case TypeCode.UInt16:
                    case TypeCode.Int32:
                    case TypeCode.UInt32:
                    case TypeCode.Int64:
                    case TypeCode.UInt64:
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        {
                            return Convert.ToInt32(s);
                        }
                    // Val reads only the leading number, so "12abc" gives 12 and "abc" gives 0.
                    case TypeCode.String:
                        {
                            return Convert.ToInt32(Conversion.Val(s));
                        }
                    case TypeCode.DateTime:
                    default:
                        {
                            return Convert.ToInt32(Conversion.Val(s.ToString()));
                        }
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Case-insensitive: "1", "YES", "TRUE", "ON" and "Y" are true. Any other text is true only
        /// if Val reads a non-zero number from it, so "2" is true and "no" or "abc" is false.
        /// </summary>
        public static bool IsTrue(string txt)
        {
            string str = Strings.UCase(txt);
            if (!(((((str == "1") | (str == "YES")) | (str == "TRUE")) | (str == "ON")) | (str == "Y")))
            {
                return !(Conversion.Val(txt) == 0.0);
            }
            return true;
        }

        /// <summary>
        /// Same word test on the object's string form, with the numeric fallback applied to the
        /// object itself.
        /// </summary>
        public static bool IsTrue(object obj)
        {
            string str = Strings.UCase(Convert.ToString(obj));
            if (!(((((str == "1") | (str == "YES")) | (str == "TRUE")) | (str == "ON")) | (str == "Y")))
            {
                return !(Conversion.Val(obj) == 0.0);
            }
            return true;
        }

        /// <summary>
        /// Gives the opposite of IsTrue(string) for the same text, so unrecognised text such as
        /// "maybe" counts as false and this returns true.
        /// </summary>
        public static bool IsFalse(string txt)
        {
            string str = Strings.UCase(txt);
            if (!(((((str == "1") | (str == "YES")) | (str == "TRUE")) | (str == "ON")) | (str == "Y")))
            {
                return (Conversion.Val(txt) == 0.0);
            }
            return false;
        }

        /// <summary>
        /// Returns the uppercase hex MD5 (32 characters) of the text's UTF-16 little-endian bytes,
        /// or "" for empty input.
        /// </summary>
        public static string delete_EncodeHash(string sText)
        {
            if (Strings.Len(sText) == 0)
            {
                return "";
            }
            Encoder encoder = Encoding.Unicode.GetEncoder();
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            // The array has one byte more than the encoded text, and that trailing zero byte is
            // part of the hashed input, so the result differs from an MD5 of
            // Encoding.Unicode.GetBytes alone.
            byte[] chars = new byte[(sText.Length * 2) + 1];
            encoder.GetBytes(sText.ToCharArray(), 0, sText.Length, chars, 0, true);
            byte[] buffer = provider.ComputeHash(chars);
            StringBuilder builder = new StringBuilder();
            int index = 0;
            while (index <= (buffer.Length - 1))
            {
                builder.Append(buffer[index].ToString("X2"));
                index++;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Same hex MD5 form, but over the bytes of the system default ANSI code page, so non-ASCII
        /// text can hash differently on machines with other code pages.
        /// </summary>
        public static string delete_EncodeHashAscii(string sText)
        {
            if (Strings.Len(sText) == 0)
            {
                return "";
            }
            MD5CryptoServiceProvider provider = new MD5CryptoServiceProvider();
            byte[] buffer = provider.ComputeHash(Encoding.Default.GetBytes(sText));
            StringBuilder builder = new StringBuilder();
            int index = 0;
            while (index <= (buffer.Length - 1))
            {
                builder.Append(buffer[index].ToString("X2"));
                index++;
            }
            return builder.ToString();
        }

        /// <summary>
        /// Replaces each character found in sEncrypt with the one 14 places further on, wrapping
        /// round the end. Characters not in the table are copied unchanged.
        /// </summary>
        public static string EncodeText(string sText)
        {
            string str = "";
            int num2;
            while (Strings.Len(sText) > 0)
            {
                // InStr is 1-based, so num runs from 1 to the table length. A character at
                // position 3 maps to position 17.
                num2 = Strings.InStr(sEncrypt, Strings.Left(sText, 1), CompareMethod.Binary);
                if (num2 > 0)
                {
                    // The doubled literal handles the wrap: a position near the end plus 14 lands
                    // in the second copy, which is the same as counting from the start of the
                    // table.
                    str = str + Strings.Mid("ino]}LyzABab<.>/IKV@pMN[{'J89gh£$%cCDEF0!\"defGH^&*()rstOPQ7WXY#~\\|,?Z12jklm3-_RSTUq456=+uvwxino]}LyzABab<.>/IKV@pMN[{'J89gh£$%cCDEF0!\"defGH^&*()rstOPQ7WXY#~\\|,?Z12jklm3-_RSTUq456=+uvwx", num2 + 14, 1);
                }
                else
                {
                    str = str + Strings.Left(sText, 1);
                }
                sText = Strings.Mid(sText, 2);
            }
            return str;
        }

        /// <summary>
        /// Inverse of EncodeText: each table character moves 14 places back, wrapping round the
        /// start.
        /// </summary>
        public static string DecodeText(string sText)
        {
            string str = "";
            int num;
            while (Strings.Len(sText) > 0)
            {
                num = Strings.InStr(sEncrypt, Strings.Left(sText, 1), CompareMethod.Binary);
                if (num > 0)
                {
                    // Adding the table length before subtracting 14 keeps the index positive. A
                    // character at position 17 reads position length + 3 of the doubled literal,
                    // which holds the same character as position 3, undoing the encoding.
                    str = str + Strings.Mid("ino]}LyzABab<.>/IKV@pMN[{'J89gh£$%cCDEF0!\"defGH^&*()rstOPQ7WXY#~\\|,?Z12jklm3-_RSTUq456=+uvwxino]}LyzABab<.>/IKV@pMN[{'J89gh£$%cCDEF0!\"defGH^&*()rstOPQ7WXY#~\\|,?Z12jklm3-_RSTUq456=+uvwx", (num + Strings.Len(sEncrypt)) - 14, 1);
                }
                else
                {
                    str = str + Strings.Left(sText, 1);
                }
                sText = Strings.Mid(sText, 2);
            }
            return str;
        }

        /// <summary>
        /// Lowercases the text and raises each character whose preceding output character is a
        /// space, hyphen, full stop or "{", or which comes first. With SentencesOnly, only "." and
        /// "{" count. Any text up to and including the first "|" is dropped first.
        /// </summary>
        internal static string Proper(string st, bool SentencesOnly = false)
        {
            string str;
            string str2;
            if (Strings.InStr(st, "|", CompareMethod.Binary) > 0)
            {
                st = Strings.Mid(st, Strings.InStr(st, "|", CompareMethod.Binary) + 1);
            }
            str = "";
            int num = 1;
            while (num <= Strings.Len(st))
            {
                str2 = Strings.Mid(st, num, 1);
                // Putting "." in front of the output so far makes the first character behave as if
                // it followed a full stop. For example, "jean-luc SMITH" becomes "Jean-Luc Smith",
                // and with SentencesOnly "a.b c" becomes "A.B c".
                if (Convert.ToBoolean(Strings.InStr((SentencesOnly ? "" : " -").ToString() + ".{", Strings.Right("." + str, 1), CompareMethod.Binary)))
                {
                    str = str + Strings.UCase(str2);
                }
                else
                {
                    str = str + Strings.LCase(str2);
                }
                num += 1;
            }
            return str;
        }

        /// <summary>
        /// sString2 is a regular expression, not literal text, so metacharacters count.
        /// Occur("a.b", ".") is 3 because "." matches any character, and matches never overlap.
        /// </summary>
        public static int Occur(string sString1, string sString2)
        {
            Regex expression = new Regex(sString2);
            return expression.Matches(sString1).Count;
        }

        /// <summary>
        /// Returns the extension with its dot, or "" when there is none.
        /// </summary>
        public static string delete_FileType(string Filename)
        {
            return Path.GetExtension(Filename);
        }

        /// <summary>
        /// Walks back from the end until it meets "\" or "/", so "c:\dir/file.txt" gives
        /// "file.txt". A name with no separator comes back whole.
        /// </summary>
        public static string FileEnd(string FName)
        {
            string str = "";
            string str2;
            int num2 = Strings.Len(FName);
            for (int i = 1; i <= num2; i++)
            {
                str2 = Strings.Mid(FName, (Strings.Len(FName) - i) + 1, 1);
                if ((Operators.CompareString(str2, @"\", false) == 0) | (Operators.CompareString(str2, "/", false) == 0))
                {
                    return str;
                }
                str = str2 + str;
            }
            return str;
        }

        /// <summary>
        /// Returns everything before the last backslash, without the backslash, so "c:\a\b.xml"
        /// gives "c:\a". Forward slashes are not separators here. Blank input or a name with no
        /// backslash gives "".
        /// </summary>
        public static string FilePath(string FName)
        {
            string str = "";
            if (Strings.Len(Strings.Trim(FName)) == 0)
            {
                return str;
            }
            int num = Strings.Len(FName);
            while ((num >= 1) && (Operators.CompareString(Strings.Mid(FName, num, 1), @"\", false) != 0))
            {
                num += -1;
            }
            str = Strings.Left(FName, Math.Max(0, num - 1));
            return str;
        }

        /// <summary>
        /// Resolves gAppName, gMachineFile and gUserFile. Each path is chosen in this order: the
        /// command-line switch, then a registry override, then environment expansion, then the
        /// default folder with a fallback to a folder named by the branding "PreviousName" text.
        /// </summary>
        public static void LoadSettingsFile(string sAppName)
        {
            string str = Environment.CommandLine;
            // With a case-insensitive "-delaystart" on the command line, only the first call in
            // the process waits five seconds. LoadSettingsFile_bFirst stops the wait from
            // repeating.
            if (Convert.ToBoolean(Strings.InStr(str, "-delaystart", CompareMethod.Text)))
            {
                if (LoadSettingsFile_bFirst)
                {
                    Thread.Sleep(5000);
                }
                LoadSettingsFile_bFirst = false;
            }
            if (Strings.Len(sAppName) == 0)
            {
                sAppName = My.Application.Info.AssemblyName;
            }
            gAppName = Strings.Replace(sAppName, " ", "", 1, -1, CompareMethod.Binary);
            // Adding the switch to the end of the searched string means InStr always finds it.
            // When the switch is absent, the match lies past the real text, so Mid gives "". 0x11
            // is 17, the length of "-machinesettings=".
            gMachineFile = Strings.Trim(Strings.Mid(str, Strings.InStr(str + "-machinesettings=", "-machinesettings=", CompareMethod.Text) + 0x11));
            // Registry.GetValue returns the current value as its default when the value name is
            // missing, and null when the key is missing, so the ?? keeps the command-line path in
            // both cases. A registry value that is present overrides it.
            gMachineFile = Convert.ToString(My.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\UC", "MachineSettings", gMachineFile) ?? gMachineFile) ?? "";
            gMachineFile = Environment.ExpandEnvironmentVariables(gMachineFile);
            if (Strings.Len(gMachineFile) > 0)
            {
                // A quoted path runs to the next quote, so "\"C:\x y\m.xml\" -other" gives C:\x
                // y\m.xml, or to the end if there is no closing quote. An unquoted path stops at
                // the first space, dropping any later switches.
                if (Operators.CompareString(Strings.Left(gMachineFile, 1), "\"", false) == 0)
                {
                    gMachineFile = Strings.Mid(gMachineFile, 2, Strings.InStr(2, gMachineFile + "\"", "\"", CompareMethod.Binary) - 2);
                }
                else
                {
                    gMachineFile = Strings.Left(gMachineFile, Strings.InStr(gMachineFile + " ", " ", CompareMethod.Binary) - 1);
                }
            }
            // The default is the all-users application-data folder. The previous-name folder is
            // used only when the default file is missing and that older file exists.
            if (Strings.Len(gMachineFile) == 0)
            {
                gMachineFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + gAppName + @"\Settings.xml";
                if (!File.Exists(gMachineFile))
                {
                    string sPreviousFile = Strings.Replace(libBranding.GetBrandingText("PreviousName", "UC"), " ", "", 1, -1, CompareMethod.Binary);
                    sPreviousFile = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + sPreviousFile + @"\Settings.xml";
                    if (File.Exists(sPreviousFile))
                    {
                        gMachineFile = sPreviousFile;
                    }
                }
            }
            // Same steps for the user file. 14 is the length of "-usersettings=", and the default
            // sits in the roaming per-user application-data folder.
            gUserFile = Strings.Trim(Strings.Mid(str, Strings.InStr(str + "-usersettings=", "-usersettings=", CompareMethod.Text) + 14));
            gUserFile = Convert.ToString(My.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\Software\\UC", "UserSettings", gUserFile) ?? gUserFile) ?? "";
            gUserFile = Environment.ExpandEnvironmentVariables(gUserFile);
            if (Strings.Len(gUserFile) > 0)
            {
                if (Operators.CompareString(Strings.Left(gUserFile, 1), "\"", false) == 0)
                {
                    gUserFile = Strings.Mid(gUserFile, 2, Strings.InStr(2, gUserFile + "\"", "\"", CompareMethod.Binary) - 2);
                }
                else
                {
                    gUserFile = Strings.Left(gUserFile, Strings.InStr(gUserFile + " ", " ", CompareMethod.Binary) - 1);
                }
            }
            if (Strings.Len(gUserFile) == 0)
            {
                gUserFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + gAppName + @"\Settings.xml";
                if (!File.Exists(gUserFile))
                {
                    string sPreviousUserFile = Strings.Replace(libBranding.GetBrandingText("PreviousName", "UC"), " ", "", 1, -1, CompareMethod.Binary);
                    sPreviousUserFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + sPreviousUserFile + @"\Settings.xml";
                    if (File.Exists(sPreviousUserFile))
                    {
                        gUserFile = sPreviousUserFile;
                    }
                }
            }
        }

        /// <summary>
        /// Resolves both paths, loads each file into its packet, then builds the combined tree. A
        /// missing file leaves the field holding whatever packet it had and creates the folder so
        /// later saves can write.
        /// </summary>
        public static void LoadSettings(string sAppName)
        {
            LoadSettingsFile(sAppName);
            if (File.Exists(gMachineFile))
            {
                xMachineSettings = UCClient.UCDatabase.StringToPacket(My.Computer.FileSystem.ReadAllText(gMachineFile, System.Text.Encoding.Default));
            }
            else
            {
                Directory.CreateDirectory(FilePath(gMachineFile));
            }
            // A packet with no entries is replaced by a fresh root named "Machine", so the tree
            // always has a named root.
            if (xMachineSettings.Count == 0)
            {
                xMachineSettings = new UCClient.dbPacket("Machine");
            }
            if (File.Exists(gUserFile))
            {
                xUserSettings = UCClient.UCDatabase.StringToPacket(My.Computer.FileSystem.ReadAllText(gUserFile, System.Text.Encoding.Default));
            }
            else
            {
                Directory.CreateDirectory(FilePath(gUserFile));
            }
            if (xUserSettings.Count == 0)
            {
                xUserSettings = new UCClient.dbPacket("User");
            }
            // Both trees are attached under a new combined root. The fields then point at what
            // get_SubPacket returns from that root, so later reads and writes go through the
            // combined tree's children.
            xCombinedSettings = new UCClient.dbPacket("Settings");
            xCombinedSettings.set_SubPacket("Machine", true, xMachineSettings);
            xCombinedSettings.set_SubPacket("User", true, xUserSettings);
            xMachineSettings = xCombinedSettings.get_SubPacket("Machine", false);
            xUserSettings = xCombinedSettings.get_SubPacket("User", false);
        }

        /// <summary>
        /// Loads the two trees from the default folders of the given name without changing
        /// gMachineFile or gUserFile and without creating folders. Later saves still write to the
        /// paths chosen before. An empty name returns at once and changes nothing.
        /// </summary>
        public static void LoadLegacySettings(string sAppName)
        {
            string str7;
            if (Strings.Len(sAppName) == 0)
            {
                return;
            }
            sAppName = Strings.Replace(sAppName, " ", "", 1, -1, CompareMethod.Binary);
            string sFilename = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\" + sAppName + @"\Settings.xml";
            if (File.Exists(sFilename))
            {
                xMachineSettings = UCClient.UCDatabase.StringToPacket(My.Computer.FileSystem.ReadAllText(sFilename, System.Text.Encoding.Default));
            }
            if (xMachineSettings.Count == 0)
            {
                xMachineSettings = new UCClient.dbPacket("Machine");
            }
            str7 = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + sAppName + @"\Settings.xml";
            if (File.Exists(str7))
            {
                xUserSettings = UCClient.UCDatabase.StringToPacket(My.Computer.FileSystem.ReadAllText(str7, System.Text.Encoding.Default));
            }
            if (xUserSettings.Count == 0)
            {
                xUserSettings = new UCClient.dbPacket("User");
            }
            xCombinedSettings = new UCClient.dbPacket("Settings");
            xCombinedSettings.set_SubPacket("Machine", true, xMachineSettings);
            xCombinedSettings.set_SubPacket("User", true, xUserSettings);
            xMachineSettings = xCombinedSettings.get_SubPacket("Machine", false);
            xUserSettings = xCombinedSettings.get_SubPacket("User", false);
        }

        /// <summary>
        /// Reads a value by a path such as "\User\Window\Left". A leading backslash is dropped, and
        /// the first segment is compared in upper case.
        /// </summary>
        internal static object GetSetting(string sName, object oDefault = null)
        {
            object obj2;
            if (Strings.Left(sName, 1) == @"\")
            {
                sName = Strings.Mid(sName, 2);
            }
            // Adding "\" to the end makes InStr always find a separator. For "User\Window\Left"
            // the first segment is "USER" and the remainder "Window\Left" is looked up in the user
            // tree. A bare "Machine" leaves an empty remainder.
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "USER")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                obj2 = xUserSettings.get_Value(sName, oDefault);
            }
            else if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "MACHINE")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                obj2 = xMachineSettings.get_Value(sName, oDefault);
            }
            else
            {
                // A path with neither prefix is looked up whole in the user tree.
                obj2 = xUserSettings.get_Value(sName, oDefault);
            }
            return obj2;
        }

        /// <summary>
        /// Same routing as GetSetting, but returns the sub-packet at the path. bCanCreate is passed
        /// through to get_SubPacket.
        /// </summary>
        internal static UCClient.dbPacket GetSettingPacket(string sName, bool bCanCreate = false)
        {
            if (Strings.Left(sName, 1) == @"\")
            {
                sName = Strings.Mid(sName, 2);
            }
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "USER")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                return xUserSettings.get_SubPacket(sName, bCanCreate);
            }
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "MACHINE")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                return xMachineSettings.get_SubPacket(sName, bCanCreate);
            }
            return xUserSettings.get_SubPacket(sName, bCanCreate);
        }

        /// <summary>
        /// Stores the value in the routed tree and then writes that whole tree to its file as
        /// OuterXml in the default ANSI encoding. When the file path is empty, the change stays in
        /// memory only.
        /// </summary>
        public static void SaveSetting(string sName, object oValue)
        {
            if (Strings.Left(sName, 1) == @"\")
            {
                sName = Strings.Mid(sName, 2);
            }
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "USER")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                xUserSettings.set_Value(sName, true, oValue);
                if (Strings.Len(gUserFile) > 0)
                {
                    // In the user branch a failed write only goes to the console, so the in-memory
                    // value and the file can differ afterwards.
                    try
                    {
                        My.Computer.FileSystem.WriteAllText(gUserFile, xUserSettings.OuterXml, false, System.Text.Encoding.Default);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine(exception.ToString());
                    }
                }
            }
            else if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "MACHINE")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                xMachineSettings.set_Value(sName, true, oValue);
                if (Strings.Len(gMachineFile) > 0)
                {
                    // The machine write itself is outside the try, so an I/O error reaches the
                    // caller. Only the permission step below is guarded.
                    My.Computer.FileSystem.WriteAllText(gMachineFile, xMachineSettings.OuterXml, false, System.Text.Encoding.Default);
                    try
                    {
                        // Users get full control of the machine settings file.
                        FileSecurity oSecurity = File.GetAccessControl(gMachineFile);
                        // The rule is added again on every machine save, so processes running
                        // without elevation can later rewrite the shared file.
                        oSecurity.AddAccessRule(new FileSystemAccessRule("Users", FileSystemRights.FullControl, AccessControlType.Allow));
                        File.SetAccessControl(gMachineFile, oSecurity);
                    }
                    catch (Exception exception2)
                    {
                        Console.WriteLine(exception2.ToString());
                    }
                }
            }
            else
            {
                // An unprefixed name goes to the user tree, matching GetSetting, and its write has
                // no try.
                xUserSettings.set_Value(sName, true, oValue);
                if (Strings.Len(gUserFile) > 0)
                {
                    My.Computer.FileSystem.WriteAllText(gUserFile, xUserSettings.OuterXml, false, System.Text.Encoding.Default);
                }
            }
        }

        /// <summary>
        /// Deletes a path from one tree and writes that tree back. A "User" prefix routes to the
        /// user tree, and every other path goes to the machine tree.
        /// </summary>
        public static void RemoveSetting(string sName)
        {
            if (Strings.Left(sName, 1) == @"\")
            {
                sName = Strings.Mid(sName, 2);
            }
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "USER")
            {
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
                xUserSettings.Remove(sName);
                My.Computer.FileSystem.WriteAllText(gUserFile, xUserSettings.OuterXml, false);
            }
            else
            {
                xMachineSettings.Remove(sName);
                My.Computer.FileSystem.WriteAllText(gMachineFile, xMachineSettings.OuterXml, false);
            }
        }

        /// <summary>
        /// Merges Packet into the sub-packet sName\Packet.Name, creating it if needed, then saves
        /// the tree it landed in. For example, sName "User\Profiles" with a packet named "Home"
        /// merges into "Profiles\Home" of the user tree.
        /// </summary>
        public static void MergeSettings(string sName, UCClient.dbPacket Packet)
        {
            UCClient.dbPacket dbPacket = null;
            bool storeInUserFile = false;
            // An empty sName gives "\Home". The leading backslash is stripped below, and because
            // "Home" has no prefix it is used whole as a path in the user tree.
            sName = sName + @"\" + Packet.Name;
            if (Strings.Left(sName, 1) == @"\")
            {
                sName = Strings.Mid(sName, 2);
            }
            if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "USER")
            {
                dbPacket = xUserSettings;
                storeInUserFile = true;
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
            }
            else if (Strings.UCase(Strings.Left(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) - 1))) == "MACHINE")
            {
                dbPacket = xMachineSettings;
                sName = Strings.Mid(sName, checked(Strings.InStr(sName + @"\", @"\", CompareMethod.Binary) + 1));
            }
            else
            {
                dbPacket = xUserSettings;
                storeInUserFile = true;
            }
            // When the path was only "Machine" or "User", the remainder is empty and the packet
            // merges straight into that tree's root.
            if (Strings.Len(sName) > 0)
            {
                dbPacket = dbPacket.get_SubPacket(sName, true);
            }
            if (dbPacket != null)
            {
                dbPacket.Merge(Packet, false);
            }
            // storeInUserFile follows the routed tree, so only the file whose tree changed is
            // written.
            if (storeInUserFile)
            {
                My.Computer.FileSystem.WriteAllText(gUserFile, xUserSettings.OuterXml, false, System.Text.Encoding.Default);
            }
            else
            {
                My.Computer.FileSystem.WriteAllText(gMachineFile, xMachineSettings.OuterXml, false, System.Text.Encoding.Default);
            }
        }

        /// <summary>
        /// Gives each character's code as two lowercase hex digits plus a space, so "AB" gives "41
        /// 42 ". Codes above 0xFF keep only their last two digits.
        /// </summary>
        public static string delete_GetHex(string h)
        {
            string str = "";
            while (Convert.ToBoolean(Strings.Len(h)))
            {
                str = str + Strings.Right("0" + Conversion.Hex(Strings.AscW(h)), 2) + " ";
                h = Strings.Mid(h, 2);
            }
            return Strings.LCase(str);
        }

        /// <summary>
        /// Byte overload, in uppercase hex. With the defaults, bytes {1, 2, 255} give "01 02 FF ".
        /// </summary>
        internal static string delete_GetHex(byte[] Bytes, int iStart = 0, int iLength = 0)
        {
            string str = "";
            if (iLength == 0)
            {
                iLength = (Bytes.Length - 1) + iStart;
            }
            int num3 = iStart + iLength;
            for (int i = iStart; i <= num3; i++)
            {
                str = str + Strings.Right("0" + Conversion.Hex(Bytes[i]), 2) + " ";
            }
            return str;
        }

        /// <summary>
        /// Int overload. Each value is padded to eight uppercase hex digits and followed by a
        /// space.
        /// </summary>
        internal static string delete_GetHex(int[] ints, int iStart = 0, int iLength = 0)
        {
            string str = "";
            if (iLength == 0)
            {
                iLength = (ints.Length - 1) + iStart;
            }
            int num3 = iStart + iLength - 1;
            for (int i = iStart; i <= num3; i++)
            {
                str = str + Strings.Right("00000000" + Conversion.Hex(ints[i]), 8) + " ";
            }
            return str;
        }

        /// <summary>
        /// Parses text in the "41 42 43" form, three characters per byte. A length of 8 gives (8 +
        /// 1) / 3 = 3 bytes, read from positions 1, 4 and 7 as "&amp;h" hex pairs.
        /// </summary>
        public static byte[] delete_SetHex(string h)
        {
            byte[] Bytes = new byte[ConvertToInt32(((Strings.Len(h) + 1) / 3) - 1) + 1];
            for (int i = 0; i <= (Bytes.Length - 1); i++)
            {
                Bytes[i] = Convert.ToByte(Conversion.Val("&h" + Strings.Mid(h, (i * 3) + 1, 2)));
            }
            return Bytes;
        }

        public static bool delete_Exist(string fn)
        {
            return File.Exists(fn);
        }

        /// <summary>
        /// Turns a date into short relative text. A TimeSpan comes back as ToString, an empty
        /// string gives "", and any other value goes through Convert.ToDateTime, which throws on
        /// text it cannot parse.
        /// </summary>
        internal static string NiceDateTime(object dDate, bool bDateOnly = false)
        {
            DateTime time;
            if (dDate is DateTime)
            {
                time = (DateTime)dDate;
            }
            else
            {
                if (dDate is TimeSpan)
                {
                    return dDate.ToString();
                }
                if (Strings.Len(dDate.ToString() ?? "") == 0)
                {
                    return "";
                }
                time = Convert.ToDateTime(dDate);
            }
            // Checks run from nearest to farthest: today (short time, or "Today" with bDateOnly),
            // yesterday, tomorrow, weekday name, "ddd dd" within the current month, "dd MMM"
            // within the current year, and otherwise the short date.
            if (time.Date == DateTime.Today)
            {
                if (bDateOnly)
                {
                    return "Today";
                }
                return Strings.Format(time, "t");
            }
            if (time.Date == DateAndTime.DateAdd(DateInterval.Day, -1.0, DateTime.Today))
            {
                return "Yesterday";
            }
            if (time.Date == DateAndTime.DateAdd(DateInterval.Day, 1.0, DateTime.Today))
            {
                return "Tomorrow";
            }
            // This weekday band compares the full timestamp, not just its date, with the midnights
            // two and seven days before or after today.
            if (((time <= DateAndTime.DateAdd(DateInterval.Day, -2.0, DateTime.Today)) & (time >= DateAndTime.DateAdd(DateInterval.Day, -7.0, DateTime.Today))) | ((time >= DateAndTime.DateAdd(DateInterval.Day, 2.0, DateTime.Today)) & (time <= DateAndTime.DateAdd(DateInterval.Day, 7.0, DateTime.Today))))
            {
                return Strings.Format(time, "dddd");
            }
            if (DateAndTime.Year(time) == DateAndTime.Year(DateAndTime.Now) & DateAndTime.Month(time) == DateAndTime.Month(DateAndTime.Now))
            {
                return Strings.Format(time, "ddd dd");
            }
            if (DateAndTime.Year(time) == DateAndTime.Year(DateAndTime.Now))
            {
                return Strings.Format(time, "dd MMM");
            }
            return Strings.Format(time, "d");
        }

        /// <summary>
        /// DateTime(1, 1, 1) marks a missing end, and those checks use the original values, before
        /// any conversion to local time. A start of today 09:00 with an end of tomorrow 00:00 gives
        /// "Today, 09:00 -&gt; 23:59" in the local short-time format.
        /// </summary>
        internal static string NiceDateTimeRange(DateTime dFromOrig, DateTime dToOrig, bool bLocalize)
        {
            DateTime time = dFromOrig;
            DateTime time2 = dToOrig;
            if (bLocalize)
            {
                time = time.ToLocalTime();
                time2 = time2.ToLocalTime();
            }
            string str = "";
            if (dFromOrig != new DateTime(1, 1, 1))
            {
                str = NiceDateTime(time, true) + ",";
                str = str + " " + Strings.Format(time, "t");
            }
            // The arrow appears whenever either end is set, so an open start gives " -> ..." and
            // an open end gives "... ->".
            if (dFromOrig != new DateTime(1, 1, 1) || dToOrig != new DateTime(1, 1, 1))
            {
                str += " ->";
            }
            // An end after year 2999 is treated as open, so the arrow is shown without an end
            // time.
            if ((dToOrig != new DateTime(1, 1, 1)) && (dToOrig.Year <= 2999))
            {
                // An end at exactly midnight moves back one second, so the range ends at 23:59 of
                // the day before. The end date is shown only when it differs from the start date.
                if ((time2.Hour == 0) & (time2.Minute == 0))
                {
                    time2 = DateAndTime.DateAdd(DateInterval.Second, -1.0, time2);
                }
                if (time.Date != time2.Date)
                {
                    str = str + " " + NiceDateTime(time2, true) + ",";
                }
                str = str + " " + Strings.Format(time2, "t");
            }
            return str;
        }

        /// <summary>
        /// Formats a count of seconds in at most iPlaces units (hours, minutes, seconds). Units
        /// before the last are truncated, and the last one is rounded.
        /// </summary>
        internal static string NiceDuration(int iDuration, int iPlaces = 2, bool bAbbreviated = false)
        {
            string str = "";
            int num2 = 0;
            // 0xe10 is 3600. Both thresholds are strict, so exactly 3600 or 60 seconds is counted
            // in the next smaller unit.
            if (iDuration > 0xe10)
            {
                // With 3725 seconds and 2 places: hours = Int(1.03) = 1, leaving 125 seconds and 1
                // place. Minutes = Round(2.08) = 2, so no places remain for seconds. The result is
                // "1 hour, 2 mins", or "1h 2m" when abbreviated.
                num2 = ConvertToInt32((iPlaces == 1) ? Math.Round((double)(((double)iDuration) / 3600.0)) : Conversion.Int((double)(((double)iDuration) / 3600.0)));
                if (bAbbreviated)
                {
                    str = num2 + "h ";
                }
                else
                {
                    str = Conversions.ToString((num2 == 1) ? "1 hour, " : (num2 + " hours, "));
                }
                iDuration %= 0xe10;
                iPlaces--;
            }
            if ((iDuration > 60) & (iPlaces > 0))
            {
                num2 = ConvertToInt32((iPlaces == 1) ? Math.Round((double)(((double)iDuration) / 60.0)) : Conversion.Int((double)(((double)iDuration) / 60.0)));
                if (bAbbreviated)
                {
                    str = str + num2 + "m ";
                }
                else
                {
                    str = str + ((num2 == 1) ? "1 min, " : (num2 + " mins, ")).ToString();
                }
                iDuration %= 60;
                iPlaces--;
            }
            if (iPlaces > 0)
            {
                if (bAbbreviated)
                {
                    str = str + iDuration + "s ";
                }
                else
                {
                    str = str + ((iDuration == 1) ? "1 sec, " : (iDuration + " secs, ")).ToString();
                }
            }
            // Removes the trailing separator: one space in abbreviated form, ", " otherwise.
            if (bAbbreviated)
            {
                return Strings.Left(str, Strings.Len(str) - 1);
            }
            return Strings.Left(str, Strings.Len(str) - 2);
        }

        /// <summary>
        /// Cuts the text at its first NUL character, then trims spaces, so "abc\0xyz" gives "abc".
        /// Text without a NUL is only trimmed.
        /// </summary>
        public static string ZTrim(string sText)
        {
            return Strings.Trim(Strings.Left(sText, Strings.InStr(sText + Strings.ChrW(0), Strings.ChrW(0).ToString(), CompareMethod.Binary) - 1));
        }

        /// <summary>
        /// Loads an assembly by name and creates the named class, ignoring case.
        /// </summary>
        public static object delete_CreateNetObject(string sAssembly, string sClass)
        {
            return Assembly.Load(sAssembly).CreateInstance(sClass, true);
        }

        /// <summary>
        /// Creates an instance of a class from an assembly file. Assembly.LoadFile needs an
        /// absolute path. A missing file returns null without logging.
        /// </summary>
        public static object CreateNetObjectFrom(string sAssembly, string sClass)
        {
            Assembly assembly = null;
            if (File.Exists(sAssembly) == false)
            {
                return null;
            }
            try
            {
                assembly = Assembly.LoadFile(sAssembly);
                // Only types with a public parameterless constructor are created. An unknown type
                // name makes GetType return null, the next call throws, and the catch logs the
                // error and returns null.
                if (assembly.GetType(sClass, false, true).GetConstructor(Type.EmptyTypes) != null)
                {
                    return assembly.CreateInstance(sClass, true);
                }
                return null;
            }
            catch (Exception e)
            {
                DealError(e.Message + " @ CreateNetObjectFrom");
                return null;
            }
        }

        /// <summary>
        /// Keeps digits, "*" and "#", stopping at the first carriage return. Without AllowSpace,
        /// "+44 (0) 20-7" gives "440207".
        /// </summary>
        internal static string DigitsOnly(string txt, bool AllowSpace = false)
        {
            string str = "";
            while (Strings.Len(txt) > 0)
            {
                if (Strings.AscW(Strings.Left(txt, 1)) == 13)
                {
                    break;
                }
                if (Strings.InStr("0123456789*#", Strings.Left(txt, 1), CompareMethod.Binary) > 0)
                {
                    str = str + Strings.Left(txt, 1);
                }
                // With AllowSpace, the characters . ( ) + - ; are kept only when the next
                // non-space character within the following ten is a digit. The appended "x" makes
                // an empty look-ahead count as no digit. "+44 (0) 20-7" is then kept as it is.
                if (AllowSpace && (Strings.InStr(@".()+-;", Strings.Left(txt, 1), CompareMethod.Binary) > 0) && (Strings.InStr("0123456789", Strings.Left(Strings.Trim(Strings.Mid(txt, 2, 10)) + "x", 1), CompareMethod.Binary) > 0))
                {
                    str = str + Strings.Left(txt, 1);
                }
                // A space is added only when the output so far does not end in one, so runs of
                // spaces collapse to one and a leading space is never added.
                if (AllowSpace && (Operators.CompareString(Strings.Left(txt, 1), " ", false) == 0) && (Operators.CompareString(Strings.Right(" " + str, 1), " ", false) != 0))
                {
                    str = str + " ";
                }
                txt = Strings.Mid(txt, 2);
            }
            return str;
        }

        /// <summary>
        /// Joins the runs of letters and digits with commas, in upper case by default. "Hi, there!"
        /// gives "HI,THERE", and a leading separator gives a leading comma, as " a" gives ",A".
        /// </summary>
        public static string WordsOnly(string txt, bool bForceUpper = true)
        {
            string str = "";
            bool flag = false;
            if (bForceUpper)
            {
                txt = Strings.UCase(txt);
            }
            for (flag = true; Strings.Len(txt) > 0; txt = Strings.Mid(txt, 2))
            {
                if (char.IsLetterOrDigit(Strings.Left(txt, 1)[0]))
                {
                    if (!flag)
                    {
                        str = str + ",";
                    }
                    str = str + Strings.Left(txt, 1);
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            return str;
        }

        /// <summary>
        /// Selects the first item whose text starts with sText, ignoring case. An empty sText
        /// matches the first item. With no match, the text is put in the edit box instead.
        /// </summary>
        public static void SetComboText(ComboBox cmb, string sText)
        {
            int num2 = cmb.Items.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                if (Strings.UCase(Strings.Left(cmb.Items[i].ToString(), Strings.Len(sText))) == Strings.UCase(sText))
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
            cmb.Text = sText;
        }

        /// <summary>
        /// Selects the item whose dbPacket Id equals sId, ignoring case, so every item must be a
        /// dbPacket or the cast throws.
        /// </summary>
        public static void SetComboId(ComboBox cmb, string sId)
        {
            int num2 = cmb.Items.Count - 1;
            for (int i = 0; i <= num2; i++)
            {
                if (Operators.CompareString(Strings.UCase(((UCClient.dbPacket)cmb.Items[i]).Id), Strings.UCase(sId), false) == 0)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
            // "*" with no matching Id selects the first item, or clears the selection when the
            // list is empty, since Math.Min(0, -1) is -1. Any other missing Id clears the
            // selection.
            if (Operators.CompareString(sId, "*", false) == 0)
            {
                cmb.SelectedIndex = Math.Min(0, cmb.Items.Count - 1);
            }
            else
            {
                cmb.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Returns "" when nothing is selected, and otherwise the Id of the selected dbPacket.
        /// </summary>
        public static string GetComboId(ComboBox cmb)
        {
            if (cmb.SelectedItem == null)
            {
                return "";
            }
            return ((UCClient.dbPacket)cmb.SelectedItem).Id;
        }

        /// <summary>
        /// Decompresses a gzip file into "&lt;name&gt;.tmp" and returns that temp file's text,
        /// deleting the temp file afterwards. An old temp file is removed first, because the chunks
        /// are appended to it.
        /// </summary>
        public static string delete_UncompressFile(string sFilename)
        {
            FileStream stream = null;
            int num;
            byte[] buffer = new byte[1];
            stream = new FileStream(sFilename, FileMode.Open, FileAccess.Read, FileShare.Read);
            GZipStream stream2 = new GZipStream(stream, CompressionMode.Decompress, false);
            num = 1;
            if (File.Exists(sFilename + ".tmp"))
            {
                FileSystem.Kill(sFilename + ".tmp");
            }
            while (num > 0)
            {
                // Each pass reads up to 100,001 - 100 = 99,901 bytes and trims the buffer to the
                // count read. The loop ends after a read returns 0, which appends nothing.
                buffer = new byte[100001];
                num = 0;
                num = stream2.Read(buffer, 0, buffer.Length - 100);
                System.Array.Resize<byte>(ref buffer, num);
                My.Computer.FileSystem.WriteAllBytes(sFilename + ".tmp", buffer, true);
            }
            stream2.Close();
            stream.Close();
            string str = My.Computer.FileSystem.ReadAllText(sFilename + ".tmp");
            FileSystem.Kill(sFilename + ".tmp");
            return str;
        }

        /// <summary>
        /// Writes the bytes only when the file is missing or its length differs, so a file of the
        /// same size with different content is left alone.
        /// </summary>
        public static void delete_FileUpdate(string fName, byte[] byt)
        {
            if (File.Exists(fName) == false || FileSystem.FileLen(fName) != byt.Length)
            {
                FileStream fStream = new FileStream(fName, FileMode.Create);
                fStream.Write(byt, 0, byt.Length);
                fStream.Close();
            }
        }

        /// <summary>
        /// Overwrites each UTF-8 match of sSearch in src in place, starting at the first byte of
        /// the match. The array never changes length, so replacement and search text need the same
        /// byte count to keep the surrounding data unchanged.
        /// </summary>
        public static void delete_ReplaceBytes(byte[] src, string sSearch, string sReplace)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(sSearch);
            byte[] buffer2 = Encoding.UTF8.GetBytes(sReplace);
            int num = 0;
            int index = 0;
            while (index <= src.Length - 1)
            {
                if (src[index] == bytes[num])
                {
                    if (num == bytes.Length - 1)
                    {
                        Buffer.BlockCopy(buffer2, 0, src, index - num, buffer2.Length);
                        num = 0;
                    }
                    else
                    {
                        num++;
                    }
                }
                else
                {
                    num = 0;
                }
                index++;
            }
        }

        /// <summary>
        /// Diagnostic log path, set on the first DiagnosticsOutput call and switched to the temp
        /// folder if opening it fails.
        /// </summary>
        private static string DiagnosticsOutput_fName = null;
        /// <summary>
        /// Cleared after the first -delaystart wait, so later LoadSettingsFile calls do not sleep.
        /// </summary>
        private static bool LoadSettingsFile_bFirst = true;
    }
}
