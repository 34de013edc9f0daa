/*
 * Shows a modal dialog that edits one event action: which event fires it (four call events or a
 * custom button), direction and internal/external filters, a text, a program path and its
 * parameters. AttemptConfigure fills the three drop-down lists, preselects them from xConfig,
 * shows the dialog and returns m_Result. OK_Click builds a new Configuration packet from the
 * controls and replaces m_Result; any other way of closing leaves the initial failure.
 * cmbEvent_SelectedIndexChanged treats the last event item specially, showing the text box and
 * disabling both filters.
 */
using System;
using System.Windows.Forms;
using UCClient;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	partial class frmEvent : Form
	{
		/// <summary>
		/// Starts as a failure, so closing with Cancel, Esc or the title bar returns
		/// FAILURE/ABORTED; only OK_Click replaces it.
		/// </summary>
		dbResult m_Result = new dbResult("FAILURE", "ABORTED");
		
		public frmEvent()
		{
			Load += new EventHandler(frmEvent_Load);
			InitializeComponent();
			OK.Click += new EventHandler(OK_Click);
			Cancel.Click += new EventHandler(Cancel_Click);
			cmbEvent.SelectedIndexChanged += new EventHandler(cmbEvent_SelectedIndexChanged);
			btnExe.Click += new EventHandler(btnExe_Click);
		}
		
		public dbResult AttemptConfigure(string sCaption, dbPacket xConfig)
		{
			UCClientUi.Translate(this);
			
			var objEvent = default(dbPacket);
			foreach (string strId in "Ringing;Connected;Completed;Missed".Split(';'))
			{
				objEvent = new dbPacket("Event");
				objEvent["Id"] = strId;
				objEvent["Category"] = "Call";
				objEvent["Text"] = UCClientUi.QT("Call") + ": " + UCClientUi.QT(strId);
				objEvent.ToStringName = "Text";
				cmbEvent.Items.Add(objEvent);
            }

			// The custom button must stay the last item, because cmbEvent_SelectedIndexChanged and
			// OK_Click recognise it only by being at index Count - 1.
			objEvent = new dbPacket("Event");
			objEvent["Id"] = "Button";
			objEvent["Category"] = "Custom";
			objEvent["Text"] = UCClientUi.QT("Custom") + ": " + UCClientUi.QT("Button");
			objEvent.ToStringName = "Text";
			cmbEvent.Items.Add(objEvent);

			// Setting the index raises SelectedIndexChanged; index 0 of five items is not the
			// last, so the text box starts hidden and the filters enabled.
			cmbEvent.SelectedIndex = 0;

			string[] v = null;

			// Each entry is "Id,Text"; the "All" entry has an empty Id, e.g. ",All" splits into ""
			// and "All".
			foreach (string strItem in ",All;I,In;O,Out".Split(';'))
			{
				v = strItem.Split(',');
                objEvent = new dbPacket("Direction");
                objEvent["Id"] = v[0];
                objEvent["Text"] = UCClientUi.QT(v[1]);
                objEvent.ToStringName = "Text";
                cmbDirection.Items.Add(objEvent);
			}
			
			cmbDirection.SelectedIndex = 0;
			
			// Same "Id,Text" scheme, giving Ids "", "0" and "1" for All, Internal and External.
			foreach (string strItem in ",All;0,Internal;1,External".Split(';'))
			{
                v = strItem.Split(',');
                objEvent = new dbPacket("External");
                objEvent["Id"] = v[0];
                objEvent["Text"] = UCClientUi.QT(v[1]);
                objEvent.ToStringName = "Text";
                cmbExternal.Items.Add(objEvent);
			}
			
			cmbExternal.SelectedIndex = 0;
			
			// Strings.Len returns 0 for both null and empty, so either falls back to the
			// translated "Event" caption.
			if (Strings.Len(sCaption) == 0)
			{
				sCaption = UCClientUi.QT("Event");
			}
			Text = sCaption;
			
			Common.SetComboId(cmbEvent, Convert.ToString(xConfig["Id"]));
			Common.SetComboId(cmbDirection, Convert.ToString(xConfig["Direction"]));
			Common.SetComboId(cmbExternal, Convert.ToString(xConfig["External"]));
			
			// A stored value that matches no item can leave a list at -1; these checks fall back
			// to the first entry.
			if (cmbEvent.SelectedIndex == -1)
			{
				cmbEvent.SelectedIndex = 0;
			}
			
			if (cmbDirection.SelectedIndex == -1)
			{
				cmbDirection.SelectedIndex = 0;
			}
			
			if (cmbExternal.SelectedIndex == -1)
			{
				cmbExternal.SelectedIndex = 0;
			}
			
			txtText.Text = Convert.ToString(xConfig["Text"]);
			txtExe.Text = Convert.ToString(xConfig["Application"]);
			txtParams.Text = Convert.ToString(xConfig["Parameters"]);
			
			if (UCClientUi.gTranslate != null)
			{
                RightToLeft = UCClientUi.gTranslate.RightToLeft;
            }
			
			if (UCClientUi.gTranslate != null)
			{
                RightToLeftLayout = Convert.ToBoolean(UCClientUi.gTranslate.RightToLeft);
            }
			
			// ShowDialog blocks until the form closes, so m_Result is read only after OK_Click has
			// or has not replaced it.
			ShowDialog();
			return m_Result;
		}
		
		private void OK_Click(System.Object sender, EventArgs e)
		{
			dbPacket xConfig = new dbPacket("Configuration");
			
			if (cmbEvent.SelectedIndex == -1)
			{
				cmbEvent.SelectedIndex = 0;
			}
			
			// A disabled list means the custom button is chosen, so its Direction and External are
			// saved as the first entry's empty Id.
			if ((cmbDirection.SelectedIndex == -1) | (cmbDirection.Enabled == false))
			{
				cmbDirection.SelectedIndex = 0;
			}
			
			if ((cmbExternal.SelectedIndex == -1) | (cmbExternal.Enabled == false))
			{
				cmbExternal.SelectedIndex = 0;
			}
			
			xConfig["Id"] = ((dbPacket)cmbEvent.SelectedItem).Id;
			xConfig["Direction"] = ((dbPacket)cmbDirection.SelectedItem).Id;
			xConfig["External"] = ((dbPacket)cmbExternal.SelectedItem).Id;
			// Category comes from the chosen event item, "Call" or "Custom".
			xConfig["Category"] = ((dbPacket)cmbEvent.SelectedItem)["Category"];
			xConfig["Text"] = txtText.Text;
			xConfig["Application"] = txtExe.Text;
			xConfig["Parameters"] = txtParams.Text;
			
			m_Result = new dbResult("SUCCESS", xConfig);
			
			DialogResult = DialogResult.OK;
			Close();
		}
		
		private void Cancel_Click(System.Object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}
		
		private void btnExe_Click(Object sender, EventArgs e)
		{
			// Browsing starts from the current path; cancelling the file dialog leaves txtExe
			// unchanged.
			OpenFileDialog objBrowse = new OpenFileDialog();
			
			objBrowse.CheckFileExists = true;
			objBrowse.DefaultExt = "Exe";
			objBrowse.DereferenceLinks = true;
			objBrowse.FileName = txtExe.Text;
			objBrowse.Filter = UCClientUi.QT("Executable files") + " (*.exe)|*.exe|" + UCClientUi.QT("All files") + " (*.*)|*.*";
			objBrowse.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
			objBrowse.Multiselect = false;
			
			if (objBrowse.ShowDialog() == DialogResult.OK)
			{
				txtExe.Text = objBrowse.FileName;
			}
		}
		
		private void cmbEvent_SelectedIndexChanged(Object sender, EventArgs e)
		{
			lText.Visible = (cmbEvent.SelectedIndex == cmbEvent.Items.Count - 1);
			txtText.Visible = (cmbEvent.SelectedIndex == cmbEvent.Items.Count - 1);

			cmbDirection.Enabled = !(cmbEvent.SelectedIndex == cmbEvent.Items.Count - 1);
			cmbExternal.Enabled = !(cmbEvent.SelectedIndex == cmbEvent.Items.Count - 1);
		}
		
		private void frmEvent_Load(System.Object sender, EventArgs e)
		{
			
		}
		
	}
	
}
