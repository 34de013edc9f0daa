/*
 * A Windows Forms control that shows connections as a vertical stack of CallItem controls and
 * keeps that stack in step with an entity collection and, optionally, a telephony device.
 * Collection Added/Updated/Removed events and device events are moved onto the UI thread and then
 * call Redraw. Redraw sorts the connections, creates or refreshes items, lays them out, picks the
 * active connection and reports its contact through ContactChange. Hold presses cycle a selection
 * across the items, and a timer unholds the selected call. Dropping a packet on the panel answers,
 * holds or picks it up, depending on the filter's State.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
	[DesignerGenerated()]
	public class CallPanel : UserControl
	{
		public delegate void ConnectionClickEventHandler(string sConnectionId, UCClient.dbPacket xConnection);

		public event ConnectionClickEventHandler ConnectionClick;

		public delegate void ConnectionUpdateEventHandler(string sConnectionId, UCClient.dbPacket xConnection);

		public event ConnectionUpdateEventHandler ConnectionUpdate;

		public delegate void ConnectionRemoveEventHandler(string sConnectionId);

		public event ConnectionRemoveEventHandler ConnectionRemove;

		public delegate void ContactChangeEventHandler(UCClient.dbPacket xContact, bool bConnected);

		public event ContactChangeEventHandler ContactChange;
		public bool ShowActions = false;
		/// <summary>
		/// The property setter unhooks the old collection's events before hooking the new one, so a
		/// second Initialize leaves no handlers on the previous collection.
		/// </summary>
		private UCClient.Entities withEvents_Connections;
		private UCClient.Entities Connections
		{
			get
			{
				return withEvents_Connections;
			}
			set
			{
				if (withEvents_Connections != null)
				{
					withEvents_Connections.Added -= Connections_Added;
					withEvents_Connections.Removed -= Connections_Removed;
					withEvents_Connections.Updated -= Connections_Updated;
				}
				withEvents_Connections = value;
				if (withEvents_Connections != null)
				{
					withEvents_Connections.Added += Connections_Added;
					withEvents_Connections.Removed += Connections_Removed;
					withEvents_Connections.Updated += Connections_Updated;
				}
			}
		}
		/// <summary>
		/// Handlers move with the device in the same way as for Connections.
		/// </summary>
		private UCClient.Interfaces.IDeviceTelephony withEvents_m_Device;
		private UCClient.Interfaces.IDeviceTelephony m_Device
		{
			get
			{
				return withEvents_m_Device;
			}
			set
			{
				if (withEvents_m_Device != null)
				{
					((UCClient.Interfaces.IDevice)withEvents_m_Device).DeviceEvent -= m_Device_DeviceEvent;
				}
				withEvents_m_Device = value;
				if (withEvents_m_Device != null)
				{
					((UCClient.Interfaces.IDevice)withEvents_m_Device).DeviceEvent += m_Device_DeviceEvent;
				}
			}
		}
		private UCClient.dbFilter m_Filter;
		private UCClient.dbPacket m_LastContact;
		private UCClient.dbPacket m_ActiveConn;
		/// <summary>
		/// While this timer is non-null, a hold selection is in progress: HoldPressed replaces it
		/// on each press and the Tick handler sets it back to null.
		/// </summary>
		private System.Windows.Forms.Timer withevents_m_HoldTimer;
		private System.Windows.Forms.Timer m_HoldTimer
		{
			get
			{
				return withevents_m_HoldTimer;
			}
			set
			{
				if (withevents_m_HoldTimer != null)
				{
					withevents_m_HoldTimer.Tick -= m_HoldTimer_Tick;
				}
				withevents_m_HoldTimer = value;
				if (withevents_m_HoldTimer != null)
				{
					withevents_m_HoldTimer.Tick += m_HoldTimer_Tick;
				}
			}
		}
		public string EntityName = "";
		/// <summary>
		/// Id of the CallItem picked for unhold during the current selection; an empty string means
		/// none is picked.
		/// </summary>
		private string m_HoldId = "";

		internal System.Windows.Forms.Label Caption;
		internal System.Windows.Forms.Panel Back;
		internal System.Windows.Forms.Panel pnlCalls;
		internal System.Windows.Forms.Label lblShadow;

		public CallPanel()
		{

			// This call is required by the designer.
			InitializeComponent();

			pnlCalls.ClientSizeChanged += pnlCalls_ClientSizeChanged;
			pnlCalls.Paint += pnlCalls_Paint;
			pnlCalls.DragDrop += pnlCalls_DragDrop;
			pnlCalls.DragOver += pnlCalls_DragOver;
		}

		public void Translate()
		{
			UCClientUi.Translate(this);
		}

		public string HeaderText
		{
			get
			{
				return Caption.Text;
			}
			set
			{
				Caption.Text = value;
				// An empty header text hides the caption.
				Caption.Visible = Strings.Len(value) > 0;
			}
		}


		public UCClient.dbPacket ActiveConnection
		{
			get
			{
				return m_ActiveConn;
			}
		}

		/// <summary>
		/// In device mode the collection starts empty and changes only through the device events
		/// handled in m_Device_DeviceEvent, which are screened by TestConn against _Filter.
		/// </summary>
		public bool Initialize(UCClient.Interfaces.IDeviceTelephony _Device, UCClient.dbFilter _Filter)
		{
			Connections = new UCClient.Entities();
			m_Device = _Device;
			m_Filter = _Filter;
			lblShadow.Image = libBranding.GetBrandingImage("PanelShadow");
			Redraw();
			return true;
		}

		/// <summary>
		/// Returns false, leaving Connections and EntityName unchanged, when there is no session or
		/// the entity type is neither CONNECTION nor CALL.
		/// </summary>
		public bool Initialize(string sEntityType, UCClient.dbFilter _Filter)
		{
			if (UCClientUi.gSession == null)
				return false;
			lblShadow.Image = libBranding.GetBrandingImage("PanelShadow");
			switch (sEntityType)
			{
				case "CONNECTION":
					Connections = UCClientUi.gSession.dbGetEntities("CONNECTION", _Filter, new dbFields("All,Call\\All"), true);
					break;
				case "CALL":
					Connections = UCClientUi.gSession.dbGetEntities("CALL", _Filter, new dbFields("All"), true);
					break;
				default:
					return false;
			}

			EntityName = sEntityType;
			Redraw();
			return true;
		}

		/// <summary>
		/// CONNECTIONUPDATE looks for an entity with the same CallId but a different Id. If the
		/// incoming packet is flagged Additional, it is removed and not stored. If the stored one
		/// is Additional, it is dropped so the incoming packet takes its place. A packet that fails
		/// TestConn is removed. Any other event returns without a redraw.
		/// </summary>
		private void m_Device_DeviceEvent(UCClient.dbPacket Packet)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UCClient.Delegate_DeviceEvent(m_Device_DeviceEvent), new object[] { Packet });
				return;
			}

			switch (Strings.UCase(Packet.get_Value("Event", null).ToString()))
			{
				case "CONNECTIONUPDATE":
					if (TestConn(Packet))
					{
						UCClient.Entity oldPkt = Connections["CallId", Convert.ToString(Packet.get_Value("CallId", null))];
						if (oldPkt != null && oldPkt.Id != Packet.Id)
						{
							if (Common.IsTrue(Convert.ToString(Packet.get_Value("Additional", null))))
							{
								RemoveCall(Packet.Id);
								// This break leaves the switch, so Redraw still runs.
								break;
							}
							if (Common.IsTrue(Convert.ToString(oldPkt.get_Value("Additional", null))) && pnlCalls.Controls.ContainsKey(oldPkt.Id))
							{
								pnlCalls.Controls.RemoveByKey(oldPkt.Id);
								((dbPacketList)Connections).Remove(oldPkt.Id);
							}
						}
						((dbPacketList)Connections).Replace(Packet, true);
					}
					else
					{
						RemoveCall(Packet.Id);
					}
					break;
				case "CONNECTIONREMOVE":
					RemoveCall(Packet.Id);
					break;
				default:
					return;
			}

			Redraw();
		}

		/// <summary>
		/// An addition is handled as an update with an empty change list.
		/// </summary>
		private void Connections_Added(string sEntityId, UCClient.Entity _Entity)
		{
			Connections_Updated(sEntityId, _Entity, "");
		}

		private void Connections_Removed(string sEntityId)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UCClientUi.Delegate_Removed(Connections_Removed), new object[] { sEntityId });
				return;
			}

			if (ConnectionRemove != null)
				ConnectionRemove(sEntityId);
			// CallItem controls are keyed by their Name, which Redraw sets to the connection Id.
			if (pnlCalls.Controls.ContainsKey(sEntityId))
			{
				pnlCalls.Controls.RemoveByKey(sEntityId);
			}
			Redraw();
		}

		/// <summary>
		/// Acts only when a control keyed by this id exists. A connection that was merged into
		/// another item has no control of its own, so it stays in the collection.
		/// </summary>
		public void RemoveCall(string sConnId)
		{
			if (!pnlCalls.Controls.ContainsKey(sConnId))
				return;

			CallItem temp_LoopVar_Call = (CallItem)pnlCalls.Controls[sConnId];
			pnlCalls.Controls.Remove(temp_LoopVar_Call);
			((dbPacketList)Connections).Remove(sConnId);
			// The click handler is detached before Dispose so the panel holds no reference to the
			// removed item.
			temp_LoopVar_Call.ConnectionClick -= new CallItem.ConnectionClickEventHandler(CallItem_ConnectionClick);
			temp_LoopVar_Call.Dispose();
		}

		private void Connections_Updated(string sEntityId, UCClient.dbPacket _Entity, string sChanges)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new UCClientUi.Delegate_ListUpdated(Connections_Updated), new object[] { sEntityId, _Entity, sChanges });
				return;
			}

			if (ConnectionUpdate != null)
				ConnectionUpdate(sEntityId, _Entity);
			Redraw();
		}

		/// <summary>
		/// Connections are sorted on Start before the loop. That order matters, because later
		/// connections in the CONNECTED group replace the active choice. The variable left is used
		/// as the top coordinate: it starts at -1 and grows by each height minus one, so items
		/// overlap by a pixel. For example, items 40 pixels high are placed at -1, 38 and 77.
		/// </summary>
		public void Redraw()
		{
			CallItem Ally; // First active call
			CallItem cli;
			int left = -1;

			if (Connections == null || Connections.Packet == null)
				return;

			Connections.Packet.Sort("Start", true);
			SuspendLayout();

			Ally = null;
			foreach (dbPacket Conn in (dbPacketList)Connections)
			{
				if (pnlCalls.Controls.ContainsKey(Conn.Id))
				{
					cli = (CallItem)pnlCalls.Controls[Conn.Id];
					cli.Redraw(Conn);
				}
				else
				{
					// A new connection that has a Hash and a non-empty Additional value is merged
					// into an existing item with the same Hash instead of getting its own item.
					// Only a connection whose Additional value is not true refreshes that item.
					var hash = Convert.ToString(Conn.get_Value("Hash", null));
					bool bMerged = false;
					if (Strings.Len(hash) > 0)
					{
						foreach (Control child in pnlCalls.Controls)
						{
							// The type check skips lblShadow, the Label that also lives in
							// pnlCalls.
							if (child is CallItem && Strings.Len(Conn.get_Value("Additional", null)) > 0 && ((CallItem)child).Connection.get_Value("Hash", null).ToString() == hash)
							{
								if (!Common.IsTrue(Convert.ToString(Conn.get_Value("Additional", null))))
								{
									((CallItem)child).Redraw(Conn);
								}
								bMerged = true;
								break;
							}
						}
					}
					if (bMerged)
						continue;
					cli = new CallItem();
					cli.ShowActions = ShowActions;
					cli.Width = pnlCalls.ClientSize.Width;
					cli.Name = Conn.Id;
					cli.Redraw(Conn);
					cli.ConnectionClick += CallItem_ConnectionClick;
					pnlCalls.Controls.Add(cli);
					cli.BringToFront();
				}
				// Choosing the active item: CONNECTED, DIALING and similar states always take
				// over. BUSY, CONFERENCED and RINGING take over only when nothing is chosen yet or
				// the current choice is held. HELD and DISCONNECTED are used only as a fallback.
				// For example, HELD then RINGING gives RINGING, while CONNECTED then RINGING stays
				// CONNECTED.
				switch (cli.State ?? "")
				{
					case "CONNECTED":
					case "DIALING":
					case "DIALTONE":
					case "NETWORK":
					case "RINGBACK":
						Ally = cli;
						break;
					case "BUSY":
					case "CONFERENCED":
					case "RINGING":
						if (Ally == null)
							Ally = cli;
						else if (Ally.State == "HELD" | Ally.State == "HELDXFER")
							Ally = cli;
						break;
					case "HELD":
					case "HELDXFER":
					case "DISCONNECTED":
						if (Ally == null)
							Ally = cli;
						break;
				}
				cli.Top = left;
				cli.Left = 0;
				left += cli.Height - 1;
			}

			if (Ally != null)
			{
				// A clone is stored, so ActiveConnection is a separate packet from the one the
				// item holds.
				m_ActiveConn = Ally.Connection.Clone("");
				RaiseContact(Ally.Contact, Ally.State == "CONNECTED");
			}
			else
			{
				m_ActiveConn = null;
				RaiseContact(null, false);
			}

			ResumeLayout(true);
		}

		/// <summary>
		/// Each filter subpacket is a condition on the connection field of the same name.
		/// Subpackets with the same name act as alternatives, and different names must all match.
		/// The sTemplate string collects names not yet matched and sFound collects names already
		/// matched. For example, the filter State=RINGING, State=CONNECTED with a connected call
		/// first adds &lt;STATE&gt; to sTemplate, then removes it, so the result is true.
		/// </summary>
		public bool TestConn(UCClient.dbPacket xConn)
		{
			string sTemplate;
			string sFound;
			string sSearch;
			string sValue;

			if (m_Filter == null)
				return true;
			if (m_Filter.HasSubPacket("All"))
				return true;

			sTemplate = "";
			sFound = "";
			foreach (dbPacket pkt2 in m_Filter.SubPackets)
			{
				sSearch = Strings.UCase("<" + pkt2.Name + ">");
				// A missing field is read as a marker value that ordinary filter values do not
				// equal.
				sValue = Strings.UCase(Convert.ToString(xConn.get_Value(pkt2.Name, "x@~")));
				if (Strings.InStr(sFound, sSearch, CompareMethod.Binary) <= 0)
				{
					// Fields whose names end in ID match when the connection's value occurs
					// anywhere in the subpacket's text, compared case-insensitively. Other fields
					// need a case-insensitive exact match.
					if (Strings.UCase(Strings.Right(pkt2.Name, 2)) == "ID")
					{
						if (Strings.InStr(pkt2.ToString(), sValue, CompareMethod.Text) > 0)
						{
							sTemplate = Strings.Replace(sTemplate, sSearch, "", 1, -1, Constants.vbTextCompare);
							sFound += sSearch;
						}
						else
							sTemplate += sSearch;
					}
					else if (Strings.UCase(pkt2.ToString()) == sValue)
					{
						sTemplate = Strings.Replace(sTemplate, sSearch, "", 1, -1, Constants.vbTextCompare);
						sFound += sSearch;
					}
					else if (Strings.InStr(sTemplate, sSearch, CompareMethod.Binary) == 0)
						sTemplate += sSearch;
				}
			}

			return Strings.Len(sTemplate) == 0;
		}

		/// <summary>
		/// Items are stretched to the client width, which changes when the scroll bar appears. The
		/// shadow label keeps its anchored width.
		/// </summary>
		private void pnlCalls_ClientSizeChanged(object sender, System.EventArgs e)
		{
			foreach (var ctl in pnlCalls.Controls)
			{
				if (!(ctl is Label))
				{
					((Control)ctl).Width = pnlCalls.ClientSize.Width;
				}
			}
		}

		public void CallItem_ConnectionClick(string sConnectionId, UCClient.dbPacket xConnection)
		{
			if (ConnectionClick != null)
				ConnectionClick(sConnectionId, xConnection);
		}

		private void pnlCalls_Paint(object sender, PaintEventArgs e)
		{
			e.Graphics.DrawRectangle(Pens.LightBlue, new Rectangle(0, 0, ((Control)sender).Width - 1, ((Control)sender).Height - 1));
		}

		/// <summary>
		/// Raises ContactChange when a contact appears or disappears, or when its XML changes. When
		/// there was no contact before and there is none now, it raises (null, false) on every
		/// call. When the XML is unchanged, a change in bConnected alone raises nothing.
		/// </summary>
		public void RaiseContact(UCClient.dbPacket xContact, bool bConnected)
		{
			if (m_LastContact == null & xContact != null)
			{
				if (ContactChange != null)
					ContactChange(xContact, bConnected);
			}
			else if (m_LastContact != null & xContact == null)
			{
				if (ContactChange != null)
					ContactChange(xContact, bConnected);
			}
			else if (m_LastContact == null)
			{
				if (ContactChange != null)
					ContactChange(null, false);
			}
			else if (xContact.OuterXml != m_LastContact.OuterXml)
			{
				if (ContactChange != null)
					ContactChange(xContact, bConnected);
			}

			m_LastContact = xContact;
		}

		/// <summary>
		/// Each press restarts the two-second window and numbers the items from 1, walking from the
		/// last child index to the first. The first press only shows the numbers. The next press
		/// picks the first item, and each later press moves the pick to the following item. After
		/// the last item, nothing is picked, and the press after that starts again at the first.
		/// </summary>
		public void HoldPressed()
		{
			bool bSetHold = false;
			int iLabel = 1;
			var sOldId = m_HoldId;
			Control conn;

			if (m_HoldTimer != null)
			{
				m_HoldTimer.Stop();
				m_HoldTimer = null;
				// The pick advances only when a window was already open; otherwise sOldId matches
				// no item and nothing is picked.
				bSetHold = Strings.Len(m_HoldId) == 0;
			}
			m_HoldTimer = new Timer();
			m_HoldTimer.Interval = 2000;
			m_HoldTimer.Start();
			m_HoldId = "";

			for (int iCount = pnlCalls.Controls.Count - 1; iCount >= 0; iCount += -1)
			{
				conn = pnlCalls.Controls[iCount];
				if (conn is CallItem)
				{
					if (bSetHold)
					{
						((CallItem)conn).ShowLabel(Convert.ToString(iLabel), true);
						m_HoldId = ((CallItem)conn).Id;
						bSetHold = false;
					}
					else
					{
						((CallItem)conn).ShowLabel(Convert.ToString(iLabel), false);
						if (((CallItem)conn).Id == sOldId)
							bSetHold = true;
					}
					iLabel++;
				}
			}
		}

		/// <summary>
		/// Fires two seconds after the last press: it hides all the numbers and unholds the picked
		/// call, if there is one.
		/// </summary>
		private void m_HoldTimer_Tick(object sender, System.EventArgs e)
		{
			m_HoldTimer.Stop();
			m_HoldTimer = null;

			foreach (var conn in pnlCalls.Controls)
			{
				if (conn is CallItem)
				{
					((CallItem)conn).ShowLabel("", false);
				}
			}

			if (Strings.Len(m_HoldId) > 0)
				m_Device.Unhold(m_HoldId);
			m_HoldId = "";
		}

		private void pnlCalls_DragDrop(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(UCClient.dbPacket)))
				return;

			UCClient.dbPacket xPacket = (UCClient.dbPacket)e.Data.GetData(typeof(UCClient.dbPacket));

			// The action depends on this panel's filter State. A filter without State reads as
			// "x", which matches no case, so the drop does nothing.
			switch (m_Filter.get_Value("State", "x").ToString() ?? "")
			{
				case "CONNECTED":
					m_Device.Answer(xPacket.Id);
					break;
				case "HELD":
					m_Device.Hold(xPacket.Id);
					break;
				case "RINGING":
					// A ringing packet with a ShortName is picked up by that name; otherwise it is
					// answered by Id.
					if (Strings.Len(xPacket.get_Value("ShortName", null)) > 0)
						m_Device.Pickup(Convert.ToString(xPacket.get_Value("ShortName", null)));
					else
						m_Device.Answer(xPacket.Id);
					break;
			}
		}

		private void pnlCalls_DragOver(object sender, DragEventArgs e)
		{
			if (!e.Data.GetDataPresent(typeof(UCClient.dbPacket)))
				return;
			// The effect becomes Move only when a non-null packet can be read; otherwise it stays
			// None.
			e.Effect = DragDropEffects.None;
			UCClient.dbPacket xPacket = (UCClient.dbPacket)e.Data.GetData(typeof(UCClient.dbPacket));
			if (xPacket == null)
				return;
			e.Effect = DragDropEffects.Move;
		}

		/// <summary>
		/// Lays out a 31-pixel header strip with the caption and, below it, the scrolling pnlCalls
		/// holding lblShadow. Initialize replaces the shadow image with the branding image.
		/// </summary>
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			Caption = new Label();
			Back = new Panel();
			pnlCalls = new Panel();
			lblShadow = new Label();
			Back.SuspendLayout();
			pnlCalls.SuspendLayout();
			SuspendLayout();
			//
			// Caption
			//
			Caption.BackColor = Color.Transparent;
			Caption.Dock = DockStyle.Fill;
			Caption.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			Caption.Location = new Point(0, 0);
			Caption.Name = "Caption";
			Caption.Size = new Size(257, 31);
			Caption.TabIndex = 31;
			Caption.Text = "Call";
			Caption.TextAlign = ContentAlignment.MiddleCenter;
			//
			// Back
			//
			Back.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Back.BackColor = Color.LightBlue;
			Back.Controls.Add(Caption);
			Back.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			Back.Location = new Point(0, 0);
			Back.Name = "Back";
			Back.Size = new Size(257, 31);
			Back.TabIndex = 32;
			//
			// pnlCalls
			//
			pnlCalls.AllowDrop = true;
			pnlCalls.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			pnlCalls.AutoScroll = true;
			pnlCalls.BackColor = Color.Transparent;
			pnlCalls.BackgroundImageLayout = ImageLayout.Center;
			pnlCalls.Controls.Add(lblShadow);
			pnlCalls.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			pnlCalls.Location = new Point(0, 31);
			pnlCalls.Name = "pnlCalls";
			pnlCalls.Size = new Size(257, 255);
			pnlCalls.TabIndex = 33;
			//
			// lblShadow
			//
			lblShadow.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			lblShadow.Image = global::UCClientUI.Properties.Resources.PanelShadow;
			lblShadow.Location = new Point(1, 0);
			lblShadow.Name = "lblShadow";
			lblShadow.Size = new Size(254, 15);
			lblShadow.TabIndex = 0;
			//
			// CallPanel
			//
			AutoScaleDimensions = new SizeF(7F, 15F);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Transparent;
			BackgroundImageLayout = ImageLayout.None;
			Controls.Add(pnlCalls);
			Controls.Add(Back);
			Font = new Font("Segoe UI", 9F);
			Name = "CallPanel";
			Size = new Size(257, 286);
			Back.ResumeLayout(false);
			pnlCalls.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
