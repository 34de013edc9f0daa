using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UCClient;
using UCClientUI;
using Xunit;
using static UCClientUI.Tests.StartFixture;

namespace UCClientUI.Tests
{
	/// <summary>
	/// The custom grid cells of the presence list (and, through the same cells, the history, message
	/// and contact grids): each row is painted from a snapshot of its user control, and hovering a row
	/// puts the row's own control, with its buttons, over it.
	/// </summary>
	[Collection("Program")]
	public class GridTests
	{
		private readonly StartFixture m_Start;

		public GridTests(StartFixture oStart)
		{
			m_Start = oStart;
		}

		private static int Row(DataGridView g, string sId)
		{
			return g.Rows.Cast<DataGridViewRow>().First(r => r.Tag is dbPacket && Convert.ToString(((dbPacket)r.Tag).get_Value("Id")) == sId).Index;
		}

		/// <summary>The bounds of a child control inside the control at the top of its parents.</summary>
		private static Rectangle Within(Control c, Control oTop)
		{
			Rectangle r = c.Bounds;
			for (Control p = c.Parent; p != oTop; p = p.Parent)
				r.Offset(p.Location);
			return r;
		}

		private static int Ink(Bitmap b, Rectangle r)
		{
			int n = 0;
			r.Intersect(new Rectangle(Point.Empty, b.Size));
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (b.GetPixel(x, y).GetBrightness() < 0.5f)
						n++;
			return n;
		}

		/// <summary>Runs the action on the presence tab in the users view, and puts both back.</summary>
		private void OnUsersView(Action<PresenceList3> a)
		{
			PresenceList3 pl = m_Start.Main.PresenceList;
			int iTab = m_Start.Main.Tabs.SelectedIndex;
			string sView = pl.View;
			try
			{
				m_Start.Main.Tabs.SelectedIndex = 2;
				pl.mnuView_Click(pl.mnuViewUsers, null);
				Assert.True(StartFixture.Pump(() => pl.Grid.Rows.Cast<DataGridViewRow>().Any(r => r.Tag is dbPacket && Convert.ToString(((dbPacket)r.Tag).get_Value("Id")) == "U203")));
				a(pl);
			}
			finally
			{
				pl.Grid.EndEdit();
				pl.mnuView_Click(sView == "DEVICE" ? pl.mnuViewExts : sView == "USER" ? pl.mnuViewUsers : sView == "COMBINED" ? pl.mnuViewCombined : pl.mnuViewCustom, null);
				m_Start.Main.Tabs.SelectedIndex = iTab;
			}
		}

		[Fact]
		public void AColleaguesRowIsPaintedWithNameAndNumber()
		{
			OnUsersView(pl =>
			{
				DataGridView g = pl.Grid;
				g.EndEdit();
				int i = Row(g, "U202");
				Rectangle rCell = g.GetCellDisplayRectangle(0, i, false);
				using (Bitmap b = new Bitmap(g.Width, g.Height))
				{
					g.DrawToBitmap(b, new Rectangle(Point.Empty, g.Size));
					PresenceUserControlEdit ctl = PresenceEditCell.paintingPresenceUserControl;
					Rectangle rName = Within(ctl.Controls.Find("lblName", true).Single(), ctl);
					Rectangle rNumber = Within(ctl.Controls.Find("lblNumber", true).Single(), ctl);
					// The number's line starts below the name's, where the two labels overlap.
					rName.Height = Math.Min(rName.Height, rNumber.Top - rName.Top);
					rName.Offset(rCell.Location);
					rNumber.Offset(rCell.Location);
					Assert.True(Ink(b, rName) > 20, "the row of Bob Baker shows no name");
					Assert.True(Ink(b, rNumber) > 20, "the row of Bob Baker shows no number");
				}
			});
		}

		[Fact]
		public void HoveringARowPutsItsControlOverItUntilThePointerLeavesTheRow()
		{
			OnUsersView(pl =>
			{
				DataGridView g = pl.Grid;
				Form frmMain = m_Start.Main;
				Cursor.Position = g.PointToScreen(new Point(g.Width / 2, -3));
				// The window gains the focus, as the window manager does when the user clicks it:
				// the list then follows the pointer over its rows.
				Raise(frmMain, "OnActivated", EventArgs.Empty);
				frmPresenceItem frm = null;
				try
				{
					int iBob = Row(g, "U202"), iCarol = Row(g, "U203");
					object oBobKey = g.Rows[iBob].Cells[0].Value;
					Raise(g, "OnCellMouseEnter", new DataGridViewCellEventArgs(0, iBob));
					PresenceEditCellEditingControl oEdit = g.EditingControl as PresenceEditCellEditingControl;
					Assert.NotNull(oEdit);
					Assert.Equal(g.GetCellDisplayRectangle(0, iBob, false), oEdit.Bounds);
					Assert.Equal("Bob Baker", oEdit.Controls.Find("lblName", true).Single().Text);
					Assert.Equal("202", oEdit.Controls.Find("lblNumber", true).Single().Text);
					// A colleague's row offers a chat and the colleague's call history: buttons of the
					// panel that slides in while the pointer rests there (their own flag, Mono's is_visible).
					foreach (string s in new[] { "pbMessage", "pbCallHistory" })
						Assert.True((bool)Field(oEdit.Controls.Find(s, true).Single(), "is_visible"), s + " is hidden on Bob's row");

					// The pointer moving onto the row's control has not left the row.
					Cursor.Position = oEdit.PointToScreen(new Point(oEdit.Width / 2, oEdit.Height / 2));
					Raise(g, "OnCellMouseLeave", new DataGridViewCellEventArgs(0, iBob));
					Assert.Same(oEdit, g.EditingControl);

					// The row's detail button shows Bob.
					Raise((Control)oEdit.Controls.Find("pbShowDetail", true).Single(), "OnClick", EventArgs.Empty);
					Assert.True(StartFixture.Pump(() => (frm = Application.OpenForms.OfType<frmPresenceItem>().FirstOrDefault()) != null));
					Assert.Equal("U202", frm.Id);

					// On to Carol's row: her control replaces Bob's, and Bob's row keeps its values.
					Raise(g, "OnCellMouseEnter", new DataGridViewCellEventArgs(0, iCarol));
					oEdit = g.EditingControl as PresenceEditCellEditingControl;
					Assert.NotNull(oEdit);
					Assert.Equal(g.GetCellDisplayRectangle(0, iCarol, false), oEdit.Bounds);
					Assert.Equal("Carol Clark", oEdit.Controls.Find("lblName", true).Single().Text);
					Assert.Equal(oBobKey, g.Rows[iBob].Cells[0].Value);

					// Off the grid: the edit ends and Carol's row keeps its values too.
					object oCarolKey = g.Rows[iCarol].Cells[0].Value;
					Cursor.Position = g.PointToScreen(new Point(g.Width / 2, -3));
					Raise(g, "OnCellMouseLeave", new DataGridViewCellEventArgs(0, iCarol));
					Assert.Null(g.EditingControl);
					Assert.Equal(oCarolKey, g.Rows[iCarol].Cells[0].Value);
					Assert.Equal("Carol Clark", g.Rows[iCarol].Cells[5].Value);
				}
				finally
				{
					if (frm != null)
						frm.Close();
					Raise(frmMain, "OnDeactivate", EventArgs.Empty);
				}
			});
		}
	}
}
