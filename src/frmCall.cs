using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using UCClient;

namespace UCClientUI
{
    /// <summary>
    /// Details of one call-history record (Id = CallHistoryId): when, direction, the numbers,
    /// total duration, missed/recorded, and the route of its connections, oldest first. The
    /// record is read from the session when the form loads.
    /// </summary>
    public class frmCall : Form
    {
        /// <summary>
        /// Carries the query result from the worker thread back to the UI thread.
        /// </summary>
        public delegate void Delegate_ShowCall_Result(dbResult res);

        private Label lblStart;
        private Label lblDirection;
        private Label lblCaller;
        private Label lblCalled;
        private Label lblDuration;
        private Label lblState;
        private DataGridView grdRoute;
        private Button btnClose;

        /// <summary>
        /// The CallHistoryId of the call shown.
        /// </summary>
        public string Id { get; set; }

        public frmCall()
        {
            InitializeComponent();
            UCClientUi.Translate(this);
        }

        private void frmCall_Load(object sender, EventArgs e)
        {
            lblStart.Text = UCClientUi.QT("Please wait") + "...";
            // The query runs on the thread pool so the form stays responsive, and the Id travels
            // as the work item state.
            ThreadPool.QueueUserWorkItem(ShowCall_Async, Id);
        }

        private void ShowCall_Async(object state)
        {
            dbResult res = null;
            try
            {
                // Any exception leaves res null, which ShowCall_Result shows as "not available".
                res = UCClientUi.gSession.dbGet("CONNECTIONHISTORY", new dbFilter("CallHistoryId", Convert.ToString(state)),
                    new dbFields(@"Start,Direction,DurationTotal,ContactTel,Contact\Name,CallHistory\Start,CallHistory\Direction,CallHistory\CallerTel,CallHistory\CalledTel,CallHistory\DurationTotal,CallHistory\Missed,CallHistory\Recorded"),
                    new dbSorts("Start", false), null);
            }
            catch (Exception)
            {
            }
            // A closed form is skipped, because BeginInvoke needs a live window handle.
            if (!IsDisposed)
                BeginInvoke(new Delegate_ShowCall_Result(ShowCall_Result), res);
        }

        private void ShowCall_Result(dbResult res)
        {
            grdRoute.Rows.Clear();
            // Covers a thrown query, a failed one and a call with no connections.
            if (res == null || !res.Success || res.Entities.Count == 0)
            {
                lblStart.Text = UCClientUi.QT("The details of this call are not available.");
                return;
            }

            dbPacket xFirst = res.Entities[0];
            // All rows belong to one call, so the first row gives the call data. Start falls back
            // from CallHistory\Start to the connection's Start, then to now.
            DateTime dStart = Convert.ToDateTime(xFirst.get_Value(@"CallHistory\Start", xFirst.get_Value("Start", DateTime.Now)));
            bool bMissed = Common.IsTrue(Convert.ToString(xFirst.get_Value(@"CallHistory\Missed", "")));
            string sDir = Convert.ToString(xFirst.get_Value(@"CallHistory\Direction", xFirst.get_Value("Direction", "")));

            Text = UCClientUi.QT("Call") + " - " + UCClientUi.gTranslate.TranslateDateTime(dStart.ToLocalTime(), false);
            lblStart.Text = UCClientUi.gTranslate.TranslateDateTime(dStart.ToLocalTime(), false);
            lblDirection.Text = Direction(sDir, bMissed);
            lblCaller.Text = UCClientUi.QT("From") + ": " + Convert.ToString(xFirst.get_Value(@"CallHistory\CallerTel", ""));
            lblCalled.Text = UCClientUi.QT("To") + ": " + Convert.ToString(xFirst.get_Value(@"CallHistory\CalledTel", ""));
            lblDuration.Text = UCClientUi.QT("Duration") + ": " + UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(xFirst.get_Value(@"CallHistory\DurationTotal", 0)), 2, false);
            lblState.Text = Common.IsTrue(Convert.ToString(xFirst.get_Value(@"CallHistory\Recorded", ""))) ? UCClientUi.QT("Recorded") : "";

            // One row per connection of the call: seconds after the call start, the number and
            // name, direction and duration.
            foreach (dbPacket xConn in res.Entities)
            {
                // Seconds from call start to this connection. For example, a call at 10:00:00 and
                // a connection at 10:00:45 give +45 s. A connection stamped before the call start
                // shows as +0.
                int iOffset = Common.ConvertToInt32(DateAndTime.DateDiff(DateInterval.Second, dStart, Convert.ToDateTime(xConn.get_Value("Start", dStart))));
                if (iOffset < 0)
                    iOffset = 0;
                grdRoute.Rows.Add(new object[] {
                    UCClientUi.EntityPicture("Direction", Convert.ToString(xConn.get_Value("Direction")), 0),
                    "+" + UCClientUi.gTranslate.TranslateDuration(iOffset, 1, false),
                    Strings.Trim(Convert.ToString(xConn.get_Value("ContactTel")) + " " + Convert.ToString(xConn.get_Value(@"Contact\Name"))),
                    Direction(Convert.ToString(xConn.get_Value("Direction")), false),
                    UCClientUi.gTranslate.TranslateDuration(Common.ConvertToInt32(xConn.get_Value("DurationTotal", 0)), 1, false)
                });
            }
        }

        /// <summary>
        /// Direction text from the first letter: I(nbound), N (internal), O(utbound).
        /// </summary>
        private static string Direction(string sDir, bool bMissed)
        {
            // Only the first letter counts, in any case. An empty direction goes to the default.
            switch (Strings.UCase(Strings.Mid(sDir, 1, 1)))
            {
                case "I":
                    return UCClientUi.QT(bMissed ? "Missed" : "Inbound");
                case "N":
                    return UCClientUi.QT(bMissed ? "Missed" : "Internal");
                case "O":
                    // A missed outbound call means the far side did not answer.
                    return UCClientUi.QT(bMissed ? "No answer" : "Outbound");
                default:
                    return UCClientUi.QT(bMissed ? "Missed" : "Unknown");
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblStart = new Label();
            lblDirection = new Label();
            lblCaller = new Label();
            lblCalled = new Label();
            lblDuration = new Label();
            lblState = new Label();
            grdRoute = new DataGridView();
            btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)grdRoute).BeginInit();
            SuspendLayout();
            //
            // lblStart
            //
            lblStart.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            lblStart.Location = new Point(12, 9);
            lblStart.Name = "lblStart";
            lblStart.Size = new Size(300, 20);
            //
            // lblDirection
            //
            lblDirection.Location = new Point(318, 9);
            lblDirection.Name = "lblDirection";
            lblDirection.Size = new Size(150, 20);
            lblDirection.TextAlign = ContentAlignment.MiddleRight;
            //
            // lblCaller
            //
            lblCaller.Location = new Point(12, 34);
            lblCaller.Name = "lblCaller";
            lblCaller.Size = new Size(220, 18);
            //
            // lblCalled
            //
            lblCalled.Location = new Point(238, 34);
            lblCalled.Name = "lblCalled";
            lblCalled.Size = new Size(230, 18);
            //
            // lblDuration
            //
            lblDuration.Location = new Point(12, 56);
            lblDuration.Name = "lblDuration";
            lblDuration.Size = new Size(220, 18);
            //
            // lblState
            //
            lblState.Location = new Point(238, 56);
            lblState.Name = "lblState";
            lblState.Size = new Size(230, 18);
            //
            // grdRoute
            //
            grdRoute.AllowUserToAddRows = false;
            grdRoute.AllowUserToDeleteRows = false;
            grdRoute.AllowUserToResizeRows = false;
            grdRoute.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            grdRoute.BackgroundColor = Color.White;
            grdRoute.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            grdRoute.Columns.Add(new DataGridViewImageColumn { Name = "colPicture", HeaderText = "", Width = 24 });
            grdRoute.Columns.Add("colTime", "Time");
            grdRoute.Columns.Add("colNumber", "Number");
            grdRoute.Columns.Add("colDirection", "Direction");
            grdRoute.Columns.Add("colDuration", "Duration");
            grdRoute.Columns["colNumber"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            grdRoute.Location = new Point(12, 80);
            grdRoute.Name = "grdRoute";
            grdRoute.ReadOnly = true;
            grdRoute.RowHeadersVisible = false;
            grdRoute.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdRoute.Size = new Size(456, 160);
            grdRoute.TabIndex = 0;
            //
            // btnClose
            //
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.Cancel;
            btnClose.Location = new Point(368, 248);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(100, 29);
            btnClose.TabIndex = 1;
            btnClose.Text = "&Close";
            btnClose.UseVisualStyleBackColor = true;
            btnClose.Click += btnClose_Click;
            //
            // frmCall
            //
            AutoScaleDimensions = new SizeF(7F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            CancelButton = btnClose;
            ClientSize = new Size(480, 289);
            Controls.Add(lblStart);
            Controls.Add(lblDirection);
            Controls.Add(lblCaller);
            Controls.Add(lblCalled);
            Controls.Add(lblDuration);
            Controls.Add(lblState);
            Controls.Add(grdRoute);
            Controls.Add(btnClose);
            Font = new Font("Segoe UI", 9F);
            MinimizeBox = false;
            MinimumSize = new Size(360, 220);
            Name = "frmCall";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Call";
            Load += frmCall_Load;
            ((System.ComponentModel.ISupportInitialize)grdRoute).EndInit();
            ResumeLayout(false);
        }
    }
}
