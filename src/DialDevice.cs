/*
 * Combo box that lists IDeviceTelephony components as Id/Name packets and keeps its selection in
 * step with a device's DialDeviceId property in both directions. Initialize fills the list and
 * selects the stored id. A user selection writes the id back to the device, and a DIALDEVICE event
 * from the device moves the selection. The m_Device setter moves the DeviceEvent subscription, so
 * the device should be changed only through that property.
 */
using System;
using System.Windows.Forms;
using UCClient;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient.Interfaces;

namespace UCClientUI
{
    public class DialDevice : ComboBox
    {
        private IDevice withEvents_m_Device;

        /// <summary>
        /// Setting this unsubscribes from the old device's DeviceEvent and subscribes to the new
        /// one, so assigning null just detaches the handler.
        /// </summary>
        public IDevice m_Device
        {
            get
            {
                return withEvents_m_Device;
            }
            set
            {
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent -= m_Device_DeviceEvent;
                }

                withEvents_m_Device = value;
                if (withEvents_m_Device != null)
                {
                    withEvents_m_Device.DeviceEvent += m_Device_DeviceEvent;
                }
            }
        }

        public void Initialize(IDeviceTelephony Device)
        {
            dbPacket p = null;
            string sDialDeviceId;
            int iCount;
            m_Device = Device;
            // When no device is passed, falls back to the shared UCClientUi.gDevice.
            if (m_Device == null)
            {
                m_Device = UCClientUi.gDevice;
            }

            sDialDeviceId = Convert.ToString(((UCClient.Interfaces.IComponent)m_Device).GetProperty("DialDeviceId"));
            Items.Clear();
            iCount = 0;
            foreach (IDeviceTelephony d in new AccountManagement("IDeviceTelephony"))
            {
                // Skips devices whose runtime type name is DEVACCESSION.DEVICE, compared without
                // regard to case.
                if (d.GetType().FullName.ToUpper() == "DEVACCESSION.DEVICE") { continue; }
                p = new dbPacket("Device");
                p.set_Value("Id", null, ((UCClient.Interfaces.IComponent)d).Id);
                p.set_Value("Name", null, ((UCClient.Interfaces.IComponent)d).GetProperty("DisplayName"));
                p.ToStringName = "Name";
                Items.Add(p);
                iCount = iCount + 1;
            }

            Common.SetComboId(this, sDialDeviceId);
            // The picker is shown only when two or more devices were listed; with one or none
            // there is nothing to choose.
            Visible = iCount >= 2;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // DialDevice
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.Font = new System.Drawing.Font("Segoe UI", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.Size = new System.Drawing.Size(121, 21);
            this.ResumeLayout(false);

        }
        public DialDevice() : base()
        {
            SelectedIndexChanged += DialDevice_SelectedIndexChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Assigning through the property unsubscribes from DeviceEvent, so the device
                // stops calling into the disposed control.
                m_Device = null;
            }
            base.Dispose(disposing);
        }

        private void DialDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null, for example after the list is cleared, and then the device
            // property is left unchanged.
            if (SelectedItem != null)
            {
                ((UCClient.Interfaces.IComponent)m_Device).SetProperty("DialDeviceId", ((dbPacket)SelectedItem).Id);
            }
        }

        private void m_Device_DeviceEvent(dbPacket Packet)
        {
            if (Strings.UCase(Packet.get_Value("Event", null).ToString()) != "DIALDEVICE")
            {
                return;
            }
            // The event may arrive on another thread, so the handler posts itself to the UI thread
            // before touching the combo box.
            if (this.InvokeRequired)
            {
                BeginInvoke(new Delegate_DeviceEvent(m_Device_DeviceEvent), new object[] { Packet });
                return;
            }
            Common.SetComboId(this, Convert.ToString(Packet.get_Value("DialDeviceId", null)));
        }
    }
}
