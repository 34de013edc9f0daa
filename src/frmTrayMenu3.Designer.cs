using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated()]
    public partial class frmTrayMenu3 : System.Windows.Forms.Form
    {
        // Form overrides dispose to clean up the component list.
        [DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            pnlHeader = new Panel();
            pbAvailability = new PictureBox();
            lblCaption = new Label();
            lblAvailability = new Label();
            txtSearch = new TextBox();
            lblRecent = new Label();
            grdRecentCalls = new DataGridView();
            colDirection = new DataGridViewImageColumn();
            colTel = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colTime = new DataGridViewTextBoxColumn();
            tsMenu = new ToolStrip();
            ToolTip1 = new ToolTip(components);
            pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pbAvailability).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grdRecentCalls).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            pnlHeader.BackColor = Color.FromArgb(242, 248, 248);
            pnlHeader.Controls.Add(lblAvailability);
            pnlHeader.Controls.Add(lblCaption);
            pnlHeader.Controls.Add(pbAvailability);
            pnlHeader.Dock = DockStyle.Top;
            pnlHeader.Location = new Point(1, 1);
            pnlHeader.Name = "pnlHeader";
            pnlHeader.Size = new Size(278, 44);
            pnlHeader.TabIndex = 0;
            // 
            // pbAvailability
            // 
            pbAvailability.Cursor = Cursors.Hand;
            pbAvailability.Location = new Point(6, 6);
            pbAvailability.Name = "pbAvailability";
            pbAvailability.Size = new Size(32, 32);
            pbAvailability.SizeMode = PictureBoxSizeMode.CenterImage;
            pbAvailability.TabIndex = 0;
            pbAvailability.TabStop = false;
            // 
            // lblCaption
            // 
            lblCaption.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblCaption.AutoEllipsis = true;
            lblCaption.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblCaption.Location = new Point(44, 5);
            lblCaption.Name = "lblCaption";
            lblCaption.Size = new Size(228, 17);
            lblCaption.TabIndex = 1;
            // 
            // lblAvailability
            // 
            lblAvailability.Anchor = (AnchorStyles)(AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
            lblAvailability.AutoEllipsis = true;
            lblAvailability.Location = new Point(44, 22);
            lblAvailability.Name = "lblAvailability";
            lblAvailability.Size = new Size(228, 17);
            lblAvailability.TabIndex = 2;
            // 
            // txtSearch
            // 
            txtSearch.Dock = DockStyle.Top;
            txtSearch.Location = new Point(1, 45);
            txtSearch.Name = "txtSearch";
            txtSearch.Size = new Size(278, 23);
            txtSearch.TabIndex = 1;
            // 
            // lblRecent
            // 
            lblRecent.BackColor = Color.FromArgb(242, 248, 248);
            lblRecent.Dock = DockStyle.Top;
            lblRecent.Font = new Font("Segoe UI", 9.0f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblRecent.Location = new Point(1, 68);
            lblRecent.Name = "lblRecent";
            lblRecent.Padding = new Padding(4, 0, 0, 0);
            lblRecent.Size = new Size(278, 22);
            lblRecent.TabIndex = 2;
            lblRecent.Text = "Recent calls";
            lblRecent.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // grdRecentCalls
            // 
            grdRecentCalls.AllowUserToAddRows = false;
            grdRecentCalls.AllowUserToDeleteRows = false;
            grdRecentCalls.AllowUserToResizeColumns = false;
            grdRecentCalls.AllowUserToResizeRows = false;
            grdRecentCalls.BackgroundColor = Color.White;
            grdRecentCalls.BorderStyle = BorderStyle.None;
            grdRecentCalls.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grdRecentCalls.ColumnHeadersVisible = false;
            grdRecentCalls.Columns.AddRange(new DataGridViewColumn[] { colDirection, colTel, colName, colTime });
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.0f);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(179, 215, 243);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            grdRecentCalls.DefaultCellStyle = dataGridViewCellStyle1;
            grdRecentCalls.Dock = DockStyle.Fill;
            grdRecentCalls.Location = new Point(1, 90);
            grdRecentCalls.MultiSelect = false;
            grdRecentCalls.Name = "grdRecentCalls";
            grdRecentCalls.ReadOnly = true;
            grdRecentCalls.RowHeadersVisible = false;
            grdRecentCalls.RowTemplate.Height = 22;
            grdRecentCalls.ScrollBars = ScrollBars.Vertical;
            grdRecentCalls.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdRecentCalls.Size = new Size(278, 190);
            grdRecentCalls.StandardTab = true;
            grdRecentCalls.TabIndex = 3;
            // 
            // colDirection
            // 
            colDirection.Name = "colDirection";
            colDirection.Width = 22;
            // 
            // colTel
            // 
            colTel.Name = "colTel";
            colTel.Width = 95;
            // 
            // colName
            // 
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colName.Name = "colName";
            // 
            // colTime
            // 
            colTime.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            colTime.Name = "colTime";
            colTime.Width = 60;
            // 
            // tsMenu
            // 
            tsMenu.BackColor = Color.FromArgb(242, 248, 248);
            tsMenu.Dock = DockStyle.Bottom;
            tsMenu.GripStyle = ToolStripGripStyle.Hidden;
            tsMenu.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
            tsMenu.Location = new Point(1, 280);
            tsMenu.Name = "tsMenu";
            tsMenu.Padding = new Padding(2);
            tsMenu.Size = new Size(278, 139);
            tsMenu.TabIndex = 4;
            // 
            // frmTrayMenu3
            // 
            this.AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightBlue;
            this.ClientSize = new Size(280, 420);
            this.ControlBox = false;
            this.Controls.Add(grdRecentCalls);
            this.Controls.Add(lblRecent);
            this.Controls.Add(txtSearch);
            this.Controls.Add(pnlHeader);
            this.Controls.Add(tsMenu);
            this.Font = new Font("Segoe UI", 9.0f);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrayMenu3";
            this.Padding = new Padding(1);
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.TopMost = true;
            pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pbAvailability).EndInit();
            ((System.ComponentModel.ISupportInitialize)grdRecentCalls).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal Panel pnlHeader;
        internal PictureBox pbAvailability;
        internal Label lblCaption;
        internal Label lblAvailability;
        internal TextBox txtSearch;
        internal Label lblRecent;
        internal DataGridView grdRecentCalls;
        internal DataGridViewImageColumn colDirection;
        internal DataGridViewTextBoxColumn colTel;
        internal DataGridViewTextBoxColumn colName;
        internal DataGridViewTextBoxColumn colTime;
        internal ToolStrip tsMenu;
        internal ToolTip ToolTip1;
    }
}
