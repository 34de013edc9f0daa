using System;
using System.IO;
using UCClient;
using UCClientUI;
using Xunit;

namespace UCClientUI.Tests
{
	/// <summary>
	/// The program's settings code (src/Common.cs) on the dbPacket replacement: the machine and user
	/// files are found, loaded, read, saved, merged and pruned. The settings are the running
	/// program's, so they are put back afterwards.
	/// </summary>
	[Collection("Program")]
	public class SettingsTests
	{
		public SettingsTests(StartFixture oStart)
		{
		}

		private static dbPacket File(string sFile)
		{
			return UCDatabase.StringToPacket(System.IO.File.ReadAllText(sFile));
		}

		[Fact]
		public void SettingsLoadSaveMergeAndRemoveThroughTheFiles()
		{
			dbPacket xMachine = Common.xMachineSettings, xUser = Common.xUserSettings, xCombined = Common.xCombinedSettings;
			string sAppName = Common.gAppName, sMachineFile = Common.gMachineFile, sUserFile = Common.gUserFile;
			string sApp = "Settings Test " + Guid.NewGuid().ToString("N").Substring(0, 8);
			string sMachineDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), sApp.Replace(" ", ""));
			string sUserDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), sApp.Replace(" ", ""));
			try
			{
				// The files are found under the product's name without spaces.
				Directory.CreateDirectory(sMachineDir);
				Directory.CreateDirectory(sUserDir);
				System.IO.File.WriteAllText(Path.Combine(sMachineDir, "Settings.xml"), "<Machine><Server>srv1</Server><UserMode>SIMPLE</UserMode></Machine>");
				System.IO.File.WriteAllText(Path.Combine(sUserDir, "Settings.xml"), "<User><Username>bob</Username><Interface><Lync>0</Lync><Preview>1</Preview></Interface>" +
					"<Hotkey><Key id=\"Dial\">121</Key><Key id=\"Answer\">122</Key></Hotkey></User>");
				Common.LoadSettings(sApp);
				Assert.Equal(sApp.Replace(" ", ""), Common.gAppName);

				// Read: a MACHINE or USER first segment picks the store (any case); no prefix is the user's.
				Assert.Equal("srv1", Common.GetSetting("Machine\\Server"));
				Assert.Equal("0", Common.GetSetting("\\USER\\Interface\\Lync"));
				Assert.Equal("1", Common.GetSetting("Interface\\Preview"));
				Assert.Equal("122", Common.GetSetting("User\\Hotkey\\!Answer"));
				Assert.Equal("NT", Common.GetSetting("Machine\\Missing", "NT"));
				Assert.Equal("bob", Common.xCombinedSettings.get_Value("User\\Username"));

				// Save: the value is set in the packet and its file is rewritten at once.
				Common.SaveSetting("User\\Interface\\Sound", "ding.wav");
				Common.SaveSetting("Machine\\Server", "srv2");
				Assert.Equal("ding.wav", File(Common.gUserFile).get_Value("Interface\\Sound"));
				Assert.Equal("srv2", File(Common.gMachineFile).get_Value("Server"));
				Assert.Equal("srv2", Common.xCombinedSettings.get_Value("Machine\\Server"));

				// Merge: the packet goes under the path plus its own name; what it lacks stays.
				dbPacket xInterface = new dbPacket("Interface");
				xInterface.set_Value("Lync", null, "1");
				xInterface.set_Value("MessageSound", null, "msg.wav");
				Common.MergeSettings("User", xInterface);
				dbPacket xSaved = File(Common.gUserFile);
				Assert.Equal("1", xSaved.get_Value("Interface\\Lync"));
				Assert.Equal("msg.wav", xSaved.get_Value("Interface\\MessageSound"));
				Assert.Equal("1", xSaved.get_Value("Interface\\Preview"));
				Assert.Equal("ding.wav", xSaved.get_Value("Interface\\Sound"));

				// Remove: USER paths from the user's file, any other from the machine's.
				Common.RemoveSetting("User\\Interface\\Sound");
				Common.RemoveSetting("UserMode");
				Assert.False(File(Common.gUserFile).HasSubPacket("Interface\\Sound"));
				Assert.True(File(Common.gUserFile).HasSubPacket("Interface\\Lync"));
				Assert.False(File(Common.gMachineFile).HasSubPacket("UserMode"));
				Assert.Equal("srv2", File(Common.gMachineFile).get_Value("Server"));

				// Loaded again from the files, the settings are as saved.
				Common.LoadSettings(sApp);
				Assert.Equal("msg.wav", Common.GetSetting("User\\Interface\\MessageSound"));
				Assert.Equal("", Common.GetSetting("Machine\\UserMode"));
			}
			finally
			{
				Common.xMachineSettings = xMachine;
				Common.xUserSettings = xUser;
				Common.xCombinedSettings = xCombined;
				Common.gAppName = sAppName;
				Common.gMachineFile = sMachineFile;
				Common.gUserFile = sUserFile;
				foreach (string sDir in new[] { sMachineDir, sUserDir })
					if (Directory.Exists(sDir))
						Directory.Delete(sDir, true);
			}
		}
	}
}
