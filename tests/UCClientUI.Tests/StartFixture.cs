using System;
using System.IO;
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
