/*
 * Shows one directory entry from a dbPacket as a collapsible block. The header holds a name link,
 * an icon and an expand toggle; below it, a panel stacks one label or link row per field the
 * packet contains. When the packet's DeviceType is DEVUC.DEVICE, Initialize sets only the header
 * text and queues Initialize_Async. That method loads the full record, merges it into the packet,
 * clears DeviceType and calls Initialize again on the UI thread through BeginInvoke; this second
 * pass builds the rows. Header clicks raise DoAction, and link rows raise OpenUrl through
 * OnOpenUrl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace UCClientUI
{
	public class ctlDataItem : UserControl
	{
		/// <summary>
		/// Expanded height: a 10-pixel start plus every row's height plus pnlData.Top.
		/// lblExpand_Click restores this value when the block is expanded.
		/// </summary>
		int m_Height = 0;
		internal System.Windows.Forms.Label lExpand;
		internal System.Windows.Forms.Label lName;
		internal System.Windows.Forms.Label HLine;
		internal System.Windows.Forms.PictureBox lPic;
		internal System.Windows.Forms.Panel pnlData;
		public delegate void DoActionEventHandler(string sAction);
		public event DoActionEventHandler DoAction;
		/// <summary>
		/// bDone is passed by ref so a handler can report back that it handled the URL.
		/// </summary>
		public delegate void OpenUrlEventHandler(string sWeb, ref bool bDone);
		public event OpenUrlEventHandler OpenUrl;
		/// <summary>
		/// Used by BeginInvoke to marshal the second Initialize call back to the UI thread.
		/// </summary>
		public delegate void Delegate_Initialize(UCClient.dbPacket xData);
		public void Initialize(UCClient.dbPacket xData)
		{
			// The comparison is case-insensitive through UCase. This branch returns before any
			// rows exist, and Initialize_Async clears DeviceType so the repeated call does not
			// come back here.
			if (Strings.UCase(xData.get_Value("DeviceType", null).ToString()) == "DEVUC.DEVICE")
			{
				switch (xData.get_Value("ClassType", null).ToString())
				{
					case "CI":
					case "CA":
						xData.set_Value("Actions\\ShowAction\\Text", null, UCClientUi.QT("Extension", false, "", ""));
						break;
					case "CU":
						xData.set_Value("Actions\\ShowAction\\Text", null, UCClientUi.QT("User", false, "", ""));
						break;
					default:
						xData.set_Value("Actions\\ShowAction\\Text", null, UCClientUi.QT("Shared address book", false, "", ""));
						break;
				}
				// The lookup runs on the thread pool so the database call does not block the UI
				// thread.
				System.Threading.ThreadPool.QueueUserWorkItem(Initialize_Async, xData);
				return;
			}


			lName.Text = xData.get_Value("Actions\\ShowAction\\Text", null).ToString() + " ";
			lName.Tag = xData.get_Value("Actions\\ShowAction\\Action", null);
			lPic.Image = (Image)Resources.GetPicture(xData.get_Value("Icon", null).ToString());
			m_Height = 10;

			ctlInput ctlCurInput = null;
			string sFieldName = null;
			string sFieldLabel = null;
			string sSubFieldName = null;
			// Entries are split on ';'. Each entry is either "field" or "field,label". Fields
			// listed twice, such as Contact and ContactName, are each checked on their own.
			string[] aFields = "Name,Display name;Contact;ContactName,Contact;Company;CompanyName,Company;Department;Position;AssistantName,Assistant;ContactType,Type;Telephone;Address;Country;Latitude,Location;Email;Web;Website,Web;AbsenceText,Absence text;Notes".Split(';');
			string sField = null;

			this.SuspendLayout();
			// Clearing the panel keeps a repeated Initialize from stacking new rows under the old
			// ones.
			pnlData.Controls.Clear();

			foreach (string sTmp in aFields)
			{
				sField = sTmp;
				sFieldLabel = Strings.Mid(sField, Strings.InStr(sField + ",", ",", CompareMethod.Binary) + 1);
				sField = Strings.Left(sField, Strings.InStr(sField + ",", ",", CompareMethod.Binary) - 1);
				if (xData.HasSubPacket(sField))
				{
					ctlCurInput = null;
					if (Strings.Len(sFieldLabel) == 0)
					{
						sFieldLabel = sField;
					}
					switch (Strings.UCase(sField))
					{
						case "TELEPHONE":
							// Each telephone sub-entry whose trimmed text is non-empty becomes one
							// row. It is labelled by its Label attribute, or "Phone" if that
							// attribute is empty.
							foreach (UCClient.dbPacket xSubData in xData.get_SubPacket("Telephone", false).SubPackets)
							{
								if (Strings.Len(Strings.Trim(xSubData.ToString())) != 0)
								{
									sFieldName = xSubData.Name;
									sSubFieldName = xSubData.get_Attribute("Label", null);
									if (Strings.Len(sSubFieldName) == 0)
									{
										sSubFieldName = "Phone";
									}
									ctlCurInput = new ctlInput();
									ctlCurInput.Height = 16;
									ctlCurInput.Initialize(UCClientUi.QT(sSubFieldName, false, "", ""), "LABEL", Strings.Trim(xSubData.ToString()));
									ctlCurInput.Dock = DockStyle.Top;
									ctlCurInput.Visible = true;
									pnlData.Controls.Add(ctlCurInput);
									// Docked-Top controls are laid out in reverse z-order.
									// Bringing each new row to the front therefore places it below
									// the earlier ones, so rows appear in the order they were
									// added.
									ctlCurInput.BringToFront();
									m_Height = m_Height + ctlCurInput.Height;
								}
							}
							break;

						case "ADDRESS":
							// Only the first address entry (#1) is read. The label after
							// "Street2," is a single space; because that is not empty, it is not
							// replaced by the field name.
							foreach (string sTmp1 in "Street;Street2, ;Town;State;PostalCode,Postal code;Country".Split(';'))
							{
								sSubFieldName = sTmp1;
								sFieldName = Strings.Mid(sSubFieldName, Strings.InStr(sSubFieldName + ",", ",", CompareMethod.Binary) + 1);
								sSubFieldName = Strings.Left(sSubFieldName, Strings.InStr(sSubFieldName + ",", ",", CompareMethod.Binary) - 1);
								if (xData.HasSubPacket(sField + "\\#1\\" + sSubFieldName))
								{
									if (Strings.Len(sFieldName) == 0)
									{
										sFieldName = sSubFieldName;
									}
									ctlCurInput = new ctlInput();
									ctlCurInput.Height = 16;
									ctlCurInput.Initialize(UCClientUi.QT(sFieldName, false, "", ""), "LABEL", Strings.Trim(Convert.ToString(xData.get_Value(sField + "\\#1\\" + sSubFieldName, null))));
									ctlCurInput.Dock = DockStyle.Top;
									ctlCurInput.Visible = true;
									pnlData.Controls.Add(ctlCurInput);
									ctlCurInput.BringToFront();
									m_Height = m_Height + ctlCurInput.Height;

								}
							}
							break;

						case "LATITUDE":
							ctlCurInput = new ctlInput();
							ctlCurInput.Height = 20;
							ctlCurInput.Initialize(UCClientUi.QT(sFieldLabel, false, "", ""), "LINKLABEL", UCClientUi.QT("Show on map", false, "", ""));
							// The row only exists when a Latitude sub-packet is present. The link
							// combines the Latitude and Longitude values into a map query.
							ctlCurInput.Tag = "http://maps.google.com?q=" + xData.get_Value("Latitude", null).ToString() + "," + xData.get_Value("Longitude", null).ToString();
							ctlCurInput.Dock = DockStyle.Top;
							ctlCurInput.Visible = true;
							pnlData.Controls.Add(ctlCurInput);
							ctlCurInput.BringToFront();
							m_Height = m_Height + ctlCurInput.Height;
							break;

						case "EMAIL":
						case "EMAIL2":
						case "EMAIL3":
							ctlCurInput = new ctlInput();
							ctlCurInput.Height = 20;
							ctlCurInput.Initialize(UCClientUi.QT(sFieldLabel, false, "", ""), "LINKLABEL", Strings.Trim(Convert.ToString(xData.get_Value(sField, null))));
							ctlCurInput.Tag = "mailto:" + xData.get_Value(sField, null).ToString();
							ctlCurInput.Dock = DockStyle.Top;
							ctlCurInput.Visible = true;
							pnlData.Controls.Add(ctlCurInput);
							ctlCurInput.BringToFront();
							m_Height = m_Height + ctlCurInput.Height;
							break;

						case "WEB":
							ctlCurInput = new ctlInput();
							ctlCurInput.Height = 20;
							sField = Convert.ToString(xData.get_Value(sField, null));
							if (Strings.InStr(sField, ":", CompareMethod.Binary) == 0 & Strings.Len(sField) > 0)
							{
								sField = "http://" + sField;
							}
							ctlCurInput.Initialize(UCClientUi.QT(sFieldLabel, false, "", ""), "LINKLABEL", Strings.Trim(sField));
							ctlCurInput.Tag = sField;
							ctlCurInput.Dock = DockStyle.Top;
							ctlCurInput.Visible = true;
							pnlData.Controls.Add(ctlCurInput);
							ctlCurInput.BringToFront();
							m_Height = m_Height + ctlCurInput.Height;
							break;

						default:
							ctlCurInput = new ctlInput();
							ctlCurInput.Height = 20;
							ctlCurInput.Initialize(UCClientUi.QT(sFieldLabel, false, "", ""), "LABEL", Strings.Trim(Convert.ToString(xData.get_Value(sField, null))));
							ctlCurInput.Dock = DockStyle.Top;
							ctlCurInput.Visible = true;
							pnlData.Controls.Add(ctlCurInput);
							ctlCurInput.BringToFront();
							m_Height = m_Height + ctlCurInput.Height;
							break;
					}

					// ctlCurInput holds the last control created for this field, if any, and that
					// row forwards its link clicks through OnOpenUrl.
					if (ctlCurInput != null)
					{
						ctlCurInput.OpenUrl += OnOpenUrl;
					}
				}
			}
			this.ResumeLayout();
			this.Visible = true;


			// Resize form
			pnlData.Height = m_Height;
			m_Height = m_Height + pnlData.Top;
			this.Height = m_Height;
		}

		public void Initialize_Async(object state)
		{
			UCClient.dbPacket xData = (UCClient.dbPacket)state;
			UCClient.dbResult xResult = null;
			// The class type picks the table in the same way that Initialize picked the header
			// text: CI and CA read DEVICE, CU reads USER, and any other value reads COMPANY.
			switch (xData.get_Value("ClassType", null).ToString())
			{
				case "CI":
				case "CA":
					xResult = UCClientUi.gSession.dbGet("DEVICE", new UCClient.dbFilter("Id", xData.get_Value("Id", null)));
					break;
				case "CU":
					xResult = UCClientUi.gSession.dbGet("USER", new UCClient.dbFilter("Id", xData.get_Value("Id", null)));
					break;
				default:
					xResult = UCClientUi.gSession.dbGet("COMPANY", new UCClient.dbFilter("Id", xData.get_Value("Id", null)));
					break;
			}
			xData.Merge(xResult.FirstEntity, false);
			xData.set_Value("DeviceType", null, "");
			// BeginInvoke is needed because this method runs on a thread-pool thread and the
			// control must be changed on its own thread.
			this.BeginInvoke(new Delegate_Initialize(Initialize), xData);
		}

		void lblExpand_Click(System.Object sender, System.EventArgs e)
		{
			// Height equal to pnlData.Top means only the header shows, so the toggle expands; any
			// other height collapses.
			if (this.Height == pnlData.Top)
			{
				this.Height = m_Height;
				this.lExpand.Image = Properties.Resources.Minus16;
			}
			else
			{
				this.Height = pnlData.Top;
				this.lExpand.Image = Properties.Resources.Plus16;
			}
		}

		void lName_Click(System.Object sender, System.EventArgs e)
		{
			if (DoAction != null)
			{
				// The tag holds the Actions\ShowAction\Action value set in Initialize.
				DoAction(Convert.ToString(lName.Tag));
			}
		}

		public void OnOpenUrl(string sWeb, ref bool bDone)
		{
			if (OpenUrl != null)
			{
				OpenUrl(sWeb, ref bDone);
			}
		}

		public ctlDataItem()
		{
			InitializeComponent();
			lExpand.Click += lblExpand_Click;
			lName.Click += lName_Click;
			// The icon and the name raise the same DoAction.
			lPic.Click += lName_Click;
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.lExpand = new System.Windows.Forms.Label();
			this.lName = new System.Windows.Forms.Label();
			this.HLine = new System.Windows.Forms.Label();
			this.lPic = new System.Windows.Forms.PictureBox();
			this.pnlData = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)this.lPic).BeginInit();
			this.SuspendLayout();
			//
			// lExpand
			//
			this.lExpand.Image = Properties.Resources.Minus16;
			this.lExpand.Location = new System.Drawing.Point(0, 0);
			this.lExpand.Name = "lExpand";
			this.lExpand.Size = new System.Drawing.Size(16, 16);
			this.lExpand.TabIndex = 0;
			//
			// lName
			//
			this.lName.AutoSize = true;
			this.lName.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lName.ForeColor = System.Drawing.Color.Navy;
			this.lName.Location = new System.Drawing.Point(36, 0);
			this.lName.Name = "lName";
			this.lName.Size = new System.Drawing.Size(0, 15);
			this.lName.TabIndex = 1;
			//
			// HLine
			//
			this.HLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.HLine.BackColor = System.Drawing.Color.LightSteelBlue;
			this.HLine.Location = new System.Drawing.Point(36, 8);
			this.HLine.Name = "HLine";
			this.HLine.Size = new System.Drawing.Size(259, 1);
			this.HLine.TabIndex = 2;
			//
			// lPic
			//
			this.lPic.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lPic.Location = new System.Drawing.Point(18, 0);
			this.lPic.Name = "lPic";
			this.lPic.Size = new System.Drawing.Size(16, 16);
			this.lPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.lPic.TabIndex = 3;
			this.lPic.TabStop = false;
			//
			// pnlData
			//
			this.pnlData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlData.Location = new System.Drawing.Point(0, 23);
			this.pnlData.Name = "pnlData";
			this.pnlData.Size = new System.Drawing.Size(300, 75);
			this.pnlData.TabIndex = 4;
			//
			// ctlDataItem
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.pnlData);
			this.Controls.Add(this.lName);
			this.Controls.Add(this.lPic);
			this.Controls.Add(this.lExpand);
			this.Controls.Add(this.HLine);
			this.Font = new System.Drawing.Font("Segoe UI", 9f);
			this.Name = "ctlDataItem";
			this.Size = new System.Drawing.Size(300, 98);
			((System.ComponentModel.ISupportInitialize)this.lPic).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
