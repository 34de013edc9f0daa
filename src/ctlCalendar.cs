/*
 * Shows a month calendar with bolded appointment days, a link for creating an appointment, and a
 * read-only rich text panel listing appointments and upcoming tasks fetched from the calendar
 * device. Initialize must run before any redraw, because Redraw_Async reads m_device. Redraw
 * queues Redraw_Async on the thread pool, and Redraw_Async builds RTF text and hands it to
 * SetText, which moves onto the UI thread before touching controls. Choosing a date raises
 * DateChanged, moves the listed window to seven days from that date, and redraws.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using UCClient;
using UCClient.Interfaces;

namespace UCClientUI
{
    [DesignerGenerated]
    public class ctlCalendar : UserControl
    {
        /// <summary>
        /// Raised with the start of the chosen range whenever the calendar selection or displayed
        /// month changes.
        /// </summary>
        public delegate void DateChangedEventHandler(DateTime dDate);

        /// <summary>
        /// Lets SetText re-enter itself on the UI thread through BeginInvoke.
        /// </summary>
        public delegate void Delegate_SetText(DateTime[] ds, string sText);

        public event DateChangedEventHandler DateChanged;

        private dbPacket m_Config = new dbPacket();

        private IDeviceCalendar m_device;

        /// <summary>
        /// m_Date1 and m_Date2 bound the half-open range of days whose appointments are listed;
        /// before any selection it is now to now plus four days.
        /// </summary>
        private DateTime m_Date1 = DateAndTime.Now;

        private DateTime m_Date2 = DateAndTime.DateAdd(DateInterval.Day, 4, DateAndTime.Now);

        /// <summary>
        /// True only until the first Redraw, which re-reads the current time for the default
        /// window.
        /// </summary>
        private bool m_reset = true;

        private string static_Redraw_Async_sLastProfile = "";

        /// <summary>
        /// Last text sent to SetText; starting as "#" means the first built text, even an empty
        /// one, differs and is shown.
        /// </summary>
        private string static_Redraw_Async_sLastInfo = "#";

        internal MonthCalendar calMon;

        internal RichTextBox InfoBody;

        internal LinkLabel lnkCreate;

        public ctlCalendar()
        {
            Resize += ctlCalendar_Resize;
            Paint += ctlCalendar_Paint;
            InitializeComponent();
            // Child events are wired after InitializeComponent because the child controls only
            // exist from then on.
            calMon.DateChanged += calMon_DateChanged;
            calMon.DateSelected += calMon_DateSelected;
            lnkCreate.LinkClicked += lnkCreate_LinkClicked;
        }

        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            calMon = new MonthCalendar();
            InfoBody = new RichTextBox();
            lnkCreate = new LinkLabel();
            SuspendLayout();
            calMon.Location = new Point(0, 8);
            calMon.Name = "calMon";
            calMon.TabIndex = 6;
            calMon.Visible = false;
            InfoBody.BackColor = Color.White;
            InfoBody.BorderStyle = BorderStyle.None;
            InfoBody.Location = new Point(0, 204);
            InfoBody.Name = "InfoBody";
            InfoBody.ReadOnly = true;
            InfoBody.ScrollBars = RichTextBoxScrollBars.Vertical;
            InfoBody.Size = new Size(451, 112);
            InfoBody.TabIndex = 7;
            InfoBody.Text = "";
            lnkCreate.ActiveLinkColor = Color.Navy;
            lnkCreate.AutoEllipsis = true;
            lnkCreate.ForeColor = Color.Navy;
            lnkCreate.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkCreate.LinkColor = Color.Navy;
            lnkCreate.Location = new Point(0, 170);
            lnkCreate.Name = "lnkCreate";
            lnkCreate.Size = new Size(227, 31);
            lnkCreate.TabIndex = 14;
            lnkCreate.TabStop = true;
            lnkCreate.Text = "New appointment";
            lnkCreate.TextAlign = ContentAlignment.MiddleCenter;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.Transparent;
            Controls.Add(lnkCreate);
            Controls.Add(InfoBody);
            Controls.Add(calMon);
            Font = new Font("Segoe UI", 9f);
            Name = "ctlCalendar";
            Size = new Size(451, 316);
            ResumeLayout(false);
        }

        /// <summary>
        /// Stores the device and config, matches the info panel's background to this control,
        /// queues the first redraw, reveals the calendar (hidden at design time) and runs the
        /// resize layout once; it always returns true.
        /// </summary>
        public bool Initialize(IDeviceCalendar _Device, dbPacket xConfig)
        {
            m_device = _Device;
            m_Config = xConfig;
            InfoBody.BackColor = BackColor;
            Redraw();
            calMon.Visible = true;
            ctlCalendar_Resize(null, null);
            return true;
        }

        public void Redraw()
        {
            // The reset happens once, so later redraws keep whatever window the user selected.
            if (m_reset)
            {
                m_Date1 = DateAndTime.Now;
                m_Date2 = DateAndTime.DateAdd(DateInterval.Day, 4, DateAndTime.Now);
                m_reset = false;
            }
            var accountManagement = new AccountManagement("IDeviceCalendar");
            // The create link is shown only when the account count converts to a number above
            // zero.
            lnkCreate.Visible = (Common.ConvertToInt32(accountManagement.Count) > 0);
            // Device queries run on a pool thread so the UI thread is not blocked while they
            // complete.
            ThreadPool.QueueUserWorkItem(Redraw_Async);
        }

        public void Redraw_Async(object state)
        {
            StringBuilder stringBuilder = new StringBuilder("");
            dbResult xResult = null;
            bool bShowAppointments = true;
            dbPacket xEntity = null;
            DateTime? dLastDate = new DateTime?();
            // ds collects bolded dates; it starts with one default element, and a date is appended
            // only when it differs from the last entry, so appointments on the 3rd, 3rd and 5th
            // give [default, 3rd, 5th].
            DateTime[] ds = new DateTime[1];
            DateTime dDate = default(DateTime);
            bool bShowTasks = true;
            if (bShowAppointments)
            {
                // Appointments are requested from the first of the selected month up to the first
                // of the next month, at most 100.
                dDate = new DateTime(calMon.SelectionStart.Year, calMon.SelectionStart.Month, 1);
                xResult = m_device.GetAppointments(dDate, DateAndTime.DateAdd(DateInterval.Month, 1, dDate), 100);
                dLastDate = null;
                // "NOTREADY" shows a waiting message instead of a list; any other failure adds
                // nothing for this section.
                if (xResult.ErrorCode == "NOTREADY")
                {
                    stringBuilder.AppendLine("Loading calendar\r\nPlease wait...");
                }
                else if (xResult.Success)
                {
                    // \b and \b0 turn RTF bold on and off, so they are appended unescaped around
                    // the translated heading.
                    stringBuilder.AppendLine("\\b " + UCClientUi.QT("Appointments") + " \\b0 ");
                    if (xResult.Entities.Count > 0)
                    {
                        foreach (var oEntity in xResult.Entities)
                        {
                            xEntity = (dbPacket)oEntity;
                            dDate = Convert.ToDateTime(xEntity.get_Value("DateStart", null)).Date;
                            // Bolding runs for every appointment in the month, before the window
                            // filter below skips entries.
                            if (!(ds[Information.UBound(ds)] == dDate))
                            {
                                Array.Resize(ref ds, Information.UBound(ds) + 2);
                                ds[Information.UBound(ds)] = dDate;
                            }
                            // Only days in [m_Date1.Date, m_Date2.Date) are listed; selecting the
                            // 10th lists the 10th through the 16th.
                            if (!(dDate >= m_Date1.Date) || !(dDate < m_Date2.Date))
                                continue;

                            var dPrevious = dLastDate;
                            // A blank line separates appointments of different days.
                            if ((!dPrevious.HasValue || dPrevious.GetValueOrDefault() != dDate) && stringBuilder.Length > 0L)
                            {
                                stringBuilder.AppendLine();
                            }

                            dLastDate = dDate;
                            stringBuilder.AppendLine(EscapeRtf(Convert.ToString(xEntity.get_Value("Title", null))));
                        }
                    }
                    else
                    {
                        stringBuilder.AppendLine(UCClientUi.QT("(None)"));
                    }
                    stringBuilder.AppendLine();
                }
            }

            if (bShowTasks)
            {
                // Tasks are always taken from now to seven days ahead, at most 25, independent of
                // the selected date; the device must also implement IDeviceTasks for this cast.
                xResult = ((IDeviceTasks)m_device).GetTasks(DateAndTime.Now, DateAndTime.DateAdd(DateInterval.Day, 7, DateAndTime.Now), 25);
                dLastDate = null;
                if (xResult.ErrorCode == "NOTREADY")
                {
                    if (stringBuilder.Length > 0L)
                    {
                        stringBuilder.AppendLine();
                    }
                    stringBuilder.AppendLine("Loading tasks\r\nPlease wait...");
                }
                else if (xResult.Success)
                {
                    stringBuilder.AppendLine("\\b " + UCClientUi.QT("Tasks") + " \\b0 ");
                    if (xResult.Entities.Count > 0)
                    {
                        foreach (var oTask in xResult.Entities)
                        {
                            xEntity = (dbPacket)oTask;
                            dDate = Convert.ToDateTime(xEntity.get_Value("Date", null));
                            dLastDate = dDate.Date;
                            stringBuilder.AppendLine(EscapeRtf(Convert.ToString(xEntity.get_Value("Title", null))));
                        }
                    }
                    else
                    {
                        stringBuilder.AppendLine(UCClientUi.QT("(None)"));
                    }
                    stringBuilder.AppendLine();
                }
            }

            // The RTF is only replaced when the built text differs from the last one sent.
            if (static_Redraw_Async_sLastInfo != stringBuilder.ToString())
            {
                static_Redraw_Async_sLastInfo = stringBuilder.ToString();
                SetText(ds, stringBuilder.ToString());
            }
        }

        /// <summary>
        /// Called off the UI thread, it posts itself with BeginInvoke and returns at once; on the
        /// UI thread it bolds the dates and wraps the text in an RTF header using Segoe UI at size
        /// 18 half-points, i.e. 9 points.
        /// </summary>
        public void SetText(DateTime[] ds, string sText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Delegate_SetText(SetText), ds, sText);
                return;
            }
            calMon.BoldedDates = ds;
            // Each line break (AppendLine's, Environment.NewLine) becomes an RTF \par paragraph break.
            InfoBody.Rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil\\fcharset0 Segoe UI;}} \\viewkind4\\uc1\\pard\\lang2057\\f0\\fs18 \\par " + Strings.Replace(sText, Environment.NewLine, "\\par ") + " }";
        }

        private static string EscapeRtf(string s)
        {
            // Backslashes are doubled first so the backslashes added before braces are not doubled
            // again; "a{b}" becomes "a\{b\}".
            return s.Replace("\\", "\\\\").Replace("{", "\\{").Replace("}", "\\}");
        }

        private void ctlCalendar_Paint(object sender, PaintEventArgs e)
        {
        }

        private void ctlCalendar_Resize(object sender, EventArgs e)
        {
            // Centres the calendar, stacks the link and the info panel beneath it, and gives the
            // info panel all remaining height.
            calMon.Left = Common.ConvertToInt32(Width / 2 - calMon.Width / 2);
            lnkCreate.Left = calMon.Left;
            lnkCreate.Top = calMon.Bottom;
            InfoBody.Top = lnkCreate.Bottom;
            InfoBody.Height = Height - InfoBody.Top;
        }

        private void calMon_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Scrolling to another month is handled exactly like a date selection.
            calMon_DateSelected(sender, e);
        }

        private void calMon_DateSelected(object sender, DateRangeEventArgs e)
        {
            // Listeners are notified before the window moves and the redraw is queued.
            if (DateChanged != null)
            {
                DateChanged(e.Start);
            }
            m_Date1 = e.Start;
            m_Date2 = DateAndTime.DateAdd(DateInterval.Day, 7, m_Date1);
            Redraw();
        }

        private void lnkCreate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dbPacket dbPacket = new dbPacket();
            // The new appointment is seeded with the start of the current window, passed under the
            // "Date" key to DoAction.
            dbPacket.set_Value("Date", null, m_Date1);
            ((IDeviceContacts)m_device).DoAction("CreateAppointment", "", dbPacket);
        }
    }
}
