using System.Configuration;
using System.Windows.Forms;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.MyServices;

namespace UCClientUI.My
{
    /// <summary>
    /// The VB "My" objects of the program: one Computer and one ApplicationBase of the
    /// Microsoft.VisualBasic runtime, shared by every My.* shortcut.
    /// </summary>
    public static class MyProject
    {
        private static Microsoft.VisualBasic.Devices.Computer m_Computer;
        private static ApplicationBase m_Application;

        public static Microsoft.VisualBasic.Devices.Computer Computer
        {
            get
            {
                if (m_Computer == null)
                    m_Computer = new Microsoft.VisualBasic.Devices.Computer();
                return m_Computer;
            }
        }

        /// <summary>
        /// Info describes the entry (exe) assembly, so DirectoryPath is the program's folder and
        /// AssemblyName the exe's name.
        /// </summary>
        public static ApplicationBase Application
        {
            get
            {
                if (m_Application == null)
                    m_Application = new ApplicationBase();
                return m_Application;
            }
        }
    }

    /// <summary>
    /// My.Computer: the file system, registry, clipboard and primary screen.
    /// </summary>
    public static class Computer
    {
        public static FileSystemProxy FileSystem
        {
            get { return MyProject.Computer.FileSystem; }
        }

        public static RegistryProxy Registry
        {
            get { return MyProject.Computer.Registry; }
        }

        public static ClipboardProxy Clipboard
        {
            get { return MyProject.Computer.Clipboard; }
        }

        public static Screen Screen
        {
            get { return MyProject.Computer.Screen; }
        }
    }

    /// <summary>
    /// My.Application: the assembly information of the running program.
    /// </summary>
    public static class Application
    {
        public static AssemblyInfo Info
        {
            get { return MyProject.Application.Info; }
        }
    }

    /// <summary>
    /// My.Settings: the user settings of the program, read and written by name.
    /// </summary>
    public static class Settings
    {
        public static MySettings Default
        {
            get { return MySettings.Default; }
        }

        public static object Item(string propertyName)
        {
            return MySettings.Default[propertyName];
        }

        public static void set_Item(string propertyName, object value)
        {
            MySettings.Default[propertyName] = value;
        }

        public static void Save()
        {
            MySettings.Default.Save();
        }
    }

    /// <summary>
    /// The user-scoped settings, kept in the user's user.config between runs.
    /// </summary>
    public sealed class MySettings : ApplicationSettingsBase
    {
        private static MySettings defaultInstance = (MySettings)Synchronized(new MySettings());

        public static MySettings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Widths of the message history grid's columns, comma separated ("ColWidth" + "Message").
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ColWidthMessage
        {
            get { return (string)this["ColWidthMessage"]; }
            set { this["ColWidthMessage"] = value; }
        }

        /// <summary>
        /// Where the preview window opens: screen index * 4 + corner (2 if right, + 1 if bottom).
        /// The default 3 is the bottom right corner of the first screen.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("3")]
        public int PreviewLoc
        {
            get { return (int)this["PreviewLoc"]; }
            set { this["PreviewLoc"] = value; }
        }
    }
}
