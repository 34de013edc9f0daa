using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI.CallHistory
{
    [DesignerGenerated()]
    public partial class CallHistory3 : System.Windows.Forms.UserControl
    {
        // CallHistory3 overrides dispose to clean up the component list.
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
            var dataGridViewCellStyle1 = new DataGridViewCellStyle();
            grdHistory = new DataGridView();
            colHistory = new HistoryEditColumn();
            colPicture = new DataGridViewImageColumn();
            colTime = new DataGridViewTextBoxColumn();
            colTel = new DataGridViewTextBoxColumn();
            colName = new DataGridViewTextBoxColumn();
            colDuration = new DataGridViewTextBoxColumn();
            colAction = new DataGridViewTextBoxColumn();
            colCallId = new DataGridViewTextBoxColumn();
            colSelected = new DataGridViewTextBoxColumn();
            Toolbar = new ToolStrip();
            tsFilter = new ToolStripButton();
            tsFilterText = new ToolStripLabel();
            Navigation = new ToolStrip();
            NavRight = new ToolStripButton();
            NavPage = new ToolStripTextBox();
            NavLabel = new ToolStripLabel();
            NavLeft = new ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)grdHistory).BeginInit();
            Toolbar.SuspendLayout();
            Navigation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdHistory
            // 
            grdHistory.AllowUserToAddRows = false;
            grdHistory.AllowUserToDeleteRows = false;
            grdHistory.AllowUserToResizeColumns = false;
            grdHistory.AllowUserToResizeRows = false;
            grdHistory.BackgroundColor = Color.White;
            grdHistory.BorderStyle = BorderStyle.None;
            grdHistory.CellBorderStyle = DataGridViewCellBorderStyle.None;
            grdHistory.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdHistory.ColumnHeadersVisible = false;
            grdHistory.Columns.AddRange(new DataGridViewColumn[] { colHistory, colPicture, colTime, colTel, colName, colDuration, colAction, colCallId, colSelected });
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 9.0f);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = Color.FromArgb(179, 215, 243);
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            grdHistory.DefaultCellStyle = dataGridViewCellStyle1;
            grdHistory.Dock = DockStyle.Fill;
            grdHistory.EditMode = DataGridViewEditMode.EditProgrammatically;
            grdHistory.Location = new Point(0, 25);
            grdHistory.MultiSelect = false;
            grdHistory.Name = "grdHistory";
            grdHistory.RowHeadersVisible = false;
            grdHistory.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            grdHistory.RowTemplate.Height = 40;
            grdHistory.ScrollBars = ScrollBars.Vertical;
            grdHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdHistory.ShowCellErrors = false;
            grdHistory.ShowCellToolTips = false;
            grdHistory.ShowEditingIcon = false;
            grdHistory.ShowRowErrors = false;
            grdHistory.Size = new Size(374, 106);
            grdHistory.TabIndex = 0;
            // 
            // colHistory
            // 
            colHistory.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colHistory.HeaderText = "";
            colHistory.Name = "colHistory";
            // 
            // colPicture
            // 
            colPicture.Name = "colPicture";
            colPicture.Visible = false;
            // 
            // colTime
            // 
            colTime.Name = "colTime";
            colTime.Visible = false;
            // 
            // colTel
            // 
            colTel.Name = "colTel";
            colTel.Visible = false;
            // 
            // colName
            // 
            colName.Name = "colName";
            colName.Visible = false;
            // 
            // colDuration
            // 
            colDuration.Name = "colDuration";
            colDuration.Visible = false;
            // 
            // colAction
            // 
            colAction.Name = "colAction";
            colAction.Visible = false;
            // 
            // colCallId
            // 
            colCallId.Name = "colCallId";
            colCallId.Visible = false;
            // 
            // colSelected
            // 
            colSelected.Name = "colSelected";
            colSelected.Visible = false;
            // 
            // Toolbar
            // 
            Toolbar.BackColor = Color.White;
            Toolbar.GripStyle = ToolStripGripStyle.Hidden;
            Toolbar.Items.AddRange(new ToolStripItem[] { tsFilter, tsFilterText });
            Toolbar.Location = new Point(0, 0);
            Toolbar.Name = "Toolbar";
            Toolbar.Size = new Size(374, 25);
            Toolbar.TabIndex = 1;
            // 
            // tsFilter
            // 
            tsFilter.Image = global::UCClientUI.Properties.Resources.Configuration_Search;
            tsFilter.ImageTransparentColor = Color.Magenta;
            tsFilter.Name = "tsFilter";
            tsFilter.Size = new Size(53, 22);
            tsFilter.Text = "Filter";
            // 
            // tsFilterText
            // 
            tsFilterText.Name = "tsFilterText";
            tsFilterText.Size = new Size(42, 22);
            tsFilterText.Text = "(None)";
            // 
            // Navigation
            // 
            Navigation.Dock = DockStyle.Bottom;
            Navigation.GripStyle = ToolStripGripStyle.Hidden;
            Navigation.Items.AddRange(new ToolStripItem[] { NavRight, NavPage, NavLabel, NavLeft });
            Navigation.Location = new Point(0, 131);
            Navigation.Name = "Navigation";
            Navigation.Size = new Size(374, 25);
            Navigation.TabIndex = 2;
            // 
            // NavRight
            // 
            NavRight.Alignment = ToolStripItemAlignment.Right;
            NavRight.DisplayStyle = ToolStripItemDisplayStyle.Image;
            NavRight.Image = global::UCClientUI.Properties.Resources.PageRight;
            NavRight.ImageTransparentColor = Color.Magenta;
            NavRight.Name = "NavRight";
            NavRight.Size = new Size(23, 22);
            NavRight.ToolTipText = "Page right";
            // 
            // NavPage
            // 
            NavPage.Alignment = ToolStripItemAlignment.Right;
            NavPage.Name = "NavPage";
            NavPage.Size = new Size(46, 25);
            NavPage.Text = "1";
            NavPage.TextBoxTextAlign = HorizontalAlignment.Right;
            // 
            // NavLabel
            // 
            NavLabel.Alignment = ToolStripItemAlignment.Right;
            NavLabel.Name = "NavLabel";
            NavLabel.Size = new Size(33, 22);
            NavLabel.Text = "Page";
            // 
            // NavLeft
            // 
            NavLeft.Alignment = ToolStripItemAlignment.Right;
            NavLeft.DisplayStyle = ToolStripItemDisplayStyle.Image;
            NavLeft.Image = global::UCClientUI.Properties.Resources.PageLeft;
            NavLeft.ImageTransparentColor = Color.Magenta;
            NavLeft.Name = "NavLeft";
            NavLeft.Size = new Size(23, 22);
            NavLeft.ToolTipText = "Page left";
            // 
            // CallHistory3
            // 
            this.AutoScaleDimensions = new SizeF(7.0f, 15.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(grdHistory);
            this.Controls.Add(Toolbar);
            this.Controls.Add(Navigation);
            this.Font = new Font("Segoe UI", 9.0f);
            this.Name = "CallHistory3";
            this.Size = new Size(374, 156);
            ((System.ComponentModel.ISupportInitialize)grdHistory).EndInit();
            Toolbar.ResumeLayout(false);
            Toolbar.PerformLayout();
            Navigation.ResumeLayout(false);
            Navigation.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        internal DataGridView grdHistory;
        internal HistoryEditColumn colHistory;
        internal DataGridViewImageColumn colPicture;
        internal DataGridViewTextBoxColumn colTime;
        internal DataGridViewTextBoxColumn colTel;
        internal DataGridViewTextBoxColumn colName;
        internal DataGridViewTextBoxColumn colDuration;
        internal DataGridViewTextBoxColumn colAction;
        internal DataGridViewTextBoxColumn colCallId;
        internal DataGridViewTextBoxColumn colSelected;
        internal ToolStrip Toolbar;
        internal ToolStripButton tsFilter;
        internal ToolStripLabel tsFilterText;
        internal ToolStrip Navigation;
        internal ToolStripButton NavRight;
        internal ToolStripTextBox NavPage;
        internal ToolStripLabel NavLabel;
        internal ToolStripButton NavLeft;
    }
}
