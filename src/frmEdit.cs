/*
 * Serves as one modal edit dialog for several kinds of record. Each public Show method translates
 * the form, makes one of the hidden designer panels visible, sizes the form to it and fills the
 * fields from a dbPacket. It then blocks in ShowDialogRtl and, on OK, writes the fields back into
 * a packet that it returns; the extension and user pages also save through gSession.dbSet. The
 * availability list page opens a second frmEdit through ShowAvailabilityAction for each action and
 * keeps each action's packet in its grid row's Tag. The dialing handlers page refreshes its button
 * states about every two seconds through a thread-pool loop that marshals back to the UI thread
 * until OK or Cancel sets m_Quit.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
	[global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated]
	public partial class frmEdit : Form
	{
		/// <summary>
		/// Assigned only by ShowAvailabilityAction and read by cmbAvailAction_SelectedIndexChanged
		/// to prefill the action fields, so it must be set before any item in cmbAvailAction is
		/// selected.
		/// </summary>
		private dbPacket m_Config; // Used to remember state between creating UI and return values

		/// <summary>
		/// Help topic number chosen by each Show method (1112, 1047, 1015 or 1119);
		/// ShowRssPageDialog does not set it.
		/// </summary>
		internal int HelpId;
		/// <summary>
		/// Set by the OK and Cancel handlers; DialCheckTimer checks it after each two-second wait
		/// and stops scheduling UI refreshes once it is true.
		/// </summary>
		private bool m_Quit;

		
		/// <summary>
		/// TAPI entry point, imported with ANSI strings; the application handle and the device
		/// count come back through the ref parameters.
		/// </summary>
		[DllImport("tapi32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int lineInitialize(ref int lphLineApp, int hInstance, LineEvent_Delegate lpfnCallback, string lpszAppName, ref int lpdwNumDevs);

		
		/// <summary>
		/// TAPI call that registers or unregisters the line application handle as a recipient for
		/// the request modes given in dwRequestMode.
		/// </summary>
		[DllImport("tapi32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int lineRegisterRequestRecipient(int hLineApp, int dwRegistrationInstance, int dwRequestMode, int bEnable);

		/// <summary>
		/// Request mode flag with value 1, meant for the dwRequestMode argument of
		/// lineRegisterRequestRecipient.
		/// </summary>
		public const int LINEREQUESTMODE_MakeCall = 0x1;
		
		/// <summary>
		/// Releases a line application handle obtained from lineInitialize.
		/// </summary>
		[DllImport("tapi32.dll", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
		public static extern int lineShutdown(int hLineApp);

		
		/// <summary>
		/// Runs when OK is clicked or, because OK_Button is the AcceptButton, when Enter is
		/// pressed.
		/// </summary>
		private void OK_Button_Click(object sender, EventArgs e)
		{
			// Set before the form closes so a pending DialCheckTimer wait does not BeginInvoke
			// onto a closed form.
			m_Quit = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		
		/// <summary>
		/// Also runs on Escape, because Cancel_Button is the form's CancelButton.
		/// </summary>
		private void Cancel_Button_Click(object sender, EventArgs e)
		{
			m_Quit = true;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Edits the list of actions run on entering or leaving one availability state. Each valid
		/// sub-packet other than DESCRIPTION becomes a grid row. On OK it returns a new packet
		/// holding sub-packets Action1 to ActionN and a readable Description; on Cancel it returns
		/// null.
		/// </summary>
		public dbPacket ShowEnterExitAvailability(string sAvailability, bool bEnter, dbPacket xConfig)
		{
			// Stays null; it is returned only when the dialog is cancelled.
			dbPacket ShowEnterExitAvailabilityRet = default(dbPacket);
			dbPacket xElement = default(dbPacket);

			// A missing configuration is treated as an empty action list.
			if (xConfig is null)
			{
				xConfig = new dbPacket();
			}

			UCClientUi.Translate(this);
			HelpId = 1112;

			pnlAvailabilityEnter.Visible = true;
			// The title joins the translated "On enter" or "On exit" with the translated state
			// name.
			this.Text = UCClientUi.QT(Convert.ToString(bEnter ? "On enter" : "On exit")) + ": " + UCClientUi.QT(UCDatabase.GetText("Availability", sAvailability));
			// The extra 90 pixels leave room for the OK and Cancel row, which is anchored to the
			// bottom of the form; 244 + 90 gives a height of 334.
			this.Height = pnlAvailabilityEnter.Height + 90;

			// A branding text keyed by the state wins; the database text for the state is the
			// fallback.
			txtAState.Text = UCClientUi.QT(libBranding.GetBrandingText("Availability-" + sAvailability, UCDatabase.GetText("Availability", sAvailability)));

			// Sub-packets are numbered from 1, so the loop runs from 1 to Count inclusive.
			for (int ECount = 1, loopTo = xConfig.Count; ECount <= loopTo; ECount++)
			{
				// A clone is loaded so the grid rows do not share packets with the caller's
				// configuration.
				xElement = xConfig.get_SubPacket(ECount).Clone();
				if (xElement.Valid() && Strings.UCase(xElement.Name) != "DESCRIPTION")
				{
					// The new row is selected and tagged before btn_Click(null, null) runs. That
					// null-sender path calls RedrawRow(-1, null), which finds the row through
					// SelectedRows[0] and the packet through its Tag; without the selection it
					// would throw.
					grdAvailability.Rows[grdAvailability.Rows.Add()].Selected = true;
					grdAvailability.SelectedRows[0].Tag = xElement;
					btn_Click(null, null);
				}
			}

			// Blocks until the dialog closes.
			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return ShowEnterExitAvailabilityRet;

			// Built fresh, so rows removed in the dialog are dropped from the result.
			xConfig = new dbPacket();
			string sDesc = "";

			// Grid rows are 0-based and keys are 1-based, so row 0 is saved as Action1.
			for (int ECount = 1, loopTo1 = grdAvailability.Rows.Count; ECount <= loopTo1; ECount++)
			{
				// The row Tag is the clone made by RedrawRow, which still holds the Action value.
				xElement = (dbPacket)grdAvailability.Rows[ECount - 1].Tag;
				// A clone is stored before Action is blanked on the next lines, so the saved
				// sub-packet keeps its Action.
				xConfig.set_SubPacket("Action" + ECount, false, xElement.Clone());
				// Every entry is prefixed with ", ". Two actions give ", Forward (...), Dnd
				// (...)", and the Mid call below strips the first two characters.
				sDesc = sDesc + ", " + UCClientUi.QT(Common.Proper(Convert.ToString(xElement.get_Value("Action")), false));

				// Blanking Action keeps it out of the detail dump that follows the action name.
				xElement.set_Value("Action", null, ""); // Remove so that it does not appear in translated dump
				sDesc = sDesc + " (" + xElement.TranslatedDebugOutput(UCClientUi.gTranslate) + ")";
			}

			// Mid from position 3 removes the leading ", "; with no rows sDesc is empty and the
			// Description is empty.
			xConfig.set_Value("Description", null, Strings.Mid(sDesc, 3));
			return xConfig;
		}

		/// <summary>
		/// Edits one availability action. It offers an action combo and an optional device combo,
		/// plus up to three extra fields whose Tag names the key each one writes. The passed packet
		/// is changed in place and returned on OK; a new packet is made only when null is passed.
		/// Cancel returns null.
		/// </summary>
		public dbPacket ShowAvailabilityAction(dbPacket xConfig)
		{
			// Stays null; it is returned only when the dialog is cancelled.
			dbPacket ShowAvailabilityActionRet = default(dbPacket);
			if (xConfig is null)
			{
				xConfig = new dbPacket();
			}

			dbPacket xElement = default(dbPacket);
			// True only when neither the branding text nor the packet's NoDeviceSelection value is
			// true. When true, the Preferred device action and the extra devices are offered.
			bool NoDeviceSelection = Common.IsFalse(libBranding.GetBrandingText("NoDeviceSelection", "0")) & Common.IsFalse(Convert.ToString(xConfig.get_Value("NoDeviceSelection", "0")));
			// For a process whose main module name starts with "OPERATOR." (compared
			// case-insensitively on the first nine characters), device choice is turned off.
			if (Strings.UCase(Strings.Left(Process.GetCurrentProcess().MainModule.ModuleName, 9)) == "OPERATOR.")
				NoDeviceSelection = false;

			// Must be set before the combos are filled and selected, because selecting an action
			// runs cmbAvailAction_SelectedIndexChanged, which reads this field.
			m_Config = xConfig;

			UCClientUi.Translate(this);
			HelpId = 1112;

			pnlAvailabilityAction.Visible = true;
			this.Text = UCClientUi.QT("Availability action");
			this.Height = pnlAvailabilityAction.Height + 90;

			// Combo items are dbPackets: Name is the translated text and Id is the value saved
			// into the configuration.
			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Forward"));
			xElement.set_Value("Id", null, "FORWARD");
			xElement.ToStringName = "Name";
			cmbAvailAction.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Delayed forward"));
			xElement.set_Value("Id", null, "DELAYED");

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Do not disturb"));
			xElement.set_Value("Id", null, "DND");
			xElement.ToStringName = "Name";
			cmbAvailAction.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Ringer volume"));
			xElement.set_Value("Id", null, "VOLUME");

			// This action is listed only when device choice is allowed.
			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Preferred device"));
			xElement.set_Value("Id", null, "PREFERRED");
			if (NoDeviceSelection)
			{
				xElement.ToStringName = "Name";
				cmbAvailAction.Items.Add(xElement);
			}

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Feature code"));
			xElement.set_Value("Id", null, "FEATURE");
			xElement.ToStringName = "Name";
			cmbAvailAction.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Absence text"));
			xElement.set_Value("Id", null, "ABSENCE");
			xElement.ToStringName = "Name";
			cmbAvailAction.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Send message"));
			xElement.set_Value("Id", null, "MESSAGE");
			xElement.ToStringName = "Name";
			cmbAvailAction.Items.Add(xElement);



			// Deskphone is always listed. With only this item, cmbAvailAction_SelectedIndexChanged
			// keeps the device combo and its label hidden.
			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT("Deskphone"));
			xElement.set_Value("Id", null, "DESKPHONE");
			xElement.ToStringName = "Name";
			cmbDevice.Items.Add(xElement);

			if (NoDeviceSelection)
			{
				xElement = new dbPacket();
				xElement.set_Value("Name", null, UCClientUi.QT("Deskphone") + " 2");
				xElement.set_Value("Id", null, "DESKPHONE2");
				xElement.ToStringName = "Name";
				cmbDevice.Items.Add(xElement);

				xElement = new dbPacket();
				xElement.set_Value("Name", null, UCClientUi.QT("Mobile"));
				xElement.set_Value("Id", null, "MOBILE");
				xElement.ToStringName = "Name";
				cmbDevice.Items.Add(xElement);

				xElement = new dbPacket();
				xElement.set_Value("Name", null, UCClientUi.QT("Softphone"));
				xElement.set_Value("Id", null, "SOFTPHONE");

				// Selection falls back to index 0 (Deskphone) when the stored device is missing or
				// unknown. When device choice is off, nothing is selected, so SelectedItem stays
				// null and Device is not written on OK.
				Common.SetComboId(cmbDevice, Convert.ToString(m_Config.get_Value("Device", "Deskphone")));
				if (cmbDevice.SelectedIndex == -1)
					cmbDevice.SelectedIndex = 0;
			}

			// Selecting an item raises SelectedIndexChanged, which lays out the extra fields. A
			// new action with no stored Action falls back to index 0, Forward.
			Common.SetComboId(cmbAvailAction, Convert.ToString(xConfig.get_Value("Action")));
			if (cmbAvailAction.SelectedIndex == -1)
				cmbAvailAction.SelectedIndex = 0;

			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return ShowAvailabilityActionRet;

			// An empty Tag means the field is not used by the chosen action, so only that action's
			// keys are written. For MESSAGE, Destination comes from AATextbox and Text from
			// AATextbox2.
			if (Strings.Len(AATextbox.Tag) > 0)
				xConfig.set_Value(Convert.ToString(AATextbox.Tag), null, AATextbox.Text);
			if (Strings.Len(AATextbox2.Tag) > 0)
				xConfig.set_Value(Convert.ToString(AATextbox2.Tag), null, AATextbox2.Text);
			// Writes the combo's displayed text under the key held in its Tag.
			if (Strings.Len(AACombo.Tag) > 0)
				xConfig.set_Value(Convert.ToString(AACombo.Tag), null, AACombo.Text);

			// The Action id is written last and overrides any earlier value.
			xConfig.set_Value("Action", null, ((dbPacket)cmbAvailAction.SelectedItem).Id);
			if (cmbDevice.SelectedItem is not null)
				xConfig.set_Value("Device", null, ((dbPacket)cmbDevice.SelectedItem).Id);

			return xConfig;
		}

		/// <summary>
		/// Edits an extension record and saves it to the DEVICE table, matched on the packet's Id.
		/// It returns null when there is no Id, no session, or on Cancel; otherwise it returns the
		/// same packet with the edited values.
		/// </summary>
		public dbPacket ShowExtensionDialog(dbPacket xConfig)
		{
			UCClientUi.Translate(this);
			HelpId = 1047;
			this.Text = UCClientUi.QT("Extension");

			// A packet without an Id cannot be matched by the dbFilter used when saving.
			if (xConfig is null || Strings.Len(xConfig.Id) == 0)
				return null;

			if (UCClientUi.gSession is null)
				return null;

			// Give the fields initial values.
			txtEShortname.Text = Convert.ToString(xConfig.get_Value("ShortName"));
			// Fields are filled from the packet's values converted to text.
			txtEName.Text = Convert.ToString(xConfig.get_Value("Name"));
			txtEDepartment.Text = Convert.ToString(xConfig.get_Value("Department"));
			txtEDDI.Text = Convert.ToString(xConfig.get_Value("DDI"));

			// The list holds six fixed state ids in a fixed order; only the display text comes
			// from the database and translation.
			cmbEAvailability.Items.Clear();

			dbPacket xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "AVAILABLE")));
			xElement.set_Value("Id", null, "AVAILABLE");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "BUSY")));
			xElement.set_Value("Id", null, "BUSY");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "AWAY")));
			xElement.set_Value("Id", null, "AWAY");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "BREAK")));
			xElement.set_Value("Id", null, "BREAK");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "UNAVAILABLE")));
			xElement.set_Value("Id", null, "UNAVAILABLE");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "HOLIDAY")));
			xElement.set_Value("Id", null, "HOLIDAY");
			xElement.ToStringName = "Name";
			cmbEAvailability.Items.Add(xElement);

			// A missing or unknown Availability falls back to index 0, AVAILABLE.
			Common.SetComboId(cmbEAvailability, Convert.ToString(xConfig.get_Value("Availability")));

			if (cmbEAvailability.SelectedIndex == -1)
				cmbEAvailability.SelectedIndex = 0;

			txtEMessage.Text = Convert.ToString(xConfig.get_Value("AbsenceText"));
			txtENotes.Text = Convert.ToString(xConfig.get_Value("Notes"));

			pnlExtensionPage.Visible = true;
			// 258 + 90 gives a form height of 348.
			this.Height = pnlExtensionPage.Height + 90;

			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return null;

			// The short name box is read-only in the designer, so this writes back the loaded
			// value.
			xConfig.set_Value("ShortName", null, txtEShortname.Text);
			xConfig.set_Value("Name", true, txtEName.Text);
			xConfig.set_Value("Department", true, txtEDepartment.Text);
			xConfig.set_Value("DDI", true, txtEDDI.Text);

			xConfig.set_Value("Availability", true, ((dbPacket)cmbEAvailability.SelectedItem).Id);
			xConfig.set_Value("AbsenceText", true, txtEMessage.Text);
			xConfig.set_Value("Notes", true, txtENotes.Text);

			// The whole packet is stored as XML values in the DEVICE record whose Id matches.
			UCClientUi.gSession.dbSet("DEVICE", new dbFilter("Id", xConfig.Id), (dbValues)xConfig.get_XmlElement(""));

			return xConfig;
		}

		/// <summary>
		/// Same flow as ShowExtensionDialog, for a user record stored in the USER table. It adds
		/// phone and email fields and an editable current-telephone combo whose list follows the
		/// phone boxes.
		/// </summary>
		public dbPacket ShowUserDialog(dbPacket xConfig)
		{
			UCClientUi.Translate(this);
			HelpId = 1047;
			this.Text = UCClientUi.QT("User");

			if (xConfig is null || Strings.Len(xConfig.Id) == 0)
				return null;

			if (UCClientUi.gSession is null)
				return null;

			// Give the fields initial values.
			txtUShortName.Text = Convert.ToString(xConfig.get_Value("ShortName"));
			txtUName.Text = Convert.ToString(xConfig.get_Value("Name"));
			txtUDepartment.Text = Convert.ToString(xConfig.get_Value("Department"));
			// Setting the three phone boxes fires txtUDeskphone_TextChanged, which rebuilds the
			// current-telephone list before CurrentTel is assigned on the line below.
			txtUDeskphone.Text = Convert.ToString(xConfig.get_Value("DeskDevice"));
			txtUDeskphone2.Text = Convert.ToString(xConfig.get_Value("SecondDevice"));
			txtUMobile.Text = Convert.ToString(xConfig.get_Value("MobileDevice"));
			cmbUCurrentTel.Text = Convert.ToString(xConfig.get_Value("CurrentTel"));
			txtUEmail.Text = Convert.ToString(xConfig.get_Value("Email"));

			// The availability list is filled the same way as on the extension page.
			cmbUAvailability.Items.Clear();

			dbPacket xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "AVAILABLE")));
			xElement.set_Value("Id", null, "AVAILABLE");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "BUSY")));
			xElement.set_Value("Id", null, "BUSY");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "AWAY")));
			xElement.set_Value("Id", null, "AWAY");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "BREAK")));
			xElement.set_Value("Id", null, "BREAK");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "UNAVAILABLE")));
			xElement.set_Value("Id", null, "UNAVAILABLE");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			xElement = new dbPacket();
			xElement.set_Value("Name", null, UCClientUi.QT(UCDatabase.GetText("Availability", "HOLIDAY")));
			xElement.set_Value("Id", null, "HOLIDAY");
			xElement.ToStringName = "Name";
			cmbUAvailability.Items.Add(xElement);

			// A missing or unknown Availability falls back to the first item.
			Common.SetComboId(cmbUAvailability, Convert.ToString(xConfig.get_Value("Availability")));

			if (cmbUAvailability.SelectedIndex == -1)
				cmbUAvailability.SelectedIndex = 0;

			txtUMessage.Text = Convert.ToString(xConfig.get_Value("AbsenceText"));
			txtUNotes.Text = Convert.ToString(xConfig.get_Value("Notes"));

			pnlUserPage.Visible = true;
			this.Height = pnlUserPage.Height + 90;

			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return null;

			xConfig.set_Value("ShortName", null, txtUShortName.Text);
			xConfig.set_Value("Name", null, txtUName.Text);
			xConfig.set_Value("Department", null, txtUDepartment.Text);
			xConfig.set_Value("CurrentTel", null, cmbUCurrentTel.Text);
			xConfig.set_Value("DeskDevice", null, txtUDeskphone.Text);
			xConfig.set_Value("SecondDevice", null, txtUDeskphone2.Text);
			xConfig.set_Value("MobileDevice", null, txtUMobile.Text);
			xConfig.set_Value("Email", null, txtUEmail.Text);

			xConfig.set_Value("Availability", null, ((dbPacket)cmbUAvailability.SelectedItem).Id);
			xConfig.set_Value("AbsenceText", true, txtUMessage.Text);
			xConfig.set_Value("Notes", true, txtUNotes.Text);

			// Persists the edited user into the USER table, matched on Id.
			UCClientUi.gSession.dbSet("USER", new dbFilter("Id", xConfig.Id), (dbValues)xConfig.get_XmlElement(""));

			return xConfig;
		}

		/// <summary>
		/// Edits a page's title, DDI number and column count. A null packet starts a new page
		/// labelled "(New page)". The form keeps its designer height and returns null on Cancel.
		/// </summary>
		public dbPacket ShowPVPageDialog(dbPacket xConfig = null)
		{
			UCClientUi.Translate(this);
			this.Text = UCClientUi.QT("Edit page");
			HelpId = 1047;

			if (xConfig is null)
			{
				xConfig = new dbPacket();
				xConfig.set_Value("Label", null, UCClientUi.QT("(New page)"));
			}

			// Give the fields initial values.
			txtTitle.Text = Convert.ToString(xConfig.get_Value("Label"));
			// Pages flagged All or Users keep their title; only the other fields can be edited.
			txtTitle.Enabled = Common.IsFalse(Convert.ToString(xConfig.get_Value("All"))) && Common.IsFalse(Convert.ToString(xConfig.get_Value("Users")));
			// The title box is disabled when the page is flagged All or Users; the other fields
			// stay editable.
			txtDDI.Text = Convert.ToString(xConfig.get_Value("DDI"));
			txtColSize.Text = Convert.ToString(xConfig.get_Value("Columns"));
			// Val reads leading digits, so "3x" keeps 3, while blank or non-numeric text gives 0.
			// A 0 is shown as blank, which the page's hint treats as automatic sizing.
			if (Conversion.Val(txtColSize.Text) == 0.0)
				txtColSize.Text = "";

			pnlPVPage.Visible = true;
			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return null;

			xConfig.set_Value("Label", null, txtTitle.Text);
			xConfig.set_Value("DDI", null, txtDDI.Text);
			// Stored as a number, so a blank box saves 0.
			xConfig.set_Value("Columns", null, Conversion.Val(txtColSize.Text));

			return xConfig;
		}

		/// <summary>
		/// Edits an RSS page's title and URL with the same new-page default. It returns null on
		/// Cancel and sets no HelpId.
		/// </summary>
		public dbPacket ShowRssPageDialog(dbPacket xConfig)
		{
			UCClientUi.Translate(this);
			this.Text = UCClientUi.QT("Edit page");

			if (xConfig is null)
			{
				xConfig = new dbPacket();
				xConfig.set_Value("Label", null, UCClientUi.QT("(New page)"));
			}

			// Give the fields initial values.
			txtRssTitle.Text = Convert.ToString(xConfig.get_Value("Label"));
			txtRssUrl.Text = Convert.ToString(xConfig.get_Value("URL"));

			pnlRssPage.Visible = true;
			// 128 + 75 gives a form height of 203.
			this.Height = pnlRssPage.Height + 75;

			ShowDialogRtl();
			if (this.DialogResult == DialogResult.Cancel)
				return null;

			xConfig.set_Value("Label", null, txtRssTitle.Text);
			xConfig.set_Value("URL", null, txtRssUrl.Text);

			return xConfig;
		}

		/// <summary>
		/// Edits named regular-expression dialing rules, each with an Exclude flag, plus the Manual
		/// flag. On OK it returns a rebuilt "Rules" packet. On Cancel it returns the packet passed
		/// in, or a new empty one, unchanged and not null.
		/// </summary>
		public dbPacket ShowDialingRules(dbPacket xConfig)
		{
			var index = default(int);
			dbPacket pRule = null;

			UCClientUi.Translate(this);
			HelpId = 1015;
			this.Text = UCClientUi.QT("Advanced Dialing Rules");

			// If there is no configuration passed, make something up
			if (xConfig is null)
				xConfig = new dbPacket("Rules");

			// 284 + 90 gives a form height of 374.
			pnlDialingRule.Visible = true;
			this.Height = pnlDialingRule.Height + 90;

			Column1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			// Give the fields initial values.
			foreach (dbPacket pRuleFor in xConfig.SubPackets)
			{
				// Only sub-packets for which HasSubPacket("") is true become rows. Exclude is
				// loaded as "1" or "0" to match the check column's TrueValue and FalseValue.
				pRule = pRuleFor;
				if (pRule.HasSubPacket(""))
					index = grdDialing.Rows.Add(new object[] { pRule.get_Value("Name"), pRule.get_Value("Expression"), Common.IsTrue(Convert.ToString(pRule.get_Value("Exclude"))) ? "1" : "0" });
			}

			// The two radio buttons share a panel, so checking chkManual clears chkAuto, which the
			// designer checks by default.
			chkManual.Checked = Common.IsTrue(Convert.ToString(xConfig.get_Value("Manual")));

			ShowDialogRtl();
			if (this.DialogResult == DialogResult.OK)
			{
				// Rows whose name or expression is blank after trimming are dropped, and the
				// others are numbered without gaps. Rows A, blank, B become Rule1 = A and Rule2 =
				// B. The grid's empty new-row converts to "" and is skipped.
				xConfig = new dbPacket("Rules");
				var pRuleIndex = 1;
				var loopTo = grdDialing.Rows.Count - 1;
				for (index = 0; index <= loopTo; index++)
				{
					if (Strings.Len(Strings.Trim(Convert.ToString(grdDialing.Rows[index].Cells[0].Value))) != 0 && Strings.Len(Strings.Trim(Convert.ToString(grdDialing.Rows[index].Cells[1].Value))) != 0)
					{
						pRule = new dbPacket("Rule" + pRuleIndex);
						pRule.set_Value("Name", null, Strings.Trim(Convert.ToString(grdDialing.Rows[index].Cells[0].Value)));
						pRule.set_Value("Expression", null, Strings.Trim(Convert.ToString(grdDialing.Rows[index].Cells[1].Value)));
						pRule.set_Value("Exclude", null, grdDialing.Rows[index].Cells[2].Value);
						xConfig.Append(pRule);
						pRuleIndex = pRuleIndex + 1;
					}
				}
				// Manual is stored as "1" or as an empty string.
				xConfig.set_Value("Manual", null, chkManual.Checked ? "1" : "");
			}

			return xConfig;
		}

		/// <summary>
		/// Reports the result stored in btnDial.Tag by txtTest_TextChanged. 0 means nothing
		/// matched, 999 means automatic detection, +n means rule row n included the number, and -n
		/// means rule row n excluded it.
		/// </summary>
		private void btnDial_Click(object sender, EventArgs e)
		{
			string sRuleName = UCClientUi.QT("(None)");
			if (Conversion.Val(btnDial.Tag) == 999.0)
			{
				sRuleName = UCClientUi.QT("(Automatic)");
			}
			else if (Conversion.Val(btnDial.Tag) != 0.0)
			{
				// Rows are counted from 1 in the Tag, so Tag "-3" reads the name in grid row index
				// 2.
				sRuleName = Convert.ToString(grdDialing.Rows[Common.ConvertToInt32(Math.Abs(Conversion.Val(btnDial.Tag)) - 1.0)].Cells[0].Value);
			}

			// When the matched row has no name, its number is shown instead.
			if (Strings.Len(sRuleName) == 0)
				sRuleName = Convert.ToString(Math.Abs(Conversion.Val(btnDial.Tag)));

			// Any positive value, 999 included, counts as dialable.
			if (Conversion.Val(btnDial.Tag) > 0.0)
			{
				Interaction.MsgBox(UCClientUi.QT("Dialing would be possible for this number.") + Constants.vbCrLf + Constants.vbCrLf + UCClientUi.QT("Matched rule:") + " " + sRuleName, MsgBoxStyle.Information, Common.gAppDisplayName);
			}
			else
			{
				Interaction.MsgBox(UCClientUi.QT("Dialing would not be possible for this number.") + Constants.vbCrLf + Constants.vbCrLf + UCClientUi.QT("Matched rule:") + " " + sRuleName, MsgBoxStyle.Information, Common.gAppDisplayName);
			}
		}

		/// <summary>
		/// Checks an edited cell and then retests the sample number against the changed rules.
		/// </summary>
		private void grdDialing_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			string sTest = "";
			// An empty name cell gets the translated "Error" text.
			if (e.ColumnIndex == 0)
			{
				if (Strings.Len(Conversions.ToString(grdDialing.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ?? "") == 0)
				{
					sTest = UCClientUi.QT("Error");
				}
			}
			else if (e.ColumnIndex == 1)
			{
				try
				{
					// Building the pattern throws on an invalid expression; the exception is
					// caught and sTest stays empty for this column.
					Regex.IsMatch("", Conversions.ToString(grdDialing.Rows[e.RowIndex].Cells[e.ColumnIndex].Value) ?? "");
				}
				catch (Exception ex)
				{
				}
			}

			// Setting an empty text also clears an error shown earlier once the cell is fixed.
			grdDialing.Rows[e.RowIndex].Cells[e.ColumnIndex].ErrorText = sTest;
			txtTest_TextChanged(default, default);
		}

		/// <summary>
		/// Tests the sample number against the rules in row order. An including match records its
		/// row, and the first excluding match wins and stops the scan. With row 1 including "^0"
		/// and row 2 excluding "^0800", "0800123" ends at -2 with the hide icon.
		/// </summary>
		private void txtTest_TextChanged(object sender, EventArgs e)
		{
			var index = default(int);
			var iStatus = 0;
			var bMatch = default(bool);
			// Stores the test box's window handle in modDialing before the automatic test runs.
			modDialing.gLastFocusWindow = Common.ConvertToInt32(txtTest.Handle);

			// Automatic detection counts only in automatic mode; any later rule match overwrites
			// the 999.
			if (chkAuto.Checked && modDialing.TestTelephoneNumbers(txtTest.Text) is not null)
				iStatus = 999;

			btnDial.Enabled = Strings.Len(txtTest.Text) > 0;

			var loopTo = grdDialing.Rows.Count - 1;
			for (index = 0; index <= loopTo; index++)
			{
				if (Strings.Len(Strings.Trim(Convert.ToString(grdDialing.Rows[index].Cells[1].Value))) != 0)
				{
					try
					{
						// Exceptions from invalid patterns are caught so one bad rule cannot stop
						// the scan.
						bMatch = Regex.Match(txtTest.Text, Conversions.ToString(grdDialing.Rows[index].Cells[1].Value)).Success;
					}
					catch (Exception ex)
					{
					}

					if (bMatch)
					{
						// "1" is the Exclude column's TrueValue.
						if ((string)grdDialing.Rows[index].Cells[2].Value == "1")
						{
							iStatus = -(index + 1);
							break;
						}
						else
						{
							iStatus = index + 1;
						}
					}
				}
			}

			btnDial.Image = iStatus > 0 ? Properties.Resources.MakeCall16 : Properties.Resources.Hide16;
			// The status is kept as text in the Tag for btnDial_Click.
			btnDial.Tag = iStatus.ToString();
		}

		/// <summary>
		/// Fills one availability grid row from an action packet. An index of -1 means the selected
		/// row, and a null packet means that row's own Tag.
		/// </summary>
		private void RedrawRow(int i = -1, dbPacket xConfig = null)
		{
			dbPacket xDisplay = default(dbPacket);

			// Requires a selected row; SelectedRows[0] throws when there is none.
			if (i == -1)
				i = grdAvailability.SelectedRows[0].Index;

			if (xConfig is null)
				xConfig = (dbPacket)grdAvailability.Rows[i].Tag;

			// The Tag gets a clone taken before Action is blanked below, so the stored packet
			// keeps its Action.
			grdAvailability.Rows[i].Tag = xConfig.Clone();
			grdAvailability.Rows[i].Cells[0].Value = Properties.Resources.Availability16; // Main icon
			grdAvailability.Rows[i].Cells[1].Value = UCClientUi.QT(Common.Proper(Convert.ToString(xConfig.get_Value("Action")), false));

			// This changes the packet passed in, not the clone now held in the Tag.
			xConfig.set_Value("Action", null, ""); // Clear this out as it has already been displayed in the action field
			// Only the display copy gets the translated device name. The Details column then shows
			// the translated dump without the Action.
			xDisplay = xConfig.Clone(); // Translate device names
			xDisplay.set_Value("Device", null, UCClientUi.QT(Common.Proper(Convert.ToString(xConfig.get_Value("Device")), false)));
			grdAvailability.Rows[i].Cells[2].Value = xDisplay.TranslatedDebugOutput(UCClientUi.gTranslate);
		}

		/// <summary>
		/// Shared click handler for the availability buttons, chosen by the upper-cased control
		/// name. A null sender redraws the selected row, which is how ShowEnterExitAvailability
		/// fills rows while loading.
		/// </summary>
		private void btn_Click(object sender, EventArgs e)
		{
			var iRow = -1;
			dbPacket xResult = null, xConfig = null;

			if (sender is null)
			{
				RedrawRow(iRow, xConfig);
				return;
			}

			switch (Strings.UCase(((Control)sender).Name))
			{
				case "BTNAVAILADD":
					{
						// A separate frmEdit instance shows the action editor modally over this
						// dialog, so this form's panels and m_Config stay untouched.
						var frmEdit = new frmEdit();

						xResult = frmEdit.ShowAvailabilityAction(null);

						// A cancelled child returns null, and no row is added.
						if (xResult is null)
							return;

						// The new action is appended at the end and drawn by explicit index.
						iRow = grdAvailability.Rows.Add();
						RedrawRow(iRow, xResult);
						break;
					}

				case "BTNAVAILEDIT":
					{
						if (grdAvailability.SelectedRows.Count < 1)
							return;

						var frmEdit = new frmEdit();
						xConfig = (dbPacket)grdAvailability.SelectedRows[0].Tag;
						// The child edits the row's Tag packet in place. If it is cancelled,
						// xResult is null and RedrawRow(-1, null) redraws the selected row from
						// its unchanged Tag.
						xResult = frmEdit.ShowAvailabilityAction(xConfig: (dbPacket)grdAvailability.SelectedRows[0].Tag);

						RedrawRow(iRow, xResult);
						break;
					}

				case "BTNAVAILREMOVE":
					{
						if (grdAvailability.SelectedRows.Count < 1)
							return;

						// Removing the row changes the selection, which re-runs
						// grdAvailability_SelectionChanged to update the buttons.
						grdAvailability.Rows.Remove(grdAvailability.SelectedRows[0]);
						break;
					}
			}
		}

		/// <summary>
		/// Lays out the extra fields for the chosen action and prefills them from m_Config. Each
		/// field's Tag holds the configuration key it writes, and an empty Tag both hides the field
		/// and keeps it out of the save in ShowAvailabilityAction.
		/// </summary>
		private void cmbAvailAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cmbAvailAction.SelectedItem is null)
				return;

			// Tags are cleared first so a field used by the previous action is neither shown nor
			// saved.
			AATextbox.Tag = "";
			AACombo.Tag = "";
			AATextbox2.Tag = "";

			AATextbox.Width = cmbAvailAction.Width;
			AACombo.Width = cmbAvailAction.Width;

			AALabel.Text = UCClientUi.QT("&Device:", true);
			AALabel2.Text = "";
			// AALabel2 sits at y 86, so the text boxes go to 83, level with it. ABSENCE and
			// MESSAGE later move them up to the device combo's row.
			AATextbox2.Top = AALabel2.Top - 3;
			AATextbox.Top = AATextbox2.Top;
			AACombo.Items.Clear();

			// The device combo and its label show only when more than one device is offered.
			cmbDevice.Visible = cmbDevice.Items.Count > 1;
			AALabel.Visible = cmbDevice.Items.Count > 1;

			switch (((dbPacket)cmbAvailAction.SelectedItem).Id)
			{
				case "FORWARD":
				case "DELAYED":
					AALabel2.Text = UCClientUi.QT("Des&tination:", true);
					AATextbox.Tag = "Destination";
					AATextbox.Text = Convert.ToString(m_Config.get_Value("Destination"));
					AAExplain.Text = UCClientUi.QT("Enter the destination to forward to or leave blank to cancel");
					break;

				case "DND":
					{
						AALabel2.Text = UCClientUi.QT("&State:", true);
						AACombo.Tag = "State";
						AAExplain.Text = " ";

						var xElement = new dbPacket();
						xElement.set_Value("Name", null, UCClientUi.QT("On"));
						xElement.set_Value("Id", null, "ON");
						xElement.ToStringName = "Name";
						AACombo.Items.Add(xElement);

						xElement = new dbPacket();
						xElement.set_Value("Name", null, UCClientUi.QT("Off"));
						xElement.set_Value("Id", null, "OFF");
						xElement.ToStringName = "Name";
						AACombo.Items.Add(xElement);

						// The stored State defaults to "OFF" when missing.
						Common.SetComboId(AACombo, Convert.ToString(m_Config.get_Value("State", "OFF")));

						break;
					}

				case "VOLUME":
					AALabel2.Text = UCClientUi.QT("&Volume", true) + " (%):";
					AATextbox.Tag = "Volume";
					// The volume defaults to "100" when missing.
					AATextbox.Text = Convert.ToString(m_Config.get_Value("Volume", "100"));
					AATextbox.Visible = true;
					AAExplain.Text = " ";
					break;

				// This action uses only the device combo.
				case "PREFERRED":
					AAExplain.Text = " ";
					break;

				case "FEATURE":
					AALabel.Text = UCClientUi.QT("&Device:", true);
					AALabel2.Text = UCClientUi.QT("&Feature:", true);
					AATextbox.Tag = "Destination";
					AATextbox.Text = Convert.ToString(m_Config.get_Value("Destination"));
					AAExplain.Text = " ";
					break;

				// The device row is reused: AALabel becomes the Text label and the multiline box
				// moves up to y 50.
				case "ABSENCE":
					AALabel.Text = UCClientUi.QT("&Text:", true);
					AALabel.Visible = true;
					AATextbox2.Top = cmbDevice.Top;
					AATextbox2.Tag = "Text";
					AATextbox2.Text = Convert.ToString(m_Config.get_Value("Text"));
					AAExplain.Text = UCClientUi.QT("Enter the text to publish or leave blank to cancel");
					cmbDevice.Visible = false;
					break;

				// Destination takes the device row and the multiline Text box stays on the second
				// row.
				case "MESSAGE":
					AALabel.Text = UCClientUi.QT("&Destination:", true);
					AALabel.Visible = true;
					AALabel2.Text = UCClientUi.QT("&Text:", true);
					AATextbox.Tag = "Destination";
					AATextbox.Text = Convert.ToString(m_Config.get_Value("Destination"));
					AATextbox.Top = cmbDevice.Top;
					AATextbox2.Tag = "Text";
					AATextbox2.Text = Convert.ToString(m_Config.get_Value("Text"));
					AAExplain.Text = "";
					cmbDevice.Visible = false;
					break;
			}

			// Visibility follows the Tags set above, so only fields that will be saved are shown.
			AATextbox.Visible = Strings.Len(AATextbox.Tag) > 0;
			AATextbox2.Visible = Strings.Len(AATextbox2.Tag) > 0;
			AACombo.Visible = Strings.Len(AACombo.Tag) > 0;

			// The explanation is hidden whenever the multiline box is in use.
			AAExplain.Visible = Strings.Len(AATextbox2.Tag) == 0;
		}

		private void grdAvailability_SelectionChanged(object sender, EventArgs e)
		{
			// Edit and Remove need a selected row.
			btnAvailEdit.Enabled = grdAvailability.SelectedRows.Count > 0;
			btnAvailRemove.Enabled = btnAvailEdit.Enabled;
		}
		

		/// <summary>
		/// Shows the install and enable buttons for dialing integrations. OK is hidden and Cancel
		/// becomes Close, so the dialog result is ignored. It returns a new packet holding only
		/// InternetOn, taken from btnIENative.Tag.
		/// </summary>
		public dbPacket ShowDialingHelpers(dbPacket xConfig)
		{
			var pPrincipal = new System.Security.Principal.WindowsPrincipal(System.Security.Principal.WindowsIdentity.GetCurrent());

			UCClientUi.Translate(this);
			this.Text = UCClientUi.QT("Dialing handlers");
			HelpId = 1119;

			pnlDialingHelpers.Visible = true;
			this.Height = pnlDialingHelpers.Height + 90;

			OK_Button.Visible = false;
			Cancel_Button.Text = UCClientUi.QT("&Close", true);

			// For a user outside the Administrators role, the buttons that start an elevated
			// helper or register handlers show the shield icon.
			if (!pPrincipal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator))
			{
				btnTapiDriver.FlatStyle = FlatStyle.System;
				// BCM_SETSHIELD draws only with the system flat style set just before; the nonzero
				// lParam turns the shield on.
				Win32.SendMessage(Common.ConvertToInt32(btnTapiDriver.Handle), 0x160C/* BCM_SETSHIELD */, 0, -1);
				btnTapiRequest.FlatStyle = FlatStyle.System;
				Win32.SendMessage(Common.ConvertToInt32(btnTapiRequest.Handle), 0x160C/* BCM_SETSHIELD */, 0, -1);
				btnCallTo.FlatStyle = FlatStyle.System;
				Win32.SendMessage(Common.ConvertToInt32(btnCallTo.Handle), 0x160C/* BCM_SETSHIELD */, 0, -1);
				btnLync.FlatStyle = FlatStyle.System;
				Win32.SendMessage(Common.ConvertToInt32(btnLync.Handle), 0x160C/* BCM_SETSHIELD */, 0, -1);
				btnCertificate.FlatStyle = FlatStyle.System;
				Win32.SendMessage(Common.ConvertToInt32(btnCertificate.Handle), 0x160C/* BCM_SETSHIELD */, 0, -1);
			}

			// btnIENative's starting state comes from InternetOn, and its Tag "1" or "0" is what
			// is returned.
			if (Common.IsTrue(Convert.ToString(xConfig.get_Value("InternetOn"))))
			{
				btnIENative.Text = UCClientUi.QT("Disable");
				btnIENative.Tag = "1";
			}
			else
			{
				btnIENative.Text = UCClientUi.QT("Enable");
				btnIENative.Tag = "0";
			}

			// The Skype for Business row is hidden when the DialingLync branding is false, unless
			// the command line contains "-beta" (compared case-insensitively).
			if (Common.IsFalse(libBranding.GetBrandingText("DialingLync", "1")) & Strings.InStr(Environment.CommandLine, "-beta", Constants.vbTextCompare) == 0)
			{
				lPicLync.Visible = false;
				lLync.Visible = false;
				btnLync.Visible = false;
			}

			// Sets the first button states and starts the two-second polling loop.
			DialCheckTimerUI();
			ShowDialogRtl();

			xConfig = new dbPacket();
			xConfig.set_Value("InternetOn", null, btnIENative.Tag);

			return xConfig;
		}

		/// <summary>
		/// Picks the action from the button name without its "btn" prefix, upper-cased, so
		/// btnTapiDriver gives "TAPIDRIVER". It ends by refreshing the button states.
		/// </summary>
		private void btnDialHandler_Click(object sender, EventArgs e)
		{
			string sButton = Strings.UCase(((Control)sender).Name).Substring(3);
			switch (sButton)
			{
				// Toggles the Tag between "1" and "0" and writes the setting to
				// modDialing.m_DialOptions at once, not only when the dialog closes.
				case "IENATIVE":     // Internet Explorer native mode
					if (Common.IsFalse(Convert.ToString(btnIENative.Tag)))
					{
						btnIENative.Text = UCClientUi.QT("Disable");
						btnIENative.Tag = "1";
					}
					else
					{
						btnIENative.Text = UCClientUi.QT("Enable");
						btnIENative.Tag = "0";
					}

					modDialing.m_DialOptions.set_Value("InternetOn", null, Convert.ToString(btnIENative.Tag) == "1");

					break;

				case "IE":     // Internet explorer
					{
						Microsoft.Win32.RegistryKey pKey = null;
						try
						{
							{
								// Opens a per-user extension settings key under the 64-bit
								// registry view for writing.
								var withBlock = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
								pKey = withBlock.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Ext\Settings\{D40C654D-7C51-4EB3-95B2-1E23905C2A2D}", true);
							}

							if (pKey is null)
							{
								{
									var withBlock1 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
									pKey = withBlock1.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Ext\Settings", true);
								}
								// If the key is missing it is created under Settings and reopened
								// writable; any failure is caught and leaves pKey null.
								pKey.CreateSubKey(@"{D40C654D-7C51-4EB3-95B2-1E23905C2A2D}");
								{
									var withBlock2 = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64);
									pKey = withBlock2.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Ext\Settings\{D40C654D-7C51-4EB3-95B2-1E23905C2A2D}", true);
								}
							}
						}
						catch (Exception ex)
						{
							// Error creating key
						}

						if (pKey is null)
						{
							// Returning here also skips the status refresh at the end of the
							// method.
							return;
						}

						// Flags 1024 becomes 1; any other value, including a missing one read as
						// 0, becomes 1024.
						if (Common.ConvertToInt32(pKey.GetValue("Flags", 0)) == 1024)
						{
							pKey.SetValue("Flags", 1);
						}
						else
						{
							pKey.SetValue("Flags", 1024);
						}

						pKey.Close();
						break;
					}

				case "EDGE":         // Microsoft Edge

					Process.Start("https://www.microsoft.com/store/apps/9NFQV3RLQ71W");

					break;

				case "CHROME":

					Process.Start("https://chrome.google.com/webstore/detail/telephone-number-detectio/oolkfddhhccdciigjigaghblnlkbgjki");

					break;

				case "OPERA":

					Process.Start("https://addons.opera.com/en-gb/extensions/details/telephone-number-detection/?display=en");

					break;

				case "FIREFOX":

					Process.Start("https://addons.mozilla.org/en-us/firefox/addon/telephone-number-detection/");

					break;

				case "TAPIDRIVER":
					{
						var pInfo = new ProcessStartInfo(@"PhoneHelper.exe");
						// Tag "1", set by DialCheckTimerUI when the driver is present, selects
						// uninstall.
						if (Common.IsTrue(Convert.ToString(btnTapiDriver.Tag)))
						{
							pInfo.Arguments = "UninstallTAPI";
						}
						else
						{
							pInfo.Arguments = "InstallTAPI";
						}

						pInfo.UseShellExecute = true;
						// The runas verb asks for elevation. A refused prompt or a missing helper
						// throws, and the exception is swallowed.
						pInfo.Verb = "runas";
						try
						{
							Process.Start(pInfo);
						}
						catch
						{
						}

						break;
					}

				case "CERTIFICATE":
					{
						var pInfo = new ProcessStartInfo(@"PhoneHelper.exe");
						pInfo.Arguments = "InstallCertificate";
						pInfo.UseShellExecute = true;
						pInfo.Verb = "runas";
						try
						{
							Process.Start(pInfo);
						}
						catch
						{
						}

						break;
					}

				case "TAPIREQUEST":
					{
						var pInfo = new ProcessStartInfo(@"PhoneHelper.exe");
						if (Common.IsTrue(Convert.ToString(btnTapiRequest.Tag)))
						{
							pInfo.Arguments = "UninstallDialer";
						}
						else
						{
							pInfo.Arguments = "InstallDialer";
						}

						pInfo.UseShellExecute = true;
						pInfo.Verb = "runas";
						try
						{
							Process.Start(pInfo);
						}
						catch
						{
						}

						break;
					}

				case "LYNC":
					{
						var pInfo = new ProcessStartInfo(@"PhoneHelper.exe");
						// Uninstall when DialCheckTimerUI found the integration; otherwise the
						// caption comes from branding.
						if (Common.IsTrue(Convert.ToString(btnLync.Tag)))
						{
							pInfo.Arguments = "UninstallLync";
						}
						else if (Common.IsTrue(libBranding.GetBrandingText("DialingLyncName", "0")))
						{
							// A true DialingLyncName uses the app display name, any other
							// non-empty value is used as the name itself, and otherwise the
							// deskphone caption is used.
							pInfo.Arguments = "InstallLync(" + UCClientUi.QT("Call using <1>", false, Common.gAppDisplayName);
						}
						else if (libBranding.GetBrandingText("DialingLyncName", "")?.Length > 0)
						{
							pInfo.Arguments = "InstallLync(" + UCClientUi.QT("Call using <1>", false, libBranding.GetBrandingText("DialingLyncName", ""));
						}
						else
						{
							pInfo.Arguments = "InstallLync(" + UCClientUi.QT("Call using deskphone", false, Common.gAppDisplayName);
						}

						pInfo.UseShellExecute = true;
						pInfo.Verb = "runas";
						try
						{
							Process.Start(pInfo);
						}
						catch
						{
						}

						break;
					}

				// Registers PhoneHelper.exe under the per-user App Paths. It then creates the
				// Dial, skype, CallTo, Tel and Hangup URL protocol keys under HKCU
				// Software\Classes, each with an open command.
				case "CALLTO":       // Map callto: URI protocol handler
					{
						Microsoft.Win32.RegistryKey pCurr = null, pKey = null;

						pCurr = global::UCClientUI.My.Computer.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\PhoneHelper.exe");
						if (pCurr is not null)
						{
							pCurr.SetValue("", global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe");
							pCurr.Close();
						}

						string pIcon = global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe,0";
						string pHandler = global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe Dial(%1)";
						string pHandlerUI = global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe DialUI(%1)";
						string pHangup = global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe Hangup(%1)";

						// When already enabled, the Dial, CallTo, Tel and Hangup commands are
						// written empty; their keys remain and skype keeps its DialUI command.
						if (Common.IsTrue(Convert.ToString(btnCallTo.Tag)))
						{
							pHandler = "";
							pHangup = "";
						}

						pCurr = global::UCClientUI.My.Computer.Registry.CurrentUser.OpenSubKey(@"Software\Classes", true);
						if (pCurr is not null)
						{
							// Install the new handler
							pKey = pCurr.CreateSubKey(@"Dial");
							// An empty "URL Protocol" value marks a class key as a URL protocol
							// for Windows.
							if (pKey is not null)
							{
								pKey.SetValue("URL Protocol", "");
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"Dial\Shell\Open\Command");
							if (pKey is not null)
							{
								pKey.SetValue("", pHandler);
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"skype");
							if (pKey is not null)
							{
								pKey.SetValue("URL Protocol", "");
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"skype\Shell\Open\Command");
							if (pKey is not null)
							{
								pKey.SetValue("", pHandlerUI);
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"CallTo");
							if (pKey is not null)
							{
								pKey.SetValue("URL Protocol", "");
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"CallTo\Shell\Open\Command");
							if (pKey is not null)
							{
								pKey.SetValue("", pHandler);
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"Tel");
							if (pKey is not null)
							{
								pKey.SetValue("URL Protocol", "");
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"Tel\Shell\Open\Command");
							if (pKey is not null)
							{
								pKey.SetValue("", pHandler);
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"Hangup");
							if (pKey is not null)
							{
								pKey.SetValue("URL Protocol", "");
								pKey.Close();
							}

							pKey = pCurr.CreateSubKey(@"Hangup\Shell\Open\Command");
							if (pKey is not null)
							{
								pKey.SetValue("", pHangup);
								pKey.Close();
							}

							pCurr.Close();
						}

						break;
					}

				default:
					{
						break;
					}
			}

			// The status refresh also queues a DialCheckTimer wait.
			DialCheckTimerUI();
		}

		public void LineEventHandler(short hDevice, short dwMessage, short dwInstance, short dwParam1, short dwParam2, short dwParam3)
		{
		}

		/// <summary>
		/// Runs on a thread-pool thread. After two seconds it marshals DialCheckTimerUI onto the UI
		/// thread, which queues this method again, so the loop lasts until m_Quit is set.
		/// </summary>
		public void DialCheckTimer(object state)
		{
			try
			{
				Thread.Sleep(2000);
				if (!m_Quit)
				{
					// BeginInvoke on a disposed form throws, and the catch below absorbs that.
					BeginInvoke(new UCClientUi.Delegate_NoArgs(DialCheckTimerUI));
				}
			}
			catch
			{
				// Object might be destroyed while we wait on the monitor
			}
		}
		/// <summary>
		/// Reads the current state of each integration and sets the button's Text and Tag, with Tag
		/// "1" meaning installed and shown as Disable. Each check has its own try, so one failure
		/// leaves that button unchanged without stopping the rest.
		/// </summary>
		public void DialCheckTimerUI()
		{
			Microsoft.Win32.RegistryKey pKey = null;

			try
			{
				if (modDialing.GetTapi())
				{
					btnTapiDriver.Text = UCClientUi.QT("Disable");
					btnTapiDriver.Tag = "1";
				}
				else
				{
					btnTapiDriver.Text = UCClientUi.QT("Enable");
					btnTapiDriver.Tag = "0";
				}
			}
			catch (Exception ex)
			{
			}

			try
			{
				// A missing key makes OpenSubKey return null, and the GetValue call then throws
				// into the empty catch.
				pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Telephony\HandoffPriorities");
				// Enabled only when RequestMakeCall names PHONEHELPER.EXE, compared
				// case-insensitively.
				if (Strings.UCase(Conversions.ToString(pKey.GetValue("RequestMakeCall", ""))) == "PHONEHELPER.EXE")
				{
					btnTapiRequest.Text = UCClientUi.QT("Disable");
					btnTapiRequest.Tag = "1";
				}
				else
				{
					btnTapiRequest.Text = UCClientUi.QT("Enable");
					btnTapiRequest.Tag = "0";
				}

				pKey.Close();
			}
			catch (Exception ex)
			{
			}

			// Check for setting of CallTo
			try
			{
				// Compared case-insensitively with the exact Dial(%1) command the CALLTO case
				// writes; the empty command written when disabling reads as Enable.
				if (Strings.UCase(Conversions.ToString(global::UCClientUI.My.Computer.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Classes\callto\shell\open\command", "", ""))) == Strings.UCase(global::UCClientUI.My.Application.Info.DirectoryPath + @"\PhoneHelper.exe Dial(%1)"))
				{
					btnCallTo.Text = UCClientUi.QT("Disable");
					btnCallTo.Tag = "1";
				}
				else
				{
					btnCallTo.Text = UCClientUi.QT("Enable");
					btnCallTo.Tag = "0";
				}
			}
			catch (Exception ex)
			{
			}

			// Lync client specific handlers
			try
			{
				// Four locations are tried in order: Office 15 Lync then Communicator, each under
				// the 64-bit and then the 32-bit view. If none exists, the button keeps its
				// earlier Text and Tag.
				pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\15.0\Lync\SessionManager\Apps\{08AD8261-D480-4381-A676-FD7F9B96CA5B}");
				if (pKey is null)
					pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\Office\15.0\Lync\SessionManager\Apps\{08AD8261-D480-4381-A676-FD7F9B96CA5B}");
				if (pKey is null)
					pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Communicator\SessionManager\Apps\{08AD8261-D480-4381-A676-FD7F9B96CA5B}");
				if (pKey is null)
					pKey = Microsoft.Win32.RegistryKey.OpenBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, Microsoft.Win32.RegistryView.Registry32).OpenSubKey(@"SOFTWARE\Microsoft\Communicator\SessionManager\Apps\{08AD8261-D480-4381-A676-FD7F9B96CA5B}");

				if (pKey is not null)
				{
					// Extra check for path
					if (Strings.Len(pKey.GetValue("Path", "")) > 0)
					{
						// Reached only when the key's Path value is non-empty.
						btnLync.Text = UCClientUi.QT("Disable");
						btnLync.Tag = "1";
					}
					else
					{
						btnLync.Text = UCClientUi.QT("Enable");
						btnLync.Tag = "0";
					}

					pKey.Close();
				}
			}
			catch (Exception ex)
			{
			}

			// Each call schedules exactly one more delayed check.
			ThreadPool.QueueUserWorkItem(DialCheckTimer);
		}

		/// <summary>
		/// Every Show method opens the form through here, so right-to-left layout follows the
		/// active translation when one is loaded.
		/// </summary>
		public void ShowDialogRtl()
		{
			if (UCClientUi.gTranslate is not null)
				this.RightToLeft = UCClientUi.gTranslate.RightToLeft;
			if (UCClientUi.gTranslate is not null)
				this.RightToLeftLayout = Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft);
			ShowDialog();
		}

		/// <summary>
		/// Shared by the three phone boxes. It rebuilds the current-telephone list as deskphone,
		/// deskphone 2, mobile, skipping empty boxes.
		/// </summary>
		private void txtUDeskphone_TextChanged(object sender, EventArgs e)
		{
			// The typed text is saved and restored afterwards so rebuilding the list does not
			// change it.
			string sCurrent = cmbUCurrentTel.Text;
			cmbUCurrentTel.Items.Clear();
			if (Strings.Len(txtUDeskphone.Text) > 0)
				cmbUCurrentTel.Items.Add(txtUDeskphone.Text);
			if (Strings.Len(txtUDeskphone2.Text) > 0)
				cmbUCurrentTel.Items.Add(txtUDeskphone2.Text);
			if (Strings.Len(txtUMobile.Text) > 0)
				cmbUCurrentTel.Items.Add(txtUMobile.Text);
			cmbUCurrentTel.Text = sCurrent;
		}
		/// <summary>
		/// InitializeComponent must run first, because the handlers below attach to the controls it
		/// creates.
		/// </summary>
		public frmEdit()
		{
			InitializeComponent();
			OK_Button.Click += OK_Button_Click;
			Cancel_Button.Click += Cancel_Button_Click;
			grdDialing.CellEndEdit += grdDialing_CellEndEdit;
			txtTest.TextChanged += txtTest_TextChanged;
			btnDial.Click += btnDial_Click;
			grdAvailability.SelectionChanged += grdAvailability_SelectionChanged;
			btnAvailEdit.Click += btn_Click;
			btnAvailRemove.Click += btn_Click;
			btnAvailAdd.Click += btn_Click;
			btnAvailDown.Click += btn_Click;
			btnAvailUp.Click += btn_Click;
			cmbAvailAction.SelectedIndexChanged += cmbAvailAction_SelectedIndexChanged;
			txtUDeskphone.TextChanged += txtUDeskphone_TextChanged;
			txtUMobile.TextChanged += txtUDeskphone_TextChanged;
			txtUDeskphone2.TextChanged += txtUDeskphone_TextChanged;
			btnIENative.Click += btnDialHandler_Click;
			btnLync.Click += btnDialHandler_Click;
			btnCallTo.Click += btnDialHandler_Click;
			btnTapiRequest.Click += btnDialHandler_Click;
			btnTapiDriver.Click += btnDialHandler_Click;
			btnOpera.Click += btnDialHandler_Click;
			btnFirefox.Click += btnDialHandler_Click;
			btnChrome.Click += btnDialHandler_Click;
			btnEdge.Click += btnDialHandler_Click;
			btnCertificate.Click += btnDialHandler_Click;
		}
	}
}
