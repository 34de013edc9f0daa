namespace UCClientUI
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    partial class frmSelectPeers3 : global::System.Windows.Forms.Form
    {
        // Wird vom Windows Form-Designer benötigt.
        private global::System.ComponentModel.IContainer components;

        // Hinweis: Die folgende Prozedur ist für den Windows Form-Designer erforderlich.
        // Das Bearbeiten mit dem Windows Form-Designer ist möglich.
        // Das Bearbeiten mit dem Code-Editor ist nicht möglich.
        [global::System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            components = new global::System.ComponentModel.Container();
            var resources = new global::System.ComponentModel.ComponentResourceManager(typeof(frmSelectPeers3));
            Panel1 = new global::System.Windows.Forms.Panel();
            Label4 = new global::System.Windows.Forms.Label();
            cmbType = new global::System.Windows.Forms.ComboBox();
            Label3 = new global::System.Windows.Forms.Label();
            txtName = new global::System.Windows.Forms.TextBox();
            Label2 = new global::System.Windows.Forms.Label();
            Search = new global::System.Windows.Forms.Button();
            Cancel = new global::System.Windows.Forms.Button();
            btnOK = new global::System.Windows.Forms.Button();
            cMnuAddType = new global::System.Windows.Forms.ContextMenuStrip(components);
            addAsStandardUserToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            addAsAdministratorToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            pnlBorder = new global::System.Windows.Forms.Panel();
            grdPeerResults = new global::System.Windows.Forms.DataGridView();
            presenceEditColumn1 = new PresenceEditColumn();
            DataGridViewTextBoxColumn1 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn18 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn19 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn20 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn21 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colGroup = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colDepartment = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colDirection = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colAvailability = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colDndState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colForwardState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colContactState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colMessage = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            SearchTerm = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            UserState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            AvailUntil = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn17 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colEquipment = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colLocation = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn16 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn15 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn14 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colMessageState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colAgentState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colUserState = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colEmail = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colDDI = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn13 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn12 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn11 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn10 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colShortName = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            colCurrentTel = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewImageColumn2 = new global::System.Windows.Forms.DataGridViewImageColumn();
            dataGridViewImageColumn1 = new global::System.Windows.Forms.DataGridViewImageColumn();
            dataGridViewTextBoxColumn7 = new global::System.Windows.Forms.DataGridViewTextBoxColumn();
            PreColumn = new PresenceEditColumn();
            chkSelected = new global::System.Windows.Forms.DataGridViewCheckBoxColumn();
            Panel1.SuspendLayout();
            cMnuAddType.SuspendLayout();
            pnlBorder.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)grdPeerResults).BeginInit();
            SuspendLayout();
            // 
            // Panel1
            // 
            Panel1.BackColor = global::System.Drawing.Color.White;
            Panel1.Controls.Add(Label4);
            Panel1.Controls.Add(cmbType);
            Panel1.Controls.Add(Label3);
            Panel1.Controls.Add(txtName);
            Panel1.Controls.Add(Label2);
            Panel1.Controls.Add(Search);
            Panel1.Dock = global::System.Windows.Forms.DockStyle.Top;
            Panel1.Location = new global::System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new global::System.Drawing.Size(636, 81);
            Panel1.TabIndex = 11;
            // 
            // Label4
            // 
            Label4.BackColor = global::System.Drawing.Color.Gray;
            Label4.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            Label4.Location = new global::System.Drawing.Point(0, 80);
            Label4.Name = "Label4";
            Label4.Size = new global::System.Drawing.Size(636, 1);
            Label4.TabIndex = 15;
            // 
            // cmbType
            // 
            cmbType.DropDownStyle = global::System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbType.FormattingEnabled = true;
            cmbType.Location = new global::System.Drawing.Point(59, 28);
            cmbType.Name = "cmbType";
            cmbType.Size = new global::System.Drawing.Size(139, 23);
            cmbType.TabIndex = 1;
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Location = new global::System.Drawing.Point(13, 31);
            Label3.Name = "Label3";
            Label3.Size = new global::System.Drawing.Size(36, 15);
            Label3.TabIndex = 0;
            Label3.Text = "Typ&e:";
            // 
            // txtName
            // 
            txtName.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            txtName.Location = new global::System.Drawing.Point(280, 28);
            txtName.Name = "txtName";
            txtName.Size = new global::System.Drawing.Size(228, 23);
            txtName.TabIndex = 3;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new global::System.Drawing.Point(229, 31);
            Label2.Name = "Label2";
            Label2.Size = new global::System.Drawing.Size(32, 15);
            Label2.TabIndex = 2;
            Label2.Text = "&Text:";
            // 
            // Search
            // 
            Search.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Right;
            Search.Image = global::UCClientUI.Properties.Resources.Configuration_Search;
            Search.Location = new global::System.Drawing.Point(516, 24);
            Search.Name = "Search";
            Search.Size = new global::System.Drawing.Size(106, 29);
            Search.TabIndex = 4;
            Search.Text = "&Search";
            Search.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            Search.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            Cancel.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            Cancel.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            Cancel.Location = new global::System.Drawing.Point(534, 376);
            Cancel.Name = "Cancel";
            Cancel.Size = new global::System.Drawing.Size(87, 29);
            Cancel.TabIndex = 24;
            Cancel.Text = "Cancel";
            Cancel.TextImageRelation = global::System.Windows.Forms.TextImageRelation.ImageBeforeText;
            Cancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            btnOK.Anchor = global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Right;
            btnOK.ContextMenuStrip = cMnuAddType;
            btnOK.Image = global::UCClientUI.Properties.Resources.PanelOpen;
            btnOK.ImageAlign = global::System.Drawing.ContentAlignment.MiddleRight;
            btnOK.Location = new global::System.Drawing.Point(440, 376);
            btnOK.Name = "btnOK";
            btnOK.Size = new global::System.Drawing.Size(87, 29);
            btnOK.TabIndex = 23;
            btnOK.Text = "Add";
            btnOK.TextImageRelation = global::System.Windows.Forms.TextImageRelation.TextBeforeImage;
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new global::System.EventHandler(OK_Click);
            // 
            // cMnuAddType
            // 
            cMnuAddType.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] { addAsStandardUserToolStripMenuItem, addAsAdministratorToolStripMenuItem });
            cMnuAddType.Name = "cMnuAddType";
            cMnuAddType.Size = new global::System.Drawing.Size(185, 48);
            // 
            // addAsStandardUserToolStripMenuItem
            // 
            addAsStandardUserToolStripMenuItem.Name = "addAsStandardUserToolStripMenuItem";
            addAsStandardUserToolStripMenuItem.Size = new global::System.Drawing.Size(184, 22);
            addAsStandardUserToolStripMenuItem.Text = "Add as standard user";
            addAsStandardUserToolStripMenuItem.Click += new global::System.EventHandler(addAsStandardUserToolStripMenuItem_Click);
            // 
            // addAsAdministratorToolStripMenuItem
            // 
            addAsAdministratorToolStripMenuItem.Name = "addAsAdministratorToolStripMenuItem";
            addAsAdministratorToolStripMenuItem.Size = new global::System.Drawing.Size(184, 22);
            addAsAdministratorToolStripMenuItem.Text = "Add as administrator";
            addAsAdministratorToolStripMenuItem.Click += new global::System.EventHandler(addAsAdministratorToolStripMenuItem_Click);
            // 
            // pnlBorder
            // 
            pnlBorder.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            pnlBorder.BackColor = global::System.Drawing.SystemColors.Control;
            pnlBorder.Controls.Add(grdPeerResults);
            pnlBorder.Location = new global::System.Drawing.Point(16, 100);
            pnlBorder.Name = "pnlBorder";
            pnlBorder.Size = new global::System.Drawing.Size(605, 265);
            pnlBorder.TabIndex = 26;
            pnlBorder.Paint += new global::System.Windows.Forms.PaintEventHandler(pnlBorder_Paint);
            // 
            // grdPeerResults
            // 
            grdPeerResults.Anchor = global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom | global::System.Windows.Forms.AnchorStyles.Left | global::System.Windows.Forms.AnchorStyles.Right;
            grdPeerResults.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            grdPeerResults.Columns.AddRange(new global::System.Windows.Forms.DataGridViewColumn[] { chkSelected, PreColumn, dataGridViewTextBoxColumn7, dataGridViewImageColumn1, dataGridViewImageColumn2, colCurrentTel, colShortName, dataGridViewTextBoxColumn10, dataGridViewTextBoxColumn11, dataGridViewTextBoxColumn12, dataGridViewTextBoxColumn13, colDDI, colEmail, colUserState, colAgentState, colMessageState, dataGridViewTextBoxColumn14, dataGridViewTextBoxColumn15, dataGridViewTextBoxColumn16, colLocation, colEquipment, dataGridViewTextBoxColumn17, AvailUntil, UserState, SearchTerm });
            grdPeerResults.Location = new global::System.Drawing.Point(1, 1);
            grdPeerResults.Name = "grdPeerResults";
            var dataGridViewCellStyle1 = new global::System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.SelectionBackColor = global::System.Drawing.Color.White;
            dataGridViewCellStyle1.SelectionForeColor = global::System.Drawing.Color.White;
            grdPeerResults.RowsDefaultCellStyle = dataGridViewCellStyle1;
            grdPeerResults.ScrollBars = global::System.Windows.Forms.ScrollBars.None;
            grdPeerResults.Size = new global::System.Drawing.Size(603, 263);
            grdPeerResults.TabIndex = 25;
            grdPeerResults.CellPainting += new global::System.Windows.Forms.DataGridViewCellPaintingEventHandler(grdPeerResults_CellPainting);
            // 
            // presenceEditColumn1
            // 
            presenceEditColumn1.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            presenceEditColumn1.HeaderText = "";
            presenceEditColumn1.Name = "presenceEditColumn1";
            // 
            // DataGridViewTextBoxColumn1
            // 
            DataGridViewTextBoxColumn1.DataPropertyName = "Name";
            DataGridViewTextBoxColumn1.HeaderText = "Name";
            DataGridViewTextBoxColumn1.Name = "DataGridViewTextBoxColumn1";
            DataGridViewTextBoxColumn1.ReadOnly = true;
            DataGridViewTextBoxColumn1.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            DataGridViewTextBoxColumn1.Visible = false;
            DataGridViewTextBoxColumn1.Width = 110;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "CurrentTel";
            dataGridViewTextBoxColumn2.HeaderText = "Short name";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn2.Visible = false;
            dataGridViewTextBoxColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "Name";
            dataGridViewTextBoxColumn3.HeaderText = "Name";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn3.Visible = false;
            dataGridViewTextBoxColumn3.Width = 200;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "Department";
            dataGridViewTextBoxColumn4.HeaderText = "State";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn4.Visible = false;
            dataGridViewTextBoxColumn4.Width = 90;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "State";
            dataGridViewTextBoxColumn5.HeaderText = "Type";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn5.Visible = false;
            dataGridViewTextBoxColumn5.Width = 80;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "DirectionState";
            dataGridViewTextBoxColumn6.HeaderText = "Type";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn6.Visible = false;
            dataGridViewTextBoxColumn6.Width = 80;
            // 
            // dataGridViewTextBoxColumn18
            // 
            dataGridViewTextBoxColumn18.DataPropertyName = "Message";
            dataGridViewTextBoxColumn18.HeaderText = "Message";
            dataGridViewTextBoxColumn18.Name = "dataGridViewTextBoxColumn18";
            dataGridViewTextBoxColumn18.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn18.Visible = false;
            dataGridViewTextBoxColumn18.Width = 250;
            // 
            // dataGridViewTextBoxColumn19
            // 
            dataGridViewTextBoxColumn19.DataPropertyName = "AvailUntil";
            dataGridViewTextBoxColumn19.HeaderText = "AvailUntil";
            dataGridViewTextBoxColumn19.Name = "dataGridViewTextBoxColumn19";
            dataGridViewTextBoxColumn19.Visible = false;
            // 
            // dataGridViewTextBoxColumn20
            // 
            dataGridViewTextBoxColumn20.HeaderText = "UserState";
            dataGridViewTextBoxColumn20.Name = "dataGridViewTextBoxColumn20";
            dataGridViewTextBoxColumn20.Visible = false;
            // 
            // dataGridViewTextBoxColumn21
            // 
            dataGridViewTextBoxColumn21.HeaderText = "SearchTerm";
            dataGridViewTextBoxColumn21.Name = "dataGridViewTextBoxColumn21";
            dataGridViewTextBoxColumn21.Visible = false;
            // 
            // colGroup
            // 
            colGroup.HeaderText = "Group";
            colGroup.Name = "colGroup";
            colGroup.ReadOnly = true;
            colGroup.Visible = false;
            // 
            // colDepartment
            // 
            colDepartment.DataPropertyName = "Department";
            colDepartment.HeaderText = "Department";
            colDepartment.Name = "colDepartment";
            colDepartment.ReadOnly = true;
            colDepartment.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colDepartment.Width = 80;
            // 
            // colDirection
            // 
            colDirection.DataPropertyName = "DirectionState";
            colDirection.HeaderText = "Direction";
            colDirection.Name = "colDirection";
            colDirection.ReadOnly = true;
            colDirection.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colDirection.Width = 60;
            // 
            // colAvailability
            // 
            colAvailability.DataPropertyName = "Availability";
            colAvailability.HeaderText = "Availability";
            colAvailability.Name = "colAvailability";
            colAvailability.ReadOnly = true;
            colAvailability.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // colDndState
            // 
            colDndState.DataPropertyName = "DndState";
            colDndState.HeaderText = "DND";
            colDndState.Name = "colDndState";
            colDndState.ReadOnly = true;
            // 
            // colForwardState
            // 
            colForwardState.DataPropertyName = "ForwardState";
            colForwardState.HeaderText = "Forward";
            colForwardState.Name = "colForwardState";
            colForwardState.ReadOnly = true;
            // 
            // colContactState
            // 
            colContactState.DataPropertyName = "ContactState";
            colContactState.HeaderText = "Contact";
            colContactState.Name = "colContactState";
            colContactState.ReadOnly = true;
            colContactState.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colContactState.Width = 140;
            // 
            // colMessage
            // 
            colMessage.DataPropertyName = "Message";
            colMessage.HeaderText = "Message";
            colMessage.Name = "colMessage";
            colMessage.ReadOnly = true;
            colMessage.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colMessage.Width = 250;
            // 
            // SearchTerm
            // 
            SearchTerm.HeaderText = "SearchTerm";
            SearchTerm.Name = "SearchTerm";
            SearchTerm.Visible = false;
            // 
            // UserState
            // 
            UserState.HeaderText = "UserState";
            UserState.Name = "UserState";
            UserState.Visible = false;
            // 
            // AvailUntil
            // 
            AvailUntil.DataPropertyName = "AvailUntil";
            AvailUntil.HeaderText = "AvailUntil";
            AvailUntil.Name = "AvailUntil";
            AvailUntil.Visible = false;
            // 
            // dataGridViewTextBoxColumn17
            // 
            dataGridViewTextBoxColumn17.DataPropertyName = "Message";
            dataGridViewTextBoxColumn17.HeaderText = "Message";
            dataGridViewTextBoxColumn17.Name = "dataGridViewTextBoxColumn17";
            dataGridViewTextBoxColumn17.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn17.Visible = false;
            dataGridViewTextBoxColumn17.Width = 250;
            // 
            // colEquipment
            // 
            colEquipment.DataPropertyName = "Equipment\\Name";
            colEquipment.HeaderText = "Site";
            colEquipment.Name = "colEquipment";
            colEquipment.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colEquipment.Visible = false;
            // 
            // colLocation
            // 
            colLocation.DataPropertyName = "Location";
            colLocation.HeaderText = "Location";
            colLocation.Name = "colLocation";
            colLocation.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colLocation.Visible = false;
            colLocation.Width = 250;
            // 
            // dataGridViewTextBoxColumn16
            // 
            dataGridViewTextBoxColumn16.DataPropertyName = "ContactState";
            dataGridViewTextBoxColumn16.HeaderText = "Contact";
            dataGridViewTextBoxColumn16.Name = "dataGridViewTextBoxColumn16";
            dataGridViewTextBoxColumn16.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn16.Visible = false;
            dataGridViewTextBoxColumn16.Width = 140;
            // 
            // dataGridViewTextBoxColumn15
            // 
            dataGridViewTextBoxColumn15.DataPropertyName = "ForwardState";
            dataGridViewTextBoxColumn15.HeaderText = "Forward";
            dataGridViewTextBoxColumn15.Name = "dataGridViewTextBoxColumn15";
            dataGridViewTextBoxColumn15.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn15.Visible = false;
            dataGridViewTextBoxColumn15.Width = 140;
            // 
            // dataGridViewTextBoxColumn14
            // 
            dataGridViewTextBoxColumn14.DataPropertyName = "DndState";
            dataGridViewTextBoxColumn14.HeaderText = "DND";
            dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            dataGridViewTextBoxColumn14.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn14.Visible = false;
            // 
            // colMessageState
            // 
            colMessageState.DataPropertyName = "MessageState";
            colMessageState.HeaderText = "Voice mail";
            colMessageState.Name = "colMessageState";
            colMessageState.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colMessageState.Visible = false;
            // 
            // colAgentState
            // 
            colAgentState.DataPropertyName = "AgentState";
            colAgentState.HeaderText = "Agent state";
            colAgentState.Name = "colAgentState";
            colAgentState.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colAgentState.Visible = false;
            // 
            // colUserState
            // 
            colUserState.DataPropertyName = "UserState";
            colUserState.HeaderText = "User state";
            colUserState.Name = "colUserState";
            colUserState.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colUserState.Visible = false;
            // 
            // colEmail
            // 
            colEmail.DataPropertyName = "Email";
            colEmail.HeaderText = "Email";
            colEmail.Name = "colEmail";
            colEmail.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colEmail.Visible = false;
            // 
            // colDDI
            // 
            colDDI.DataPropertyName = "DDI";
            colDDI.HeaderText = "DDI";
            colDDI.Name = "colDDI";
            colDDI.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colDDI.Visible = false;
            // 
            // dataGridViewTextBoxColumn13
            // 
            dataGridViewTextBoxColumn13.DataPropertyName = "Availability";
            dataGridViewTextBoxColumn13.HeaderText = "Availability";
            dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            dataGridViewTextBoxColumn13.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn13.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            dataGridViewTextBoxColumn12.DataPropertyName = "DirectionState";
            dataGridViewTextBoxColumn12.HeaderText = "Direction";
            dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            dataGridViewTextBoxColumn12.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn12.Visible = false;
            dataGridViewTextBoxColumn12.Width = 60;
            // 
            // dataGridViewTextBoxColumn11
            // 
            dataGridViewTextBoxColumn11.DataPropertyName = "State";
            dataGridViewTextBoxColumn11.HeaderText = "State";
            dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            dataGridViewTextBoxColumn11.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn11.Visible = false;
            dataGridViewTextBoxColumn11.Width = 60;
            // 
            // dataGridViewTextBoxColumn10
            // 
            dataGridViewTextBoxColumn10.DataPropertyName = "Department";
            dataGridViewTextBoxColumn10.HeaderText = "Department";
            dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            dataGridViewTextBoxColumn10.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn10.Visible = false;
            dataGridViewTextBoxColumn10.Width = 80;
            // 
            // colShortName
            // 
            colShortName.DataPropertyName = "Name";
            colShortName.HeaderText = "Name";
            colShortName.Name = "colShortName";
            colShortName.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colShortName.Visible = false;
            colShortName.Width = 110;
            // 
            // colCurrentTel
            // 
            colCurrentTel.DataPropertyName = "CurrentTel";
            colCurrentTel.HeaderText = "Telephone";
            colCurrentTel.Name = "colCurrentTel";
            colCurrentTel.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            colCurrentTel.Visible = false;
            colCurrentTel.Width = 65;
            // 
            // dataGridViewImageColumn2
            // 
            dataGridViewImageColumn2.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewImageColumn2.DataPropertyName = "Picture";
            dataGridViewImageColumn2.HeaderText = "";
            dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            dataGridViewImageColumn2.Visible = false;
            dataGridViewImageColumn2.Width = 32;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewImageColumn1.DataPropertyName = "Photo";
            dataGridViewImageColumn1.HeaderText = "";
            dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            dataGridViewImageColumn1.Visible = false;
            dataGridViewImageColumn1.Width = 40;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.DataPropertyName = "Availability";
            dataGridViewTextBoxColumn7.HeaderText = "";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            dataGridViewTextBoxColumn7.Visible = false;
            // 
            // PreColumn
            // 
            PreColumn.AutoSizeMode = global::System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            PreColumn.HeaderText = "";
            PreColumn.Name = "PreColumn";
            // 
            // chkSelected
            // 
            chkSelected.HeaderText = "";
            chkSelected.Name = "chkSelected";
            chkSelected.Resizable = global::System.Windows.Forms.DataGridViewTriState.True;
            chkSelected.SortMode = global::System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            chkSelected.Width = 25;
            // 
            // frmSelectPeers3
            // 
            AcceptButton = Search;
            AutoScaleDimensions = new global::System.Drawing.SizeF(7f, 15f);
            AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = Cancel;
            ClientSize = new global::System.Drawing.Size(636, 418);
            Controls.Add(pnlBorder);
            Controls.Add(Panel1);
            Controls.Add(btnOK);
            Controls.Add(Cancel);
            DoubleBuffered = true;
            Font = new global::System.Drawing.Font("Segoe UI", 9f);
            Icon = (global::System.Drawing.Icon)resources.GetObject("$this.Icon");
            MinimumSize = new global::System.Drawing.Size(557, 363);
            Name = "frmSelectPeers3";
            Text = "Select Peer 3";
            Activated += new global::System.EventHandler(frmSelectPeers3_Activated);
            Leave += new global::System.EventHandler(frmSelectPeers3_Leave);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            cMnuAddType.ResumeLayout(false);
            pnlBorder.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)grdPeerResults).EndInit();
            ResumeLayout(false);
        }

        internal global::System.Windows.Forms.Button Cancel;
        internal global::System.Windows.Forms.Button btnOK;
        internal global::System.Windows.Forms.Panel Panel1;
        internal global::System.Windows.Forms.Label Label4;
        internal global::System.Windows.Forms.ComboBox cmbType;
        internal global::System.Windows.Forms.Label Label3;
        internal global::System.Windows.Forms.TextBox txtName;
        internal global::System.Windows.Forms.Label Label2;
        internal global::System.Windows.Forms.Button Search;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colGroup;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn1;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colDepartment;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colDirection;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colAvailability;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colDndState;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colForwardState;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colContactState;
        internal global::System.Windows.Forms.DataGridViewTextBoxColumn colMessage;
        private global::System.Windows.Forms.ContextMenuStrip cMnuAddType;
        private global::System.Windows.Forms.ToolStripMenuItem addAsStandardUserToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem addAsAdministratorToolStripMenuItem;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        internal global::System.Windows.Forms.DataGridView grdPeerResults;
        private global::System.Windows.Forms.Panel pnlBorder;
        private PresenceEditColumn presenceEditColumn1;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn18;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn19;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn20;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn21;
        private global::System.Windows.Forms.DataGridViewCheckBoxColumn chkSelected;
        private PresenceEditColumn PreColumn;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private global::System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private global::System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colCurrentTel;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colShortName;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colDDI;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colEmail;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colUserState;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colAgentState;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colMessageState;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colLocation;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn colEquipment;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn AvailUntil;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn UserState;
        private global::System.Windows.Forms.DataGridViewTextBoxColumn SearchTerm;
    }
}
