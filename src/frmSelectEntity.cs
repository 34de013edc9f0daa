/*
 * A modal picker that lists entities of one type and returns the rows the user chose.
 * AttemptSelect stores the requested type, fields, filter and flags, then calls Init, which
 * fetches the list from the session and builds the grid's columns and rows. It then shows the
 * dialog and packs the selected rows into a result packet. While the dialog is open, the list's
 * Removed and Updated events patch rows in place on the UI thread, a shared ring timer blinks
 * state icons, and the search box hides rows that don't match. Closing the form detaches the timer
 * and disposes the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
	[DesignerGenerated()]
	internal partial class frmSelectEntity : System.Windows.Forms.Form
	{
		/// <summary>
		/// Results are FAILURE "UNDERLYING" when the session gives no list, FAILURE "NODATA" when
		/// OK is pressed with nothing selected, and FAILURE "ABORTED" for any other dialog result.
		/// Otherwise it is SUCCESS with a packet holding EntityName and an Entities sub-packet with
		/// one Entity per selected row. EntityName is read after Init, so a request for EXTENSION
		/// comes back as DEVICE.
		/// </summary>
		public UCClient.dbResult AttemptSelect(string sEntity, string sCaption, UCClient.dbFilter Filter, UCClient.dbFields Fields, bool bAllowMultiple, bool bKeepUpdated)
		{
			UCClient.dbPacket SelectPacket = null;
			UCClient.dbPacket EntityPacket = null;
			UCClient.dbPacket EntitiesPacket = null;

			// Init's switch and the CONNECTION/CALL checks compare against upper-case literals
			// only, so the type must be upper-cased here.
			m_EntityType = Strings.UCase(sEntity);
			m_KeepUpdated = bKeepUpdated;
			m_Fields = Fields;
			m_Filter = Filter;
			m_Multiple = bAllowMultiple;

			Init();

			if (m_Entities == null)
			{
				// Object not present
				return new UCClient.dbResult("FAILURE", "UNDERLYING");
			}

			if (Strings.Len(sCaption) == 0)
			{
				// The default caption uses the caller's spelling, not m_EntityType: "Device" with
				// bAllowMultiple true gives "Select devices".
				sCaption = string.Concat("Select ", Strings.LCase(sEntity), (bAllowMultiple ? "s" : ""));
			}

			Text = UCClientUi.Translate(sCaption);

			// ShowDialog blocks until OK, Cancel or a double-click on the grid sets DialogResult
			// and closes the form.
			if (ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				if (Grid.SelectedRows.Count == 0)
				{
					// No selection
					return new UCClient.dbResult("FAILURE", "NODATA");
				}

				SelectPacket = new UCClient.dbPacket();

				// m_EntityType indicates the name of the object type to be returned
				SelectPacket.set_Value("EntityName", null, m_EntityType);
				// container for matched objects
				EntitiesPacket = SelectPacket.get_SubPacket("Entities", true);

				// Create returnpacket
				foreach (DataGridViewRow DataRow in Grid.SelectedRows)
				{
					EntityPacket = new UCClient.dbPacket("Entity");
					// Tag holds the entity Id stored by Init, and every other column except the
					// icon column is copied by name. Values are the displayed cell contents, so
					// State arrives translated and proper-cased.
					EntityPacket.set_Value("Id", null, DataRow.Tag);

					foreach (DataGridViewColumn col in Grid.Columns)
					{
						if (Strings.UCase(col.Name) != "IMGSTATE")
						{
							EntityPacket.set_Value(col.Name, null, DataRow.Cells[col.Name].Value);
						}
					}

					EntitiesPacket.Append(EntityPacket);
				}

				return new UCClient.dbResult("SUCCESS", SelectPacket);
			}
			else
			{
				return new UCClient.dbResult("FAILURE", "ABORTED");
			}
		}

		UCClient.Entities withEvents_m_Entities;
		/// <summary>
		/// The setter unhooks the old list's events before hooking the new one, so replacing the
		/// list never leaves the previous one firing into this form.
		/// </summary>
		UCClient.Entities m_Entities
		{
			get
			{
				return withEvents_m_Entities;
			}
			set
			{
				if (withEvents_m_Entities != null)
				{
					withEvents_m_Entities.Added -= m_Entities_Added;
					withEvents_m_Entities.Removed -= m_Entities_Removed;
					withEvents_m_Entities.Updated -= m_Entities_Updated;
				}
				withEvents_m_Entities = value;
				if (withEvents_m_Entities != null)
				{
					withEvents_m_Entities.Added += m_Entities_Added;
					withEvents_m_Entities.Removed += m_Entities_Removed;
					withEvents_m_Entities.Updated += m_Entities_Updated;
				}
			}
		}
		string m_EntityType;
		UCClient.dbFilter m_Filter;
		UCClient.dbFields m_Fields;
		bool m_Multiple;
		bool m_KeepUpdated;

		private void OK_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Builds the whole grid from m_Fields. Without caller fields it picks defaults per type,
		/// with Id,Name,State for unknown types. If the session returns no list it leaves the grid
		/// untouched, and AttemptSelect detects this through m_Entities.
		/// </summary>
		void Init()
		{
			int ColumnIndex = 0;
			DataGridViewRow DataRow = default(DataGridViewRow);
			string sStateIcon = null;
			DataGridViewImageColumn ColumnPicture = new DataGridViewImageColumn();

			UCClientUi.Translate(this);

			// Translates the hint so the initial gray text, like the one restored by
			// tsSearch_Leave, is in the user's language.
			tsSearch.Text = UCClientUi.Translate(tsSearch.Text);

			if (m_Fields == null)
			{
				switch (m_EntityType)
				{
					case "DEVICE":
						m_Fields = new UCClient.dbFields("Id,ShortName,Name,State");
						break;
					case "EXTENSION":
						m_Fields = new UCClient.dbFields("Id,ShortName,Name,State");
						m_EntityType = "DEVICE";
						// EXTENSION is queried as DEVICE restricted to class types DE, DA and DV;
						// this replaces any filter the caller passed.
						m_Filter = new UCClient.dbFilter("ClassType", "DE");
						m_Filter.Add("ClassType", "DA");
						m_Filter.Add("ClassType", "DV");
						break;
					case "USER":
						m_Fields = new UCClient.dbFields("Id,ShortName,Name,State");
						break;
					case "CONNECTION":
						m_Fields = new UCClient.dbFields("Id,Direction,Device\\ShortName,Device\\Name,Contact\\DisplayTel,Contact\\DisplayName,State");
						break;
					case "CALL":
						m_Fields = new UCClient.dbFields("Id,Direction,CallerContact\\Tel,CallerContact\\Name,CalledContact\\Tel,CalledContact\\Name,State");
						break;
					case "PACKAGE":
						m_Fields = new UCClient.dbFields("Id,Name,Version");
						break;
					case "USERPROFILE":
						m_Fields = new UCClient.dbFields("Id,Name");
						break;
					case "CERTIFICATE":
						m_Fields = new UCClient.dbFields("Id,Subject,Issuer,Local,Private,DateRange");
						break;
					default:
						m_Fields = new UCClient.dbFields("Id,Name,State");
						break;
				}
			}

			// Assigning through the property wires the Added, Removed and Updated handlers;
			// m_KeepUpdated is handed to the session with the query.
			m_Entities = UCClientUi.gSession.dbGetEntities(m_EntityType, m_Filter, m_Fields, m_KeepUpdated);

			if (m_Entities == null)
			{
				return;
			}

			m_Entities.Packet.Sort("Name");

			Grid.MultiSelect = m_Multiple;

			Grid.Rows.Clear();
			// Columns are cleared along with rows so a repeated Init rebuilds the layout from
			// scratch.
			Grid.Columns.Clear();

			// Create the state column that will show an icon
			ColumnPicture.DefaultCellStyle.NullValue = null;
			ColumnPicture.Name = "imgState";
			ColumnPicture.HeaderText = "";

			// "@@" is a default that comes back only when State is not among the fields, so the
			// icon column and ring timer exist only when State is requested.
			if (Convert.ToString(m_Fields.get_Value("State", "@@")) != "@@")
			{
				ColumnIndex = Grid.Columns.Add(ColumnPicture);
				Grid.Columns[ColumnIndex].Width = 40;
				// Add RingTimer event handler to make ringing icons blink
				UCClientUi.RingTimer.AttachEvent(RingTimer_Tick);
			}

			// Columns are named after the field so later Cells[Field.Name] lookups work; ID gets
			// no column and lives in the row's Tag instead.
			foreach (UCClient.dbPacket Field in m_Fields.SubPackets)
			{
				switch (Strings.UCase(Field.Name))
				{
					case "NAME":
						ColumnIndex = Grid.Columns.Add(Field.Name, Common.Proper(Field.Name));
						Grid.Columns[ColumnIndex].Width = 200;
						break;
					case "DEVICE":
					case "CONTACT":
						ColumnIndex = Grid.Columns.Add(Field.Name, Common.Proper(Field.Name));
						Grid.Columns[ColumnIndex].Width = 120;
						break;
					case "CALLERCONTACT":
					case "CALLEDCONTACT":
						// The header keeps only the first six characters of the proper-cased name,
						// so both "CallerContact" and "CalledContact" give a six-letter header
						// such as "Caller".
						ColumnIndex = Grid.Columns.Add(Field.Name, Strings.Mid(Common.Proper(Field.Name), 1, 6));
						Grid.Columns[ColumnIndex].Width = 120;
						break;
					case "DIRECTION":
						ColumnIndex = Grid.Columns.Add(Field.Name, UCClientUi.Translate(Common.Proper(Field.Name)));
						Grid.Columns[ColumnIndex].Width = 60;
						break;
					case "ISSUER":
					case "SUBJECT":
					case "DATERANGE":
						ColumnIndex = Grid.Columns.Add(Field.Name, Common.Proper(Field.Name));
						Grid.Columns[ColumnIndex].Width = 200;
						break;
					case "LOCAL":
					case "PRIVATE":
						ColumnIndex = Grid.Columns.Add(Field.Name, Common.Proper(Field.Name));
						Grid.Columns[ColumnIndex].Width = 60;
						Grid.Columns[ColumnIndex].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
						break;
					case "ID":
						// don't put ID in the grid
						break;
					default:
						ColumnIndex = Grid.Columns.Add(Field.Name, Common.Proper(Field.Name));
						Grid.Columns[ColumnIndex].Width = 80;
						break;
				}
			}

			// Column headers are translated in one pass after all of them exist.
			UCClientUi.gTranslate.TranslateControl(Grid);

			// Put rows in the grid
			foreach (UCClient.dbPacket Entity in m_Entities)
			{
				DataRow = Grid.Rows[Grid.Rows.Add()];

				// For connections and calls the first cell shows the direction icon instead of the
				// state icon.
				if (m_EntityType == "CONNECTION" | m_EntityType == "CALL")
				{
					DataRow.Cells[0].Value = UCClientUi.EntityPicture("Direction", Convert.ToString(Entity.get_Value("Direction")));
				}
				else
				{
					DataRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, Convert.ToString(Entity.get_Value("State")));
				}

				foreach (UCClient.dbPacket Field in m_Fields.SubPackets)
				{
					switch (Strings.UCase(Field.Name))
					{
						case "ID":
							// Tag is set only when Id is among the fields; AttemptSelect, Removed
							// and Updated all find rows through it.
							DataRow.Tag = Entity.Id; // holds the id for this row, it is invisible to user
							break;
						case "STATE":
							DataRow.Cells[Field.Name].Value = UCClientUi.Translate(Common.Proper(Entity.get_Value(Field.Name, null).ToString()));
							break;
						case "DIRECTION":
							sStateIcon = Convert.ToString(Entity.get_Value("Direction"));
							switch (sStateIcon)
							{
								case "O":
									sStateIcon = "Out";
									break;
								case "I":
									sStateIcon = "In";
									break;
								case "N":
									sStateIcon = "Int";
									break;
							}
							DataRow.Cells[Field.Name].Value = UCClientUi.Translate(sStateIcon);
							break;
						case "CONTACT":
						case "DEVICE":
						case "CALLEDCONTACT":
						case "CALLERCONTACT":
							// Shows telephone then name, each falling back to its plain form: with
							// no DisplayTel, Tel "200" and DisplayName "Reception", the cell reads
							// "200 Reception".
							DataRow.Cells[Field.Name].Value = string.Concat(Entity.get_Value(Field.Name + "\\DisplayTel", Entity.get_Value(Field.Name + "\\Tel", null)).ToString(), " ", Entity.get_Value(Field.Name.ToString() + "\\DisplayName", Entity.get_Value(Field.Name.ToString() + "\\Name", null).ToString()).ToString());
							break;
						default:
							DataRow.Cells[Field.Name].Value = Entity.get_Value(Field.Name, null).ToString();
							break;
					}
				}
			}
		}

		private void grid_DoubleClick(object sender, EventArgs e)
		{
			// A double-click accepts the current selection exactly as the OK button does.
			OK_Click(null, null);
		}

		private void m_Entities_Added(string sEntityId, UCClient.Entity _Entity)
		{

		}

		private void m_Entities_Removed(string sEntityId)
		{
			if (this.InvokeRequired)
			{
				// The event can arrive off the UI thread; BeginInvoke reposts the call to the UI
				// thread and returns without waiting, and only the first row with a matching Tag
				// is removed.
				this.BeginInvoke(new UCClientUi.Delegate_Removed(m_Entities_Removed), new object[] { sEntityId});
			}
			else
			{
				foreach (DataGridViewRow GridRow in Grid.Rows)
				{
					if (Convert.ToString(GridRow.Tag) == sEntityId)
					{
						Grid.Rows.Remove(GridRow);
						break;
					}
				}
			}
		}

		private void m_Entities_Updated(string sEntityId, UCClient.dbPacket _Entity, string sChanges)
		{
			UCClient.Entity Entity = null;
			string sFieldName = null;

			if (this.InvokeRequired)
			{
				this.BeginInvoke(new UCClientUi.Delegate_ListUpdated(m_Entities_Updated), new object[] { sEntityId, _Entity, sChanges });
			}
			else
			{
				// Values are read from the live list entry rather than from the passed packet; an
				// id the list no longer knows leaves the grid unchanged.
				Entity = m_Entities[sEntityId];

				if (Entity == null)
				{
					return;
				}

				foreach (DataGridViewRow GridRow in Grid.Rows)
				{
					if (Convert.ToString(GridRow.Tag) == sEntityId)
					{
						while (Strings.Len(sChanges) > 0)
						{
							// sChanges is a comma list; appending a comma lets the last name be
							// found. "State,Name" yields "State", then Mid from 5+2 leaves "Name",
							// then Mid from 6 leaves "" and the loop ends.
							sFieldName = Strings.Mid(sChanges, 1, Strings.InStr(sChanges + ",", ",") - 1);

							switch (Strings.UCase(sFieldName))
							{
								case "ID":
									// don't put ID in the grid
									break;
								case "STATE":
									// A State change refreshes both the icon cell and the
									// translated text.
									GridRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, Convert.ToString(Entity.get_Value("State", null)));
									// state field converted text to user's native language
									GridRow.Cells[sFieldName].Value = UCClientUi.Translate(Common.Proper(Entity.get_Value(sFieldName, null).ToString()));
									break;
								default:
									GridRow.Cells[sFieldName].Value = Entity.get_Value(sFieldName, null).ToString();
									break;
							}

							sChanges = Strings.Mid(sChanges, Strings.Len(sFieldName) + 2);
						}
					}
				}
			}
		}

		private void frmSelectEntity_FormClosed(object sender, FormClosedEventArgs e)
		{
			// When the form closes, stop the blinking and release the entity list
			UCClientUi.RingTimer.DetachEvent(RingTimer_Tick);
			// DetachEvent runs even when Init never attached the handler.
			m_Entities.Dispose();
		}

		/// <summary>
		/// Rows hidden by the search are skipped. Ringing rows show the ringing icon at quarter 0
		/// and the blank icon at quarter 2, so they blink once per cycle. Held rows switch icon
		/// every quarter.
		/// </summary>
		public void RingTimer_Tick(int Quarter)
		{
			// Callback sub
			// Every 1/4 second, blinks ringing phone icons in grid

			foreach (DataGridViewRow DataRow in Grid.Rows)
			{
				if (DataRow.Visible && DataRow.Cells[0].Visible)
				{
					if (Strings.UCase(DataRow.Cells["State"].Value?.ToString()) == "RINGING")
					{
						switch (Quarter)
						{
							case 0:
								DataRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, "RINGING");
								break;
							case 2:
								DataRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, "UNKNOWN");
								break;
						}
					}
					else if (Strings.UCase(DataRow.Cells["State"].Value?.ToString()) == "HELD")
					{
						switch (Quarter)
						{
							case 0:
							case 2:
								DataRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, "HELD");
								break;
							case 1:
							case 3:
								DataRow.Cells[0].Value = UCClientUi.EntityPicture(m_EntityType, "UNKNOWN");
								break;
						}
					}
				}
			}
		}

		private void tsSearch_Enter(System.Object sender, EventArgs e)
		{
			// clear the italic hint text, inviting user to enter new search term
			if (tsSearch.Font.Italic)
			{
				// The italic font marks that the hint is showing, so the text is cleared only on
				// the first entry after the hint.
				tsSearch.Font = new Font(tsSearch.Font, FontStyle.Regular);
				tsSearch.ForeColor = Color.Black;
				tsSearch.Text = "";
			}
		}

		private void tsSearch_Leave(System.Object sender, EventArgs e)
		{
			// ForeColor is set before Text, so the TextChanged fired by restoring the hint sees
			// gray and shows every row again.
			if (Strings.Len(tsSearch.Text) == 0)
			{
				tsSearch.Font = new Font(tsSearch.Font, FontStyle.Italic);
				tsSearch.ForeColor = Color.LightGray;
				tsSearch.Text = UCClientUi.Translate("(Enter search text)");
			}
		}

		private void tsSearch_TextChanged(System.Object sender, EventArgs e)
		{
			// filter the rows in the grid

			string sSearchFor = tsSearch.Text;
			bool bInfoIsDefault = false;
			bool bSelected = false;
			int iColIndex = 0;

			// Gray text means the hint is showing, which counts as no search.
			bInfoIsDefault = tsSearch.ForeColor == Color.LightGray;

			bSelected = false;
			// show the rows of interest
			for (int i = 0; i <= (Grid.RowCount - 1); i++)
			{
				if (bInfoIsDefault)
				{
					// show all rows
					Grid.Rows[i].Visible = true;
				}
				else
				{
					// don't search the image column
					for (iColIndex = (Grid.Columns.Contains("imgState") ? 1 : 0); iColIndex <= Grid.Columns.Count - 1; iColIndex++)
					{
						if (Strings.InStr(Grid.Rows[i].Cells[iColIndex].Value.ToString(), sSearchFor, Microsoft.VisualBasic.CompareMethod.Text) > 0)
						{
							break;
						}
					}

					// iColIndex = Grid.Columns.Count indicates that sSearchFor did not appear in any cell in this row
					if (iColIndex < Grid.Columns.Count & !bSelected)
					{
						// remember that once something is selected, we won't unselect it again
						Grid.Rows[i].Selected = true;
						bSelected = true;
					}
					else
					{
						Grid.Rows[i].Selected = false;
					}
					Grid.Rows[i].Visible = iColIndex < Grid.Columns.Count;
				}
			}
		}

		private void frmSelectEntity_Load(System.Object sender, EventArgs e)
		{

		}

		/// <summary>
		/// InitializeComponent must run before the control handlers are attached because it creates
		/// the controls. Its initial Text assignment therefore fires no search.
		/// </summary>
		public frmSelectEntity()
		{
			Load += frmSelectEntity_Load;
			FormClosed += frmSelectEntity_FormClosed;
			InitializeComponent();
			OK.Click += OK_Click;
			Cancel.Click += Cancel_Click;
			Grid.DoubleClick += grid_DoubleClick;
			tsSearch.Enter += tsSearch_Enter;
			tsSearch.Leave += tsSearch_Leave;
			tsSearch.TextChanged += tsSearch_TextChanged;
		}
	}
}
