using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Phone;
using UCClient;
using UCClientUI;
using Xunit;

namespace UCClientUI.Tests
{
	/// <summary>
	/// Starts the program once for all tests, the way the start does it (Phone.Program.Start), against
	/// the stand-in server, with the user's settings in a folder of its own.
	/// </summary>
	public class StartFixture
	{
		public MainForm Main;

		public StartFixture()
		{
			string sHome = Path.Combine(Path.GetTempPath(), "ucclientui-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(sHome);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", sHome);
			if (File.Exists(Program.SettingsFile(true)))
				File.Delete(Program.SettingsFile(true));
			Main = Program.Start();
			Main.Show();
			Assert.True(Pump(() => UCClientUi.gSession.Connected && Main.CallList.Controls.Count > 0 && IsReady(), 30000), "the program did not sign in to the stand-in server");
		}

		private bool IsReady()
		{
			return (bool)typeof(MainForm).GetField("m_Ready", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Main);
		}

		/// <summary>
		/// A field of the object or of one of its base classes, public or not.
		/// </summary>
		public static object Field(object o, string sName)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(sName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, sName);
		}

		/// <summary>
		/// Calls a method of the object or of one of its base classes, public or not, by name and
		/// number of arguments (an event handler, say).
		/// </summary>
		public static object Call(object o, string sMethod, params object[] aArgs)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == sMethod && x.GetParameters().Length == aArgs.Length);
				if (m != null)
					return m.Invoke(o, aArgs);
			}
			throw new MissingMethodException(o.GetType().Name, sMethod);
		}

		/// <summary>
		/// Raises a control's event the way Windows Forms does (OnClick, OnLeave, OnDragDrop...).
		/// </summary>
		public static void Raise(Control c, string sOnEvent, EventArgs e)
		{
			MethodInfo m = null;
			for (Type t = c.GetType(); m == null && t != null; t = t.BaseType)
				m = t.GetMethod(sOnEvent, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, new[] { e.GetType() }, null);
			m.Invoke(c, new object[] { e });
		}

		public static void Click(Control c)
		{
			Raise(c, "OnClick", EventArgs.Empty);
		}

		/// <summary>
		/// Runs the message loop until the condition holds or the time is up.
		/// </summary>
		public static bool Pump(Func<bool> fDone, int iMilliseconds = 5000)
		{
			DateTime dEnd = DateTime.Now.AddMilliseconds(iMilliseconds);
			while (DateTime.Now < dEnd)
			{
				Application.DoEvents();
				if (fDone())
					return true;
				System.Threading.Thread.Sleep(20);
			}
			Application.DoEvents();
			return fDone();
		}
	}

	[CollectionDefinition("Program")]
	public class ProgramCollection : ICollectionFixture<StartFixture>
	{
	}
}
