// The Office example: plays Office's part, and no more, against the program's IM-provider object.
// Office would get that object (IUCOfficeIntegration) from CoCreateInstance of the class the program
// registers; there is no COM here, so this example starts the program in its own process, as the
// start does, and creates the object directly. It then asks for the client and the automation,
// looks a colleague up by URI through the contact manager, prints the colleague's presence (which
// the program computes from the stand-in server's data) and starts an IM and a call.
//
//     MONO_IOMAP=all xvfb-run -a mono examples/OfficeHost/bin/Debug/net48/OfficeHost.exe [uri]
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Uc;
using UCClient.Interfaces;
using UCClientUI;

namespace OfficeHost
{
	public static class Program
	{
		private const string Version = "15.0.0.0";

		[STAThread]
		private static int Main(string[] args)
		{
			string sUri = args.Length > 0 ? args[0] : "bob.baker@example.com";
			Application.EnableVisualStyles();
			Form frmMain = Phone.Program.Start();
			frmMain.Show();
			if (!Pump(() => UCClientUi.gSession.Connected && UCClientUi.gDevice.State != "INITIALIZING", 30000))
			{
				Console.WriteLine("The program did not sign in.");
				return 1;
			}

			// Office's steps: authentication, the client and the automation, the contact by URI.
			IUCOfficeIntegration oOffice = new OfficeIntegration();
			Console.WriteLine("Provider: " + oOffice.GetAuthenticationInfo(Version));
			ILyncClient oClient = (ILyncClient)oOffice.GetInterface(Version, OIInterface.oiInterfaceILyncClient);
			IAutomation oAutomation = (IAutomation)oOffice.GetInterface(Version, OIInterface.oiInterfaceIAutomation);
			IContactManager oContacts = (IContactManager)oClient.ContactManager;
			Console.WriteLine("Client: " + oClient.State);
			IContactInformationDictionary oInfo = PrintPresence(oContacts, sUri);

			// The user clicks IM on the contact card, then Call (on the office number read above).
			oAutomation.StartConversation(AutomationModalities.uiaConversationModeInstantMessage, new[] { sUri },
				new AutomationModalitySettings[0], new object[0]);
			Form frmChat = null;
			Pump(() => (frmChat = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<Chat3>().Any())) != null, 5000);
			Console.WriteLine("IM: " + (frmChat == null ? "no chat window" : "chat window with " + frmChat.Controls.Find("lTitle", true).First().Text));

			string sTel = "tel:" + oInfo[ContactInformationType.ucPresenceOffice];
			oAutomation.StartConversation(AutomationModalities.uiaConversationModeAudio, new[] { sUri },
				new[] { AutomationModalitySettings.uiaConversationContextRemoteEndpointUri }, new object[] { sTel });
			Pump(() => UCClientUi.gDevice.State == "OFFHOOK", 5000);
			Console.WriteLine("Call: " + sTel + ", own line " + UCClientUi.gDevice.State);
			Pump(() => false, 500);
			PrintPresence(oContacts, sUri);

			UCClientUi.Quit();
			Application.Exit();
			return 0;
		}

		private static IContactInformationDictionary PrintPresence(IContactManager oContacts, string sUri)
		{
			IContact oContact = (IContact)oContacts.GetContactByUri(sUri);
			IContactInformationDictionary oInfo = (IContactInformationDictionary)oContact.BatchGetContactInformation(new[] {
				ContactInformationType.ucPresenceDisplayName, ContactInformationType.ucPresenceAvailability,
				ContactInformationType.ucPresenceActivityId, ContactInformationType.ucPresenceCurrentCalendarState,
				ContactInformationType.ucPresenceOutOfficeNote, ContactInformationType.ucPresenceOffice });
			Console.WriteLine(sUri + ": " + oInfo[ContactInformationType.ucPresenceDisplayName]);
			Console.WriteLine("  availability: " + oContact.GetContactInformation(ContactInformationType.ucPresenceAvailability));
			Console.WriteLine("  activity:     " + oInfo[ContactInformationType.ucPresenceActivityId]);
			Console.WriteLine("  calendar:     " + oInfo[ContactInformationType.ucPresenceCurrentCalendarState]);
			Console.WriteLine("  note:         " + oInfo[ContactInformationType.ucPresenceOutOfficeNote]);
			Console.WriteLine("  office phone: " + oInfo[ContactInformationType.ucPresenceOffice]);
			return oInfo;
		}

		/// <summary>Runs the message loop until the condition holds or the time is up.</summary>
		private static bool Pump(Func<bool> fDone, int iMilliseconds)
		{
			DateTime dEnd = DateTime.Now.AddMilliseconds(iMilliseconds);
			while (DateTime.Now < dEnd)
			{
				Application.DoEvents();
				if (fDone())
					return true;
				System.Threading.Thread.Sleep(20);
			}
			return fDone();
		}
	}
}
