using System;
using System.Linq;
using System.Windows.Forms;
using UCClient;
using UCClientUI;
using Xunit;

namespace UCClientUI.Tests
{
	[Collection("Program")]
	public class CallTests
	{
		private readonly StartFixture m_Start;

		public CallTests(StartFixture oStart)
		{
			m_Start = oStart;
		}

		static void P(string s) { Console.WriteLine("PROBE " + s); }

		[Fact]
		public void Probe()
		{
			var tray = UCClientUi.gTrayMenu3;
			var page = m_Start.Main.CallPage;
			P("preview calls " + tray.PreviewCalls + " msgs " + tray.PreviewMessages);
			StandInServer.PlaceCall("202", "201");
			StartFixture.Pump(() => false, 1000);
			P("page: " + page.calContactName.Text + " state " + page.conState.Text + " previewvisible " + tray.PreviewWindow.Visible + " items " + tray.PreviewWindow.ItemCount());
			var card = tray.PreviewWindow.Controls.Find("panelItems", true)[0].Controls.OfType<ctlCallPreview3>().FirstOrDefault();
			P("card " + (card == null ? "null" : string.Join("|", card.btnActions.Where(b => b != null && b.Visible).Select(b => b.Tag + ""))));
			P("page actions " + string.Join("|", Enumerable.Range(1, 9).Select(i => (Button)page.GetType().GetField("calAction" + i, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).GetValue(page)).Where(b => b.Visible).Select(b => b.Text + "=" + b.Tag)));
			P("calllist rows " + m_Start.Main.CallList.Grid.Rows.Count + " " + m_Start.Main.CallList.Grid.Rows[0].Cells[4].Value);
			StandInServer.Hangup("202");
			StartFixture.Pump(() => false, 500);
			P("after hangup page: " + page.calContactName.Text + " items " + tray.PreviewWindow.ItemCount() + " recent " + tray.xRecentCalls.OuterXml + " file " + tray.RecentFile);
			StandInServer.SendChat("bob", "alice", "Hello there");
			StartFixture.Pump(() => false, 500);
			P("chat items " + tray.PreviewWindow.ItemCount() + " visible " + tray.PreviewWindow.Visible);
		}
	}
}
