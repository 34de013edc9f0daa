using System.Linq;
using UCClient;
using UCClientUI;
using Xunit;

namespace UCClientUI.Tests
{
	[Collection("Program")]
	public class StartTests
	{
		private readonly StartFixture m_Start;

		public StartTests(StartFixture oStart)
		{
			m_Start = oStart;
		}

		[Fact]
		public void StartSignsInAndTheViewsHoldTheServersData()
		{
			Assert.True(UCClientUi.gSession.Connected);
			// Lower case, so the server may send the short name in any case.
			Assert.Equal("alice", UCClientUi.gSession.User.get_Value("ShortName", "").ToString().ToLower());
			Assert.NotNull(UCClientUi.gTrayMenu3.frmTrayMenu3);
			Assert.True(UCClientUi.gTrayMenu3.TrayIcon.Visible);
			Assert.Equal("Alice Archer | Sales", m_Start.Main.SessionStatus.lblName.Text);
		}
	}
}
