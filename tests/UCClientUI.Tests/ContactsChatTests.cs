using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;
using UCClientUI;
using Xunit;
using static UCClientUI.Tests.StartFixture;

namespace UCClientUI.Tests
{
	/// <summary>
	/// People jobs: contacts search (K1), the contact card (K2), chat (M1), the message history (M2),
	/// the calendar (L1), the entity picker (E1), the administration lists (AD) and the own photo (F1).
	/// Alice (201) is the signed-in user; Bob, Carol and Dave act through the stand-in server.
	/// </summary>
	[Collection("Program")]
	public class ContactsChatTests
	{
		private readonly StartFixture m_Start;

		public ContactsChatTests(StartFixture oStart)
		{
			m_Start = oStart;
		}

		private static Device Dev { get { return (Device)UCClientUi.gDevice; } }

		private static bool Pump(Func<bool> fDone, int iMilliseconds = 5000)
		{
			return StartFixture.Pump(fDone, iMilliseconds);
		}

		private static IEnumerable<Control> All(Control c)
		{
			foreach (Control x in c.Controls)
			{
				yield return x;
				foreach (Control y in All(x))
					yield return y;
			}
		}

		/// <summary>The views of a kind that sit in open windows (the start shows cards and chats in windows of their own).</summary>
		private static List<T> Views<T>() where T : Control
		{
			return Application.OpenForms.Cast<Form>().SelectMany(f => All(f).OfType<T>()).ToList();
		}

		private static void CloseWindowOf(Control c)
		{
			Form f = c.FindForm();
			f.Close();
			f.Dispose();
		}

		/// <summary>While a modal dialog runs: each tick hands the open form of the type to the step,
		/// until the step says it is done (a click that ends the dialog is posted, so the tick returns
		/// first) or 20 seconds have passed.</summary>
		private static void WhileShown(string sFormType, Func<Form, bool> fStep)
		{
			Timer t = new Timer { Interval = 100 };
			DateTime dEnd = DateTime.Now.AddSeconds(20);
			t.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == sFormType);
				if ((f != null && fStep(f)) || DateTime.Now > dEnd)
					t.Dispose();
			};
			t.Start();
		}

		private static void Post(Control c, Action a)
		{
			c.BeginInvoke(a);
		}

		private TabPage Tab(string sText)
		{
			return m_Start.Main.Tabs.TabPages.Cast<TabPage>().First(p => p.Text == sText);
		}

		// ---- K1 contacts ----

		private static List<dbPacket> AddressBook()
		{
			return Dev.Search("Contact", new dbFilter()).Entities.Cast<dbPacket>().ToList();
		}

		private DataGridView ShowContacts()
		{
			m_Start.Main.Tabs.SelectedTab = Tab("Contacts");
			DataGridView g = m_Start.Main.Contacts.grdResults;
			List<string> lNames = AddressBook().Select(c => Convert.ToString(c.get_Value("DisplayName"))).OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
			Assert.True(Pump(() => ContactNames(g).SequenceEqual(lNames)), "the contacts view did not list the address book: " + string.Join(", ", ContactNames(g)));
			return g;
		}

		private static List<string> ContactNames(DataGridView g)
		{
			return g.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is dbPacket && ((dbPacket)r.Tag).HasValue("DeviceId") && !((dbPacket)r.Tag).HasValue("Open"))
				.Select(r => Convert.ToString(r.Cells[2].Value)).ToList();
		}

		/// <summary>The text typed into the contacts' search box, and Enter.</summary>
		private void Search(string sText)
		{
			m_Start.Main.ContactsSearch.Text = sText;
			Raise(m_Start.Main.ContactsSearch, "OnKeyDown", new KeyEventArgs(Keys.Enter));
		}

		private static int RowOf(DataGridView g, string sName)
		{
			return g.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[2].Value) == sName).Index;
		}

		[Fact]
		public void ContactsListTheAddressBookPagedAndANumberDials()
		{
			DataGridView g = ShowContacts();
			Contacts3 oContacts = m_Start.Main.Contacts;
			dbPacket xNancy = AddressBook().First(c => c.Id == "CT1");
			string[] aTels = xNancy.get_SubPacket("Telephone").SubPackets.Select(t => t.InnerText).ToArray();
			int i = RowOf(g, "Nancy Davolio");
			Assert.Equal(Convert.ToString(Dev.GetProperty("AbName")), Convert.ToString(g.Rows[0].Cells[2].Value));
			Assert.Equal(aTels[0] + "\r\nM: " + aTels[1], g.Rows[i].Cells[3].Value);
			Assert.Equal(xNancy.get_Value("Email") + "\r\n", g.Rows[i].Cells[4].Value);

			// The next page is past the end of the book; page 1 lists it again. The page is typed into
			// the page box (setting the tool-strip box's own Text on Mono raises TextChanged twice,
			// first with the old page, so that the search of both pages race there).
			oContacts.NavPage.TextBox.Text = "2";
			Assert.True(Pump(() => ContactNames(g).Count == 0 && g.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value) == "(No more entries)")), "page 2: " + string.Join(", ", g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value)));
			oContacts.NavPage.TextBox.Text = "1";
			Assert.True(Pump(() => ContactNames(g).SequenceEqual(AddressBook().Select(c => Convert.ToString(c.get_Value("DisplayName"))).OrderBy(n => n, StringComparer.OrdinalIgnoreCase))), "page 1: " + string.Join(", ", ContactNames(g)));

			// A click on the number in the telephone cell dials it from the user's extension.
			i = RowOf(g, "Nancy Davolio");
			g.Rows[i].Selected = true;
			g.CurrentCell = g.Rows[i].Cells[3];
			g.BeginEdit(true);
			Control oLink = g.EditingControl == null ? null : All(g.EditingControl).OfType<LinkLabel>().FirstOrDefault(l => l.Text == aTels[0]);
			Assert.True(oLink != null, "no number link in the telephone cell: " + (g.EditingControl == null ? "no editing control" : g.EditingControl.GetType().Name));
			try
			{
				Click(oLink);
				Assert.True(Pump(() => StandInServer.PartyState(aTels[0]) == "RINGING"), "the number was not dialled: " + StandInServer.PartyState(aTels[0]));
				Assert.Equal("RINGBACK", StandInServer.PartyState("201"));
			}
			finally
			{
				g.EndEdit();
				while (StandInServer.Hangup("201")) { }
			}

			// Past five entries the rest of the book waits behind "More Results": a click on it (through
			// the grid's own mouse click) shows them, and the row goes once none is left.
			dbPacket xExtra = new dbPacket();
			xExtra.set_Value("DisplayName", null, "Zed Extra");
			xExtra.set_Value("Tel", null, "01632960777");
			string sExtra = Dev.DoAction("CreateContact", "", xExtra).FirstEntity.Id;
			try
			{
				oContacts.Initialize(UCClientUi.gDevice, new dbFilter());
				Func<DataGridViewRow> fMore = () => g.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[2].Value) == "More Results");
				Assert.True(Pump(() => fMore() != null && ContactNames(g).Contains("Zed Extra") && !g.Rows[RowOf(g, "Zed Extra")].Visible));
				Rectangle rMore = g.GetCellDisplayRectangle(2, fMore().Index, true);
				Raise(g, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, rMore.X + 5, rMore.Y + 5, 0));
				Assert.True(Pump(() => fMore() == null && g.Rows[RowOf(g, "Zed Extra")].Visible));
			}
			finally
			{
				UCClientUi.gSession.dbDelete("CONTACT", new dbFilter("Id", sExtra));
				oContacts.Initialize(UCClientUi.gDevice, new dbFilter());
			}
		}

		[Fact]
		public void ContactSearchTextNeedsTheMinimumLength()
		{
			DataGridView g = ShowContacts();
			try
			{
				// The setting's minimum is 5: "nor" finds nothing, "north" Northwind's entries.
				m_Start.Main.Contacts.Initialize(UCClientUi.gDevice, new dbFilter("Who", "nor"));
				Assert.True(Pump(() => g.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value) == "(None found)")), "nor: " + string.Join(", ", ContactNames(g)));
				m_Start.Main.Contacts.Initialize(UCClientUi.gDevice, new dbFilter("Who", "north"));
				Assert.True(Pump(() => ContactNames(g).Count == 3), "north: " + string.Join(", ", ContactNames(g)));
			}
			finally
			{
				m_Start.Main.Contacts.Initialize(UCClientUi.gDevice, new dbFilter());
			}
		}

		[Fact]
		public void DoubleClickOnAContactShowsItsCardFromTheAddressBook()
		{
			DataGridView g = ShowContacts();
			dbPacket xNancy = AddressBook().First(c => c.Id == "CT1");
			int iCards = Views<Contact>().Count;
			Contact oCard = null;
			try
			{
				// The search box: Enter lists what the address book finds for its text.
				Search("Davolio");
				Assert.True(Pump(() => ContactNames(g).SequenceEqual(new[] { "Nancy Davolio" })), "the search found: " + string.Join(", ", ContactNames(g)));
				// A double-click (and the click before it) shows the card in one window.
				Call(m_Start.Main.Contacts, "grdResults_CellContentClick", g, new DataGridViewCellEventArgs(2, RowOf(g, "Nancy Davolio")));
				Call(m_Start.Main.Contacts, "grdResults_CellDoubleClick", g, new DataGridViewCellEventArgs(2, RowOf(g, "Nancy Davolio")));
				Assert.True(Pump(() => Views<Contact>().Count > iCards), "no contact card was shown");
				Assert.Equal(iCards + 1, Views<Contact>().Count);
				oCard = Views<Contact>().Last();
				Assert.Equal(xNancy.get_Value("DisplayName"), oCard.calContactName.Text);
				Assert.Equal(xNancy.get_Value("Telephone\\Phone"), oCard.calContactTel.Text);
				Assert.Equal("Notes: " + xNancy.get_Value("Notes"), oCard.calNotes.Text);
				Assert.False(oCard.pnlCreate.Visible);
				List<string> lValues = oCard.ctlData1.pnlData.Controls.OfType<ctlInput>().Select(c => c.lnkValue.Visible ? c.lnkValue.Text : c.Value).ToList();
				Assert.Contains(Convert.ToString(xNancy.get_Value("Email")), lValues);
				Assert.Contains(Convert.ToString(xNancy.get_Value("Telephone\\Mobile")), lValues);
				Assert.Contains(Convert.ToString(xNancy.get_Value("CompanyName")), lValues);

				// The call history tab: the user's calls with the contact's number, with direction and duration.
				string sTel = Convert.ToString(xNancy.get_Value("Telephone\\Phone"));
				List<dbPacket> lCalls = UCClientUi.gSession.dbGet("CONNECTIONHISTORY", null).Entities.Cast<dbPacket>()
					.Where(h => Convert.ToString(h.get_Value("CallHistory\\CallerTel")) == sTel || Convert.ToString(h.get_Value("CallHistory\\CalledTel")) == sTel).ToList();
				Assert.NotEmpty(lCalls);
				Call(oCard, "lTab_Click", oCard.lTab2, EventArgs.Empty);
				Func<List<DataGridViewRow>> fCallRows = () => oCard.grdCalls.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is dbPacket && !((dbPacket)r.Tag).HasValue("Open")).ToList();
				Assert.True(Pump(() => fCallRows().Count == lCalls.Count));
				foreach (dbPacket h in lCalls)
				{
					DataGridViewRow r = fCallRows().First(x => ((dbPacket)x.Tag).Id == h.Id);
					Assert.Equal(h.get_Value("ContactTel"), r.Cells[3].Value);
					string sDir = Convert.ToString(h.get_Value("Direction")) == "I" ? (Convert.ToString(h.get_Value("CallHistory\\Missed")) == "1" ? "Missed" : "In") : (Convert.ToString(h.get_Value("CallHistory\\Missed")) == "1" ? "No ans" : "Out");
					Assert.Equal(sDir, r.Cells[6].Value);
					Assert.Equal(UCClientUi.gTranslate.TranslateDuration(Convert.ToInt32(h.get_Value("CallHistory\\DurationTotal")), 2, true), r.Cells[7].Value);
				}
			}
			finally
			{
				if (oCard != null)
					CloseWindowOf(oCard);
				Search("");
			}
		}

		// ---- K2 contact card ----

		[Fact]
		public void UnknownCallersCardOffersSimilarContactsAndCreatesOne()
		{
			const string sCaller = "01632960599";
			string sNewId = null;
			StandInServer.PlaceCall(sCaller, "201");
			Contact oCard = null;
			try
			{
				// The caller's name on the call page opens the caller's card.
				CallPage page = m_Start.Main.CallPage;
				Assert.True(Pump(() => page.calContactTel.Text == sCaller));
				Click(page.calContactName);
				Assert.True(Pump(() => Views<Contact>().Any(c => c.calContactTel.Text == sCaller)), "the caller's name opened no card");
				oCard = Views<Contact>().Last(c => c.calContactTel.Text == sCaller);
				Assert.True(oCard.pnlCreate.Visible);
				Assert.True(oCard.conResults.Bottom <= oCard.conBtnCreate.Top, "the list covers the buttons");
				Assert.Equal("The number '" + sCaller + "' was not found.", oCard.conLblCreate.Text);

				// Similar numbers: the address book searched for the number less its last two digits.
				dbPacket xWho = new dbPacket("Filter");
				xWho.set_Value("Who", null, sCaller.Substring(0, sCaller.Length - 2));
				List<string> lSimilar = Dev.Search("COMPANY", xWho).Entities.Cast<dbPacket>().Select(c => Convert.ToString(c.get_Value("DisplayName"))).ToList();
				Assert.NotEmpty(lSimilar);
				Assert.True(Pump(() => oCard.conResults.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).SequenceEqual(lSimilar)));

				// Create asks the address book to add the caller's number.
				oCard.conBtnCreate.PerformClick();
				dbPacket xNew = Dev.Search("Contact", new dbFilter("Telephone", sCaller)).Entities.Cast<dbPacket>().FirstOrDefault();
				Assert.NotNull(xNew);
				sNewId = xNew.Id;
				Assert.Equal(sCaller, xNew.get_Value("Telephone\\Phone"));

				// Show on a similar contact asks its address book, which has the host show its card
				// (in the same window).
				int iCards = Views<Contact>().Count;
				DataGridViewRow oNancy = oCard.conResults.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Tag) == "CT1");
				oCard.conResults.ClearSelection();
				oNancy.Selected = true;
				Assert.True(oCard.conBtnShow.Enabled);
				oCard.conBtnShow.PerformClick();
				Assert.True(Pump(() => oCard.calContactName.Text == "Nancy Davolio"));
				Assert.Equal(iCards, Views<Contact>().Count);
			}
			finally
			{
				if (sNewId != null)
					UCClientUi.gSession.dbDelete("CONTACT", new dbFilter("Id", sNewId));
				if (oCard != null)
					CloseWindowOf(oCard);
				while (StandInServer.Hangup(sCaller)) { }
			}
		}

		// ---- M1 chat, M2 message history ----

		private static DataGridViewRow ThreadRow(MessageHistory3 oHistory, string sThreadId)
		{
			return oHistory.grdDevice.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => r.Tag is dbPacket && Convert.ToString(((dbPacket)r.Tag).get_Value("ThreadChatId")) == sThreadId);
		}

		private static string HistoryRows(MessageHistory3 oHistory)
		{
			return string.Join(" / ", oHistory.grdDevice.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + ":" + r.Cells[2].Value));
		}

		private static List<string> Bubbles(Chat3 oChat)
		{
			return oChat.pnlMessages.Controls.OfType<ctlMessage3TM>().Select(m => m.Text.Trim()).ToList();
		}

		private static List<string> ThreadBodies(string sThreadId)
		{
			return Dev.GetMessages3(sThreadId, DateTime.Now.AddDays(100), 100).Entities.Cast<dbPacket>().Reverse()
				.Where(m => Convert.ToString(m.get_Value("ClassType")) == "MM").Select(m => Convert.ToString(m.get_Value("Body"))).ToList();
		}

		private static Chat3 OpenThread(MessageHistory3 oHistory, string sThreadId)
		{
			int iChats = Views<Chat3>().Count;
			Call(oHistory, "grdDevice_CellContentClick", oHistory.grdDevice, new DataGridViewCellEventArgs(1, ThreadRow(oHistory, sThreadId).Index));
			Assert.True(Pump(() => Views<Chat3>().Count > iChats), "no chat window opened");
			return Views<Chat3>().Last();
		}

		[Fact]
		public void ChatWithAColleagueSendsReceivesAndMarksRead()
		{
			MessageHistory3 oHistory = m_Start.Main.MessageHistory;
			List<Chat3> lOpened = new List<Chat3>();
			string sThread = null;
			try
			{
				// The presence row's chat button: a new chat with Carol.
				dbPacket xTo = new dbPacket();
				xTo.set_Value("Destination", null, "carol");
				xTo.set_Value("DestinationName", null, "Carol Clark");
				int iChats = Views<Chat3>().Count;
				UCClientUi.gTrayMenu3.RaiseAction("NewMessage", xTo);
				Assert.True(Pump(() => Views<Chat3>().Count > iChats));
				Chat3 oChat = Views<Chat3>().Last();
				lOpened.Add(oChat);
				sThread = (string)Field(oChat, "m_ThreadId");
				Assert.Equal("Carol Clark", oChat.lTitle.Text);

				// Enter in the empty box sends nothing; after a text it sends the text as it is, and the
				// box is left empty.
				RichTextBox rtb = oChat.msgCreate.RichTextBox;
				Action fEnter = () => Call(rtb, "WndProc", Message.Create(rtb.Handle, 0x102 /* WM_CHAR */, (IntPtr)'\r', IntPtr.Zero));
				fEnter();
				Assert.Empty(ThreadBodies(sThread));
				oChat.msgCreate.Text = "Can you cover reception at two?";
				fEnter();
				Assert.Equal(new[] { "Can you cover reception at two?" }, ThreadBodies(sThread));
				Assert.Equal("", rtb.Text);
				Pump(() => false, 1100); // the server keeps times to the second: Carol answers a second later
				StandInServer.SendChat("carol", "alice", "Yes, no problem");
				Assert.True(Pump(() => Bubbles(oChat).SequenceEqual(ThreadBodies(sThread))), string.Join(" / ", Bubbles(oChat)));
				Assert.Equal(new[] { "Can you cover reception at two?", "Yes, no problem" }, Bubbles(oChat));

				// Unread in the history until the thread is opened (opening marks it read).
				CloseWindowOf(oChat);
				Call(oHistory, "NavPage_TextChanged", null, EventArgs.Empty);
				Assert.True(Pump(() => ThreadRow(oHistory, sThread) != null));
				Assert.True(ThreadRow(oHistory, sThread).DefaultCellStyle.Font != null && ThreadRow(oHistory, sThread).DefaultCellStyle.Font.Italic, "the new message is not shown unread");
				lOpened.Add(OpenThread(oHistory, sThread));
				Assert.Equal(ThreadBodies(sThread), Bubbles(lOpened[1]));
				dbPacket xView = Dev.GetThread3(sThread).Packet;
				Assert.True(string.CompareOrdinal(Convert.ToString(xView.get_Value("ThreadChat\\SyncTime")), Convert.ToString(xView.get_Value("SyncTime"))) >= 0, "the thread was not marked read");
				Call(oHistory, "NavPage_TextChanged", null, EventArgs.Empty);
				Assert.True(Pump(() => ThreadRow(oHistory, sThread) != null));
				Assert.False(ThreadRow(oHistory, sThread).DefaultCellStyle.Font != null && ThreadRow(oHistory, sThread).DefaultCellStyle.Font.Italic);
			}
			finally
			{
				foreach (Chat3 c in lOpened.Where(c => !c.IsDisposed))
					CloseWindowOf(c);
				if (sThread != null)
					Dev.Delete("THREAD", sThread);
			}
		}

		[Fact]
		public void GroupChatInvitesAColleagueAndIsRenamed()
		{
			MessageHistory3 oHistory = m_Start.Main.MessageHistory;
			Chat3 oChat = null;
			string sThread = null;
			try
			{
				int iChats = Views<Chat3>().Count;
				m_Start.Main.Tabs.SelectedTab = Tab("Messages");
				Assert.True(Pump(() => oHistory.Toolbar.Visible));
				oHistory.tsNew.PerformClick();
				Assert.True(Pump(() => Views<Chat3>().Count > iChats));
				oChat = Views<Chat3>().Last();
				TextBox edSubject = (TextBox)Field(oChat, "edChatSubject");
				Assert.True(edSubject.Visible, "a new group opens with its subject to edit");
				edSubject.Text = "Northwind team";
				Call(oChat, "SetNewSubject");
				oChat.msgCreate.Text = "Kick-off at three";
				oChat.SendMessage();
				sThread = (string)Field(oChat, "m_ThreadId");
				Assert.NotNull(sThread);
				Assert.Equal("Northwind team", Dev.GetThread3(sThread).get_Value("Body"));

				// Invite: the peer picker, searched for Carol, adds her as a member.
				WhileShown("frmSelectPeers3", f =>
				{
					DataGridView gPeers = (DataGridView)Field(f, "grdPeerResults");
					if (gPeers.Rows.Count == 0)
					{
						((TextBox)Field(f, "txtName")).Text = "Carol";
						((Button)Field(f, "Search")).PerformClick();
						return false;
					}
					foreach (DataGridViewRow r in gPeers.Rows)
						r.Cells[0].Value = Convert.ToString(r.Cells[5].Value) == "Carol Clark";
					Post(f, () => ((ToolStripItem)Field(f, "addAsStandardUserToolStripMenuItem")).PerformClick());
					return true;
				});
				Call(oChat, "btnParticipantView_Click", null, EventArgs.Empty);
				Control pbAdd = (Control)Field(oChat, "pbAddParticipant");
				Assert.True(oChat.ClientRectangle.Contains(oChat.RectangleToClient(pbAdd.RectangleToScreen(pbAdd.ClientRectangle))), "the add button lies outside the chat");
				Call(oChat, "tsAdd_Click", null, EventArgs.Empty);
				dbPacket xThread = Dev.GetThread3(sThread).Packet;
				Assert.Equal(new[] { "Alice Archer:MC", "Carol Clark:MD" }, xThread.get_SubPacket("Participants").SubPackets.Select(p => p.get_Value("Name") + ":" + p.get_Value("ClassType")).ToArray());
				Call(oChat, "btnParticipantView_Click", null, EventArgs.Empty);
				Assert.Contains("Carol Clark", oChat.grdChatParticipants.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["colName"].Value)));

				// Rename: the administrator edits the title.
				Call(oChat, "lTitle_Click", null, EventArgs.Empty);
				edSubject.Text = "Northwind project";
				Call(oChat, "SetNewSubject");
				Assert.Equal("Northwind project", Dev.GetThread3(sThread).get_Value("Body"));
				Assert.Equal("Northwind project", oChat.lTitle.Text);
				Assert.True(Pump(() => Bubbles(oChat).Contains("New group subject: Northwind project")));
			}
			finally
			{
				if (oChat != null)
					CloseWindowOf(oChat);
				if (sThread != null)
				{
					Dev.RemoveThread3(sThread, "U203");
					Dev.Delete("THREAD", sThread);
				}
			}
		}

		private static List<string> ShownThreads(MessageHistory3 oHistory)
		{
			return oHistory.grdDevice.Rows.Cast<DataGridViewRow>().Where(r => r.Tag is dbPacket && !((dbPacket)r.Tag).HasValue("Open"))
				.Select(r => Convert.ToString(((dbPacket)r.Tag).get_Value("ThreadChatId"))).ToList();
		}

		/// <summary>The threads the server gives for the search and page, as the history asks (latest first).</summary>
		private static List<string> ServerThreads(string sSearch, int iPage)
		{
			return Dev.GetThreads3(sSearch, -50, iPage).Entities.Cast<dbPacket>().Select(t => t.Id).ToList();
		}

		[Fact]
		public void MessageHistoryListsSearchesAndPagesTheThreadsAndOpensOne()
		{
			MessageHistory3 oHistory = m_Start.Main.MessageHistory;
			m_Start.Main.Tabs.SelectedTab = Tab("Messages");
			// A second thread (Carol writes), so that each step below shows a different list.
			string sCarol = StandInServer.SendChat("carol", "alice", "Are the Contoso figures in?");
			try
			{
				Call(oHistory, "NavPage_TextChanged", null, EventArgs.Empty);
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(ServerThreads("", 1))), HistoryRows(oHistory));
				Assert.Contains(sCarol, ShownThreads(oHistory));
				DataGridViewRow oBob = ThreadRow(oHistory, "T1");
				dbPacket xT1 = Dev.GetThread3("T1").Packet;
				Assert.Equal(xT1.get_Value("OtherUser\\Name"), oBob.Cells[1].Value);
				Assert.Equal(xT1.get_Value("LastMessage"), oBob.Cells[2].Value);

				// Search: the words of one thread find only it; other words find none.
				Call(oHistory, "tsSearch_Enter", null, EventArgs.Empty);
				oHistory.tsSearch.Text = "Northwind quote";
				Call(oHistory, "tsSearch_KeyPress", null, new KeyPressEventArgs('\r'));
				Assert.Equal(new[] { "T1" }, ServerThreads("Northwind quote", 1));
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(new[] { "T1" })), HistoryRows(oHistory));
				oHistory.tsSearch.Text = "no such words";
				Call(oHistory, "tsSearch_KeyPress", null, new KeyPressEventArgs('\r'));
				Assert.True(Pump(() => ShownThreads(oHistory).Count == 0 && oHistory.grdDevice.Rows.Cast<DataGridViewRow>().Any(r => Convert.ToString(r.Cells[2].Value) == "No messages to display")), HistoryRows(oHistory));
				oHistory.tsSearch.Text = "";
				Call(oHistory, "tsSearch_Leave", null, EventArgs.Empty);
				Call(oHistory, "tsSearch_KeyPress", null, new KeyPressEventArgs('\r'));
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(ServerThreads("", 1))), HistoryRows(oHistory));

				// Paging: the page after the last one is empty.
				oHistory.NavPage.TextBox.Text = "2";
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(ServerThreads("", 2))), HistoryRows(oHistory));
				Assert.Empty(ShownThreads(oHistory));
				oHistory.NavPage.TextBox.Text = "1";
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(ServerThreads("", 1))), HistoryRows(oHistory));

				// Opening a thread opens the chat on it.
				Chat3 oChat = OpenThread(oHistory, "T1");
				try
				{
					Assert.Equal("Bob Baker", oChat.lTitle.Text);
					Assert.Equal(ThreadBodies("T1"), Bubbles(oChat));
				}
				finally
				{
					CloseWindowOf(oChat);
				}

				// Delete: the selected thread leaves the server's list for Alice, and the view's.
				Assert.True(oHistory.Toolbar.Visible);
				MonoWinForms.Select(ThreadRow(oHistory, sCarol).Cells[0]);
				oHistory.tsDelete.PerformClick();
				Assert.DoesNotContain(sCarol, ServerThreads("", 1));
				Assert.True(Pump(() => ShownThreads(oHistory).SequenceEqual(ServerThreads("", 1))), HistoryRows(oHistory));
			}
			finally
			{
				oHistory.NavPage.TextBox.Text = "1";
				Dev.Delete("THREAD", sCarol);
			}
		}

		// ---- L1 calendar ----

		[Fact]
		public void CalendarShowsTheAppointmentsOfTheDaysAndCreatesOne()
		{
			ctlCalendar oCalendar = m_Start.Main.Calendar;
			m_Start.Main.Tabs.SelectedTab = Tab("Calendar");
			Assert.True(oCalendar.calMon.Visible, "the calendar was not initialised");
			List<dbPacket> lAll = Dev.GetAppointments(DateTime.Now.AddYears(-1), DateTime.Now.AddYears(1), 100).Entities.Cast<dbPacket>().ToList();
			dbPacket xFirst = lAll.First(a => Convert.ToDateTime(a.get_Value("DateStart")).Date >= DateTime.Today);
			DateTime dDay = Convert.ToDateTime(xFirst.get_Value("DateStart")).Date;

			// Selecting a day lists the appointments of that day and the six after it, and marks the month's busy days.
			oCalendar.calMon.SetDate(dDay);
			List<string> lWeek = lAll.Where(a => Convert.ToDateTime(a.get_Value("DateStart")).Date >= dDay && Convert.ToDateTime(a.get_Value("DateStart")).Date < dDay.AddDays(7)
				&& Convert.ToDateTime(a.get_Value("DateStart")).Month == dDay.Month).Select(a => Convert.ToString(a.get_Value("Title"))).ToList();
			Assert.True(Pump(() => oCalendar.InfoBody.Text.Contains(Convert.ToString(xFirst.get_Value("Title")))), oCalendar.InfoBody.Text);
			foreach (string s in lWeek)
				Assert.Contains(s, oCalendar.InfoBody.Lines);
			foreach (dbPacket a in lAll.Where(a => Convert.ToDateTime(a.get_Value("DateStart")).Date < dDay))
				Assert.DoesNotContain(Convert.ToString(a.get_Value("Title")), oCalendar.InfoBody.Text);
			Assert.Contains(dDay, oCalendar.calMon.BoldedDates);

			// New appointment: the device creates one at the start of the shown days.
			string sNew = null;
			try
			{
				Assert.True(oCalendar.lnkCreate.Visible);
				Call(oCalendar, "lnkCreate_LinkClicked", oCalendar.lnkCreate, new LinkLabelLinkClickedEventArgs(null));
				dbPacket xNew = Dev.GetAppointments(dDay, dDay.AddDays(1), 100).Entities.Cast<dbPacket>().FirstOrDefault(a => !lAll.Any(b => b.Id == a.Id));
				Assert.NotNull(xNew);
				sNew = xNew.Id;
				Assert.Equal(dDay, Convert.ToDateTime(xNew.get_Value("DateStart")).Date);

				// A title with RTF's special characters is shown as it is.
				dbValues xTitle = new dbValues();
				xTitle.set_Value("Title", null, @"Review {draft} C:\temp");
				Assert.True(UCClientUi.gSession.dbSet("APPOINTMENT", new dbFilter("Id", sNew), xTitle).Success);
				oCalendar.calMon.SetDate(dDay.AddDays(1));
				oCalendar.calMon.SetDate(dDay);
				Assert.True(Pump(() => oCalendar.InfoBody.Lines.Contains(@"Review {draft} C:\temp")), oCalendar.InfoBody.Text);
			}
			finally
			{
				if (sNew != null)
					UCClientUi.gSession.dbDelete("APPOINTMENT", new dbFilter("Id", sNew));
				oCalendar.calMon.SetDate(DateTime.Today);
			}
		}

		// ---- E1 select entity ----

		[Fact]
		public void SelectEntityListsTheUsersSearchesAndReturnsThePick()
		{
			List<string> lUsers = UCClientUi.gSession.dbGet("USER", null).Entities.Cast<dbPacket>().Select(u => Convert.ToString(u.get_Value("Name"))).OrderBy(s => s, StringComparer.OrdinalIgnoreCase).ToList();
			List<string> lShown = null;
			WhileShown("frmSelectEntity", f =>
			{
				frmSelectEntity frm = (frmSelectEntity)f;
				lShown = frm.Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["Name"].Value)).ToList();
				// Typing in the search box keeps the matching rows and selects the first.
				Call(frm, "tsSearch_Enter", null, EventArgs.Empty);
				frm.tsSearch.Text = "carol";
				Post(frm, () => frm.OK.PerformClick());
				return true;
			});
			dbResult r1 = UCClientUi.SelectEntity("USER", "", null);
			Assert.Equal(lUsers, lShown);
			Assert.True(r1.Success, r1.ErrorText);
			Assert.Equal("USER", r1.get_Value("EntityName"));
			dbPacket xPick = r1.Entities.Cast<dbPacket>().Single();
			Assert.Equal("U203", xPick.Id);
			Assert.Equal("carol", xPick.get_Value("ShortName"));
			Assert.Equal("Carol Clark", xPick.get_Value("Name"));

			// Without a State field the name is the first column, and the search finds it there too.
			WhileShown("frmSelectEntity", f =>
			{
				frmSelectEntity frm = (frmSelectEntity)f;
				Call(frm, "tsSearch_Enter", null, EventArgs.Empty);
				frm.tsSearch.Text = "carol";
				Post(frm, () => frm.OK.PerformClick());
				return true;
			});
			dbResult r3 = UCClientUi.SelectEntity("USER", "", null, new dbFields("Id,Name"), false, false);
			Assert.True(r3.Success, r3.ErrorText);
			Assert.Equal("U203", r3.Entities.Cast<dbPacket>().Single().Id);

			// Kept updated: a call from 202 to 203 shows in the states.
			string sRinging = null;
			frmSelectEntity frmRinging = null;
			WhileShown("frmSelectEntity", f =>
			{
				frmRinging = (frmSelectEntity)f;
				try { StandInServer.PlaceCall("202", "203"); sRinging = string.Join(",", ((frmSelectEntity)f).Grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["State"].Value) == "Ringing").Select(r => r.Cells["ShortName"].Value)); }
				catch (Exception x) { sRinging = x.Message; }
				Post(f, () => ((frmSelectEntity)f).Cancel.PerformClick());
				return true;
			});
			dbResult r2 = UCClientUi.SelectEntity("DEVICE", "", null, null, false, true);
			StandInServer.Hangup("202");
			Assert.Equal("203", sRinging);
			Assert.False(r2.Success);
			Assert.Equal("ABORTED", r2.ErrorCode);

			// Once closed, the form's ringing icon no longer blinks.
			DataGridViewRow rRinging = frmRinging.Grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["State"].Value) == "Ringing");
			var lIcons = new HashSet<object>();
			Pump(() => { lIcons.Add(rRinging.Cells[0].Value ?? ""); return false; }, 800);
			Assert.Single(lIcons);
		}

		// ---- AD administration lists ----

		[Fact]
		public void AdministrationListsTheServersTablesAndDeletesAndResets()
		{
			Phone.MainForm oMain = m_Start.Main;
			bool bAdded = oMain.ConfigurationList == null;
			if (bAdded)
				oMain.AddAdministratorViews();
			ConfigurationList oList = oMain.ConfigurationList;
			ComboBox cboType = oList.Parent.Controls.OfType<ComboBox>().Single();
			Session oDave = new Session();
			string sExtra = null;
			Func<string, DataGridViewRow> fRow = s => oList.Grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Tag) == s);
			Action<string> fSelect = s => { oList.Grid.ClearSelection(); fRow(s).Selected = true; };
			try
			{
				// Users, as the start shows them; the list above chooses the others.
				Assert.Equal("USER", cboType.SelectedItem);
				foreach (dbPacket u in UCClientUi.gSession.dbGet("USER", null).Entities)
					Assert.Equal(u.get_Value("Name"), fRow(u.Id).Cells["colName"].Value);

				// Devices: Reset clears the extension's features at the server.
				StandInServer.SetDnd("202", true);
				cboType.SelectedItem = "DEVICE";
				Assert.Equal(UCClientUi.gSession.dbGet("DEVICE", null).Entities.Count, oList.Grid.Rows.Count);
				fSelect("D202");
				oList.tsTask1.PerformClick();
				Assert.Equal("OFF", UCClientUi.gSession.dbGet("DEVICE", new dbFilter("Id", "D202")).FirstEntity.get_Value("DndState"));

				// Delete asks first, then removes the rows at the server (and so from the list).
				sExtra = UCClientUi.gSession.dbSet("DEVICE", new dbFilter("ShortName", "299"), new dbValues("Name=Spare"), new dbOptions("CanCreate")).FirstEntity.Id;
				Assert.True(Pump(() => fRow(sExtra) != null));
				fSelect(sExtra);
				WhileShown("MessageBoxForm", f => { Post(f, () => All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick()); return true; });
				oList.tsRemove.PerformClick();
				Assert.Equal(0, UCClientUi.gSession.dbGet("DEVICE", new dbFilter("Id", sExtra)).Entities.Count);
				Assert.True(Pump(() => fRow(sExtra) == null));
				sExtra = null;

				// Calls at the server.
				StandInServer.PlaceCall("202", "203");
				cboType.SelectedItem = "CALL";
				Assert.Equal(UCClientUi.gSession.dbGet("CALL", null).Entities.Cast<dbPacket>().Select(c => c.Id).OrderBy(s => s), oList.Grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Tag)).OrderBy(s => s));
				Assert.Contains("202: Bob Baker, Carol Clark", oList.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["colShortName"].Value + ": " + r.Cells["colName"].Value));

				// Sessions: Reset ends another user's session.
				Assert.True(oDave.AutoConnect("localhost", "Phone", "dave", "dave204", "").Success);
				cboType.SelectedItem = "SESSION";
				Assert.Equal("Dave Doyle", fRow(oDave.Id).Cells["colName"].Value);
				Assert.Equal("Alice Archer", fRow(UCClientUi.gSession.Id).Cells["colName"].Value);
				string sDave = oDave.Id;
				fSelect(sDave);
				oList.tsTask1.PerformClick();
				Assert.False(oDave.Connected);
				Assert.True(Pump(() => fRow(sDave) == null));
				Assert.True(UCClientUi.gSession.Connected);
			}
			finally
			{
				while (StandInServer.Hangup("202")) { }
				StandInServer.SetDnd("202", false);
				if (sExtra != null)
					UCClientUi.gSession.dbDelete("DEVICE", new dbFilter("Id", sExtra));
				if (oDave.Connected)
					oDave.Disconnect();
				if (bAdded)
				{
					// The list follows its table until its rows are let go.
					if (oList.m_Entities != null)
						oList.m_Entities.Dispose();
					oList.m_Entities = null;
					oMain.Tabs.TabPages.Remove(oMain.Tabs.TabPages.Cast<TabPage>().Last(p => p.Text == "Administration"));
					oList.Dispose();
					oMain.ConfigurationList = null;
				}
				else
					cboType.SelectedItem = "USER";
			}
		}

		// ---- F1 own photo ----

		[Fact]
		public void OwnPhotoFromAFileIsCroppedAndUploaded()
		{
			// A picture twice as wide as high: left half red, right half blue.
			string sFile = Path.Combine(Path.GetTempPath(), "people-photo-" + Guid.NewGuid().ToString("N") + ".png");
			using (Bitmap b = new Bitmap(200, 100))
			{
				using (Graphics g = Graphics.FromImage(b))
				{
					g.FillRectangle(Brushes.Red, 0, 0, 100, 100);
					g.FillRectangle(Brushes.Blue, 100, 0, 100, 100);
				}
				b.Save(sFile, System.Drawing.Imaging.ImageFormat.Png);
			}
			string sOldPhoto = Convert.ToString(UCClientUi.gSession.User.get_Value("Photo"));
			int iScale = 0, iPanel = 0;
			try
			{
				int iStep = 0;
				WhileShown("frmPhotoSelector", f =>
				{
					iStep++;
					if (iStep == 1)
					{
						// Load from file: the open dialog gets the file's name and Open.
						WhileShown("DialogForm", d =>
						{
							All(d).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = sFile;
							Post(d, () => All(d).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick());
							return true;
						});
						Post(f, () => ((Button)Field(f, "btnLoadFromFile")).PerformClick());
					}
					else if (iStep > 1 && ((PictureBox)Field(f, "pbPreview48")).Image != null)
					{
						iScale = ((ScrollBar)Field(f, "sbScale")).Value;
						iPanel = ((Panel)Field(f, "panelPhotoViewer")).Width;
						Post(f, () => ((Button)Field(f, "btnSave")).PerformClick());
						return true;
					}
					return false;
				});
				Call(m_Start.Main.SessionStatus, "pictureBoxContact_Click", null, EventArgs.Empty);

				// The stored picture is the 96-pixel square under the selector's frame.
				string sPhoto = Convert.ToString(UCClientUi.gSession.User.get_Value("Photo"));
				Assert.NotEqual(sOldPhoto, sPhoto);
				using (Bitmap bStored = (Bitmap)Dev.GetPicture("Photo", sPhoto))
				{
					Assert.Equal(new Size(96, 96), bStored.Size);
					int iFrame = (iPanel - 96) / 2, iSrc = iFrame * 100 / iScale, iSide = 96 * 100 / iScale;
					foreach (Point p in new[] { new Point(8, 8), new Point(88, 8), new Point(8, 88), new Point(48, 20) })
					{
						int x = iSrc + p.X * iSide / 96, y = iSrc + p.Y * iSide / 96;
						if (Math.Abs(x - 100) < 4 || Math.Abs(y - 100) < 4)
							continue;
						Color cWant = y >= 100 || x >= 200 ? Color.White : x < 100 ? Color.Red : Color.Blue;
						Color cHave = bStored.GetPixel(p.X, p.Y);
						Assert.True(Math.Abs(cWant.R - cHave.R) + Math.Abs(cWant.G - cHave.G) + Math.Abs(cWant.B - cHave.B) < 60, "pixel " + p + ": " + cHave + " for " + cWant);
					}
				}
			}
			finally
			{
				dbValues v = new dbValues();
				v.Add("Photo", sOldPhoto);
				UCClientUi.gSession.dbSet("USER", new dbFilter("Id", UCClientUi.gSession.User.Id), v);
				File.Delete(sFile);
			}
		}
	}
}
