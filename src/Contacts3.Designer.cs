using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
namespace UCClientUI
{
    public partial class Contacts3
    {
        // Control overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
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

        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.ToolStrip Navigation;
        internal System.Windows.Forms.ToolStripButton NavRight;
        internal System.Windows.Forms.ToolStripButton NavLeft;
        internal System.Windows.Forms.ToolStripSeparator Nav1;
        internal System.Windows.Forms.ToolStripSeparator Nav2;
        internal System.Windows.Forms.ToolStripTextBox NavPage;
        internal System.Windows.Forms.ToolStripLabel NavLabel;
        internal System.Windows.Forms.ContextMenuStrip mnuContext;
        internal System.Windows.Forms.ToolStripMenuItem tsDial;
        internal System.Windows.Forms.ToolStripMenuItem tsShowContact;
        internal System.Windows.Forms.ToolStripMenuItem tsDial1;
        internal System.Windows.Forms.ToolStripMenuItem tsEmail;
        internal System.Windows.Forms.ToolStripMenuItem NoneToolStripMenuItem;
        internal System.Windows.Forms.ToolStrip Toolbar;
        internal System.Windows.Forms.ToolStripButton tsNew;

        internal DialDevice DialDevice1;
        private ABMultiLineColumn abMultiLineColumn1;
        private ABMultiLineColumn abMultiLineColumn2;
        private ABMultiLineColumn abMultiLineColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        internal CustomDataGridView grdResults;
        internal System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.DataGridViewImageColumn colAB1;
        private System.Windows.Forms.DataGridViewImageColumn colAB2;
        private System.Windows.Forms.DataGridViewLinkColumn colAB3;
        private ABMultiLineColumn colAB4;
        private ABMultiLineColumn colAB5;
        private ABMultiLineColumn colAB6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlankSpace;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Contacts3));
            var defaultCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            var dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            Navigation = new System.Windows.Forms.ToolStrip();
            NavRight = new System.Windows.Forms.ToolStripButton();
            Nav2 = new System.Windows.Forms.ToolStripSeparator();
            NavPage = new System.Windows.Forms.ToolStripTextBox();
            NavLabel = new System.Windows.Forms.ToolStripLabel();
            Nav1 = new System.Windows.Forms.ToolStripSeparator();
            NavLeft = new System.Windows.Forms.ToolStripButton();
            mnuContext = new System.Windows.Forms.ContextMenuStrip(components);
            tsShowContact = new System.Windows.Forms.ToolStripMenuItem();
            tsDial = new System.Windows.Forms.ToolStripMenuItem();
            tsDial1 = new System.Windows.Forms.ToolStripMenuItem();
            tsEmail = new System.Windows.Forms.ToolStripMenuItem();
            NoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            Toolbar = new System.Windows.Forms.ToolStrip();
            tsNew = new System.Windows.Forms.ToolStripButton();
            toolStrip1 = new System.Windows.Forms.ToolStrip();
            DialDevice1 = new DialDevice();
            grdResults = new CustomDataGridView();
            abMultiLineColumn1 = new ABMultiLineColumn();
            abMultiLineColumn2 = new ABMultiLineColumn();
            abMultiLineColumn3 = new ABMultiLineColumn();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colAB1 = new System.Windows.Forms.DataGridViewImageColumn();
            colAB2 = new System.Windows.Forms.DataGridViewImageColumn();
            colAB3 = new System.Windows.Forms.DataGridViewLinkColumn();
            colAB4 = new ABMultiLineColumn();
            colAB5 = new ABMultiLineColumn();
            colAB6 = new ABMultiLineColumn();
            Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            colSelected = new System.Windows.Forms.DataGridViewTextBoxColumn();
            BlankSpace = new System.Windows.Forms.DataGridViewTextBoxColumn();
            Navigation.SuspendLayout();
            mnuContext.SuspendLayout();
            Toolbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdResults).BeginInit();
            SuspendLayout();
            // 
            // Navigation
            // 
            Navigation.Dock = System.Windows.Forms.DockStyle.Bottom;
            Navigation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            Navigation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { NavRight, Nav2, NavPage, NavLabel, Nav1, NavLeft });
            Navigation.Location = new System.Drawing.Point(0, 291);
            Navigation.Name = "Navigation";
            Navigation.Size = new System.Drawing.Size(435, 25);
            Navigation.Stretch = true;
            Navigation.TabIndex = 4;
            Navigation.Text = "ToolStrip1";
            Navigation.Visible = false;
            // 
            // NavRight
            // 
            NavRight.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            NavRight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            NavRight.Image = (Image)resources.GetObject("NavRight.Image");
            NavRight.ImageTransparentColor = System.Drawing.Color.Magenta;
            NavRight.Name = "NavRight";
            NavRight.Size = new System.Drawing.Size(23, 22);
            NavRight.ToolTipText = "Page right";
            NavRight.Click += Nav_Click;
            // 
            // Nav2
            // 
            Nav2.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            Nav2.Name = "Nav2";
            Nav2.Size = new System.Drawing.Size(6, 25);
            // 
            // NavPage
            // 
            NavPage.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            NavPage.Name = "NavPage";
            NavPage.Size = new System.Drawing.Size(40, 25);
            NavPage.Text = "1";
            NavPage.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            NavPage.TextChanged += NavPage_TextChanged;
            // 
            // NavLabel
            // 
            NavLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            NavLabel.Name = "NavLabel";
            NavLabel.Size = new System.Drawing.Size(33, 22);
            NavLabel.Text = "Page";
            // 
            // Nav1
            // 
            Nav1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            Nav1.Name = "Nav1";
            Nav1.Size = new System.Drawing.Size(6, 25);
            // 
            // NavLeft
            // 
            NavLeft.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            NavLeft.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            NavLeft.Image = (Image)resources.GetObject("NavLeft.Image");
            NavLeft.ImageTransparentColor = System.Drawing.Color.Magenta;
            NavLeft.Name = "NavLeft";
            NavLeft.Size = new System.Drawing.Size(23, 22);
            NavLeft.ToolTipText = "Page left";
            NavLeft.Click += Nav_Click;
            // 
            // mnuContext
            // 
            mnuContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsShowContact, tsDial, tsEmail });
            mnuContext.Name = "ContextMenu";
            mnuContext.Size = new System.Drawing.Size(147, 70);
            // 
            // tsShowContact
            // 
            tsShowContact.Image = (Image)resources.GetObject("tsShowContact.Image");
            tsShowContact.Name = "tsShowContact";
            tsShowContact.Size = new System.Drawing.Size(146, 22);
            tsShowContact.Text = "&Show contact";
            tsShowContact.Click += ts_Click;
            // 
            // tsDial
            // 
            tsDial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { tsDial1 });
            tsDial.Image = (Image)resources.GetObject("tsDial.Image");
            tsDial.Name = "tsDial";
            tsDial.Size = new System.Drawing.Size(146, 22);
            tsDial.Text = "&Dial";
            tsDial.Click += ts_Click;
            // 
            // tsDial1
            // 
            tsDial1.Name = "tsDial1";
            tsDial1.Size = new System.Drawing.Size(111, 22);
            tsDial1.Text = "(None)";
            // 
            // tsEmail
            // 
            tsEmail.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { NoneToolStripMenuItem });
            tsEmail.Image = (Image)resources.GetObject("tsEmail.Image");
            tsEmail.Name = "tsEmail";
            tsEmail.Size = new System.Drawing.Size(146, 22);
            tsEmail.Text = "&Email";
            tsEmail.Click += ts_Click;
            // 
            // NoneToolStripMenuItem
            // 
            NoneToolStripMenuItem.Name = "NoneToolStripMenuItem";
            NoneToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            NoneToolStripMenuItem.Text = "(None)";
            // 
            // Toolbar
            // 
            Toolbar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            Toolbar.AutoSize = false;
            Toolbar.Dock = System.Windows.Forms.DockStyle.None;
            Toolbar.Enabled = false;
            Toolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            Toolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { tsNew });
            Toolbar.Location = new System.Drawing.Point(124, 291);
            Toolbar.Name = "Toolbar";
            Toolbar.Size = new System.Drawing.Size(136, 25);
            Toolbar.Stretch = true;
            Toolbar.TabIndex = 13;
            Toolbar.Visible = false;
            // 
            // tsNew
            // 
            tsNew.Image = (Image)resources.GetObject("tsNew.Image");
            tsNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            tsNew.Name = "tsNew";
            tsNew.Size = new System.Drawing.Size(94, 22);
            tsNew.Text = "New contact";
            tsNew.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            tsNew.ToolTipText = "New contact";
            tsNew.Click += tsNew_Click;
            // 
            // toolStrip1
            // 
            toolStrip1.Dock = System.Windows.Forms.DockStyle.Bottom;
            toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip1.Location = new System.Drawing.Point(0, 291);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new System.Drawing.Size(435, 25);
            toolStrip1.Stretch = true;
            toolStrip1.TabIndex = 15;
            toolStrip1.Text = "ToolStrip1";
            toolStrip1.Visible = false;
            // 
            // DialDevice1
            // 
            DialDevice1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            DialDevice1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            DialDevice1.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            DialDevice1.FormattingEnabled = true;
            DialDevice1.ItemHeight = 13;
            DialDevice1.Location = new System.Drawing.Point(2, 293);
            DialDevice1.m_Device = null;
            DialDevice1.Name = "DialDevice1";
            DialDevice1.Size = new System.Drawing.Size(121, 21);
            DialDevice1.TabIndex = 14;
            DialDevice1.Visible = false;
            // 
            // grdResults
            // 
            grdResults.AllowUserToAddRows = false;
            grdResults.AllowUserToDeleteRows = false;
            grdResults.AllowUserToOrderColumns = true;
            grdResults.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.White;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            grdResults.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            grdResults.BackgroundColor = Color.White;
            grdResults.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            grdResults.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            grdResults.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            grdResults.ColumnHeadersHeight = 24;
            grdResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grdResults.Columns.AddRange(new DataGridViewColumn[] { colAB1, colAB2, colAB3, colAB4, colAB5, colAB6, Column1, colSelected, BlankSpace });
            grdResults.Cursor = Cursors.Default;
            defaultCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            defaultCellStyle1.BackColor = SystemColors.Window;
            defaultCellStyle1.Font = new Font("Segoe UI", 9f);
            defaultCellStyle1.ForeColor = SystemColors.ControlText;
            defaultCellStyle1.SelectionBackColor = Color.FromArgb(179, 215, 243);
            defaultCellStyle1.SelectionForeColor = SystemColors.ControlText;
            defaultCellStyle1.WrapMode = DataGridViewTriState.True;
            grdResults.DefaultCellStyle = defaultCellStyle1;
            grdResults.Dock = System.Windows.Forms.DockStyle.Fill;
            grdResults.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            grdResults.EnableHeadersVisualStyles = false;
            grdResults.GridColor = Color.DarkGray;
            grdResults.Location = new System.Drawing.Point(0, 0);
            grdResults.MultiSelect = false;
            grdResults.Name = "grdResults";
            grdResults.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            grdResults.RowHeadersVisible = false;
            grdResults.RowTemplate.Height = 3;
            grdResults.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            grdResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            grdResults.ShowCellErrors = false;
            grdResults.ShowCellToolTips = false;
            grdResults.ShowEditingIcon = false;
            grdResults.ShowRowErrors = false;
            grdResults.Size = new System.Drawing.Size(962, 316);
            grdResults.TabIndex = 2;
            grdResults.CellContentClick += grdResults_CellContentClick;
            grdResults.CellDoubleClick += grdResults_CellDoubleClick;
            grdResults.CellFormatting += grdResults_CellFormatting;
            grdResults.CellMouseClick += Grid_CellMouseClick;
            grdResults.CellPainting += grdResults_CellPainting;
            grdResults.ColumnWidthChanged += grdResults_ColumnWidthChanged;
            grdResults.RowPostPaint += grdResults_RowPostPaint;
            grdResults.RowPrePaint += grdResults_RowPrePaint;
            grdResults.SelectionChanged += grdResults_SelectionChanged;
            grdResults.KeyUp += grdResults_KeyUp;
            // 
            // abMultiLineColumn1
            // 
            dataGridViewCellStyle2.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            abMultiLineColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            abMultiLineColumn1.HeaderText = "Telephone";
            abMultiLineColumn1.MinimumWidth = 60;
            abMultiLineColumn1.Name = "abMultiLineColumn1";
            abMultiLineColumn1.Resizable = DataGridViewTriState.True;
            abMultiLineColumn1.Width = 120;
            // 
            // abMultiLineColumn2
            // 
            dataGridViewCellStyle3.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            abMultiLineColumn2.DefaultCellStyle = dataGridViewCellStyle3;
            abMultiLineColumn2.HeaderText = "Email";
            abMultiLineColumn2.MinimumWidth = 60;
            abMultiLineColumn2.Name = "abMultiLineColumn2";
            abMultiLineColumn2.Resizable = DataGridViewTriState.True;
            abMultiLineColumn2.Width = 120;
            // 
            // abMultiLineColumn3
            // 
            abMultiLineColumn3.HeaderText = "Town";
            abMultiLineColumn3.Name = "abMultiLineColumn3";
            abMultiLineColumn3.Resizable = DataGridViewTriState.True;
            abMultiLineColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            abMultiLineColumn3.Width = 120;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.HeaderText = "Town";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.Visible = false;
            dataGridViewTextBoxColumn1.Width = 120;
            // 
            // colAB1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle4.NullValue = resources.GetObject("dataGridViewCellStyle2.NullValue");
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            colAB1.DefaultCellStyle = dataGridViewCellStyle4;
            colAB1.HeaderText = "";
            colAB1.Name = "colAB1";
            colAB1.Resizable = DataGridViewTriState.False;
            colAB1.Width = 50;
            // 
            // colAB2
            // 
            colAB2.HeaderText = "";
            colAB2.Name = "colAB2";
            colAB2.Visible = false;
            colAB2.Width = 20;
            // 
            // colAB3
            // 
            colAB3.ActiveLinkColor = Color.Black;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            colAB3.DefaultCellStyle = dataGridViewCellStyle5;
            colAB3.HeaderText = "Name";
            colAB3.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            colAB3.LinkColor = Color.Black;
            colAB3.MinimumWidth = 100;
            colAB3.Name = "colAB3";
            colAB3.ReadOnly = true;
            colAB3.Resizable = DataGridViewTriState.True;
            colAB3.VisitedLinkColor = Color.Black;
            colAB3.Width = 200;
            // 
            // colAB4
            // 
            dataGridViewCellStyle6.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.True;
            colAB4.DefaultCellStyle = dataGridViewCellStyle6;
            colAB4.HeaderText = "Telephone";
            colAB4.MinimumWidth = 60;
            colAB4.Name = "colAB4";
            colAB4.Resizable = DataGridViewTriState.True;
            colAB4.Width = 150;
            // 
            // colAB5
            // 
            dataGridViewCellStyle7.Font = new Font("Segoe UI", 11.25f, FontStyle.Regular, GraphicsUnit.Point, Conversions.ToByte(0));
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            colAB5.DefaultCellStyle = dataGridViewCellStyle7;
            colAB5.HeaderText = "Email";
            colAB5.MinimumWidth = 60;
            colAB5.Name = "colAB5";
            colAB5.Resizable = DataGridViewTriState.True;
            colAB5.Width = 120;
            // 
            // colAB6
            // 
            colAB6.HeaderText = "Town";
            colAB6.Name = "colAB6";
            colAB6.Resizable = DataGridViewTriState.True;
            colAB6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            colAB6.Width = 150;
            // 
            // Column1
            // 
            Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            Column1.HeaderText = "Notes";
            Column1.Name = "Column1";
            // 
            // colSelected
            // 
            colSelected.HeaderText = "Selected";
            colSelected.Name = "colSelected";
            colSelected.Visible = false;
            // 
            // BlankSpace
            // 
            BlankSpace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            BlankSpace.HeaderText = "";
            BlankSpace.Name = "BlankSpace";
            BlankSpace.ReadOnly = true;
            BlankSpace.Visible = false;
            // 
            // Contacts3
            // 
            AllowDrop = true;
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(DialDevice1);
            Controls.Add(grdResults);
            Controls.Add(Toolbar);
            Controls.Add(Navigation);
            Controls.Add(toolStrip1);
            Font = new Font("Segoe UI", 9f);
            Name = "Contacts3";
            Size = new System.Drawing.Size(962, 316);
            Load += Contacts3_Load;
            Navigation.ResumeLayout(false);
            Navigation.PerformLayout();
            mnuContext.ResumeLayout(false);
            Toolbar.ResumeLayout(false);
            Toolbar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdResults).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
