using Microsoft.VisualBasic.CompilerServices;

namespace UCClientUI
{
    [DesignerGenerated]
    public partial class ConfigurationList : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.ToolStrip tsTools;
        internal System.Windows.Forms.ToolStripButton tsAdd;
        internal System.Windows.Forms.ToolStripButton tsEdit;
        internal System.Windows.Forms.ToolStripButton tsDuplicate;
        internal System.Windows.Forms.ToolStripButton tsRemove;
        internal System.Windows.Forms.ToolStripButton tsPrint;
        internal System.Windows.Forms.ToolStripDropDownButton tsTasks;
        internal System.Windows.Forms.ToolStripMenuItem tsTask1;
        internal System.Windows.Forms.ToolStripMenuItem tsTask2;
        internal System.Windows.Forms.ToolStripMenuItem tsTask3;
        internal System.Windows.Forms.ToolStripMenuItem tsTask4;
        internal System.Windows.Forms.ToolStripLabel tsLabel;
        internal System.Windows.Forms.ToolStripTextBox tsSearch;
        internal System.Windows.Forms.ToolStripButton tsCustom1;
        internal System.Windows.Forms.ToolStripButton tsCustom2;
        internal System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn5;
        internal System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn7;
        internal System.Windows.Forms.DataGridViewTextBoxColumn DataGridViewTextBoxColumn8;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column21;
        internal System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        internal System.Windows.Forms.DataGridView Grid;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colId;
        internal System.Windows.Forms.DataGridViewImageColumn colIcon;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colShortName;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colName;
        internal System.Windows.Forms.DataGridViewTextBoxColumn colState;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationList));
            var withEventsField_Grid = new System.Windows.Forms.DataGridView();
            withEventsField_Grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(Grid_CellEndEdit);
            withEventsField_Grid.SelectionChanged += new System.EventHandler(Grid_SelectionChanged);
            withEventsField_Grid.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(Grid_CellContentClick);
            System.Windows.Forms.DataGridViewCellStyle DataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tsTools = new System.Windows.Forms.ToolStrip();
            this.tsAdd = new System.Windows.Forms.ToolStripButton();
            this.tsEdit = new System.Windows.Forms.ToolStripButton();
            this.tsDuplicate = new System.Windows.Forms.ToolStripButton();
            this.tsRemove = new System.Windows.Forms.ToolStripButton();
            this.tsPrint = new System.Windows.Forms.ToolStripButton();
            this.tsCustom1 = new System.Windows.Forms.ToolStripButton();
            this.tsCustom2 = new System.Windows.Forms.ToolStripButton();
            this.tsTasks = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsTask1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTask2 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTask3 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTask4 = new System.Windows.Forms.ToolStripMenuItem();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.tsSearch = new System.Windows.Forms.ToolStripTextBox();
            this.DataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column21 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Grid = withEventsField_Grid;
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colShortName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsTools.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            //
            //tsTools
            //
            this.tsTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsAdd,
				this.tsEdit,
				this.tsDuplicate,
				this.tsRemove,
				this.tsPrint,
				this.tsCustom1,
				this.tsCustom2,
				this.tsTasks,
				this.tsLabel,
				this.tsSearch
			});
            this.tsTools.Location = new System.Drawing.Point(0, 0);
            this.tsTools.Name = "tsTools";
            this.tsTools.Size = new System.Drawing.Size(681, 25);
            this.tsTools.TabIndex = 17;
            //
            //tsAdd
            //
            this.tsAdd.Image = (System.Drawing.Image)Properties.Resources.Configuration_Add;
            this.tsAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAdd.Name = "tsAdd";
            this.tsAdd.Size = new System.Drawing.Size(49, 22);
            this.tsAdd.Text = "&Add";
            //
            //tsEdit
            //
            this.tsEdit.Image = (System.Drawing.Image)Properties.Resources.Edit16;
            this.tsEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEdit.Name = "tsEdit";
            this.tsEdit.Size = new System.Drawing.Size(47, 22);
            this.tsEdit.Text = "&Edit";
            //
            //tsDuplicate
            //
            this.tsDuplicate.Image = (System.Drawing.Image)Properties.Resources.Duplicate16;
            this.tsDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsDuplicate.Name = "tsDuplicate";
            this.tsDuplicate.Size = new System.Drawing.Size(77, 22);
            this.tsDuplicate.Text = "&Duplicate";
            //
            //tsRemove
            //
            this.tsRemove.Image = (System.Drawing.Image)Properties.Resources.Configuration_Remove;
            this.tsRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRemove.Name = "tsRemove";
            this.tsRemove.Size = new System.Drawing.Size(70, 22);
            this.tsRemove.Text = "&Remove";
            //
            //tsPrint
            //
            this.tsPrint.Image = (System.Drawing.Image)Properties.Resources.Print16;
            this.tsPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsPrint.Name = "tsPrint";
            this.tsPrint.Size = new System.Drawing.Size(52, 22);
            this.tsPrint.Text = "&Print";
            //
            //tsCustom1
            //
            this.tsCustom1.Image = (System.Drawing.Image)Properties.Resources.Blank1;
            this.tsCustom1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCustom1.Name = "tsCustom1";
            this.tsCustom1.Size = new System.Drawing.Size(23, 22);
            //
            //tsCustom2
            //
            this.tsCustom2.Image = (System.Drawing.Image)Properties.Resources.Blank1;
            this.tsCustom2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsCustom2.Name = "tsCustom2";
            this.tsCustom2.Size = new System.Drawing.Size(23, 22);
            //
            //tsTasks
            //
            this.tsTasks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsTasks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.tsTask1,
				this.tsTask2,
				this.tsTask3,
				this.tsTask4
			});
            this.tsTasks.Image = (System.Drawing.Image)resources.GetObject("tsTasks.Image");
            this.tsTasks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsTasks.Name = "tsTasks";
            this.tsTasks.Size = new System.Drawing.Size(49, 22);
            this.tsTasks.Text = "&Tasks";
            //
            //tsTask1
            //
            this.tsTask1.Name = "tsTask1";
            this.tsTask1.Size = new System.Drawing.Size(112, 22);
            this.tsTask1.Text = "{Task1}";
            //
            //tsTask2
            //
            this.tsTask2.Name = "tsTask2";
            this.tsTask2.Size = new System.Drawing.Size(112, 22);
            this.tsTask2.Text = "{Task2}";
            //
            //tsTask3
            //
            this.tsTask3.Name = "tsTask3";
            this.tsTask3.Size = new System.Drawing.Size(112, 22);
            this.tsTask3.Text = "{Task3}";
            //
            //tsTask4
            //
            this.tsTask4.Name = "tsTask4";
            this.tsTask4.Size = new System.Drawing.Size(112, 22);
            this.tsTask4.Text = "{Task4}";
            //
            //tsLabel
            //
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new System.Drawing.Size(45, 22);
            this.tsLabel.Text = "Searc&h:";
            //
            //tsSearch
            //
            this.tsSearch.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic);
            this.tsSearch.ForeColor = System.Drawing.Color.LightGray;
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(150, 25);
            this.tsSearch.Text = "(Enter search text)";
            //
            //DataGridViewTextBoxColumn5
            //
            this.DataGridViewTextBoxColumn5.DataPropertyName = "Id";
            this.DataGridViewTextBoxColumn5.HeaderText = "Id";
            this.DataGridViewTextBoxColumn5.Name = "DataGridViewTextBoxColumn5";
            this.DataGridViewTextBoxColumn5.ReadOnly = true;
            this.DataGridViewTextBoxColumn5.Visible = false;
            //
            //DataGridViewTextBoxColumn7
            //
            this.DataGridViewTextBoxColumn7.DataPropertyName = "ShortName";
            this.DataGridViewTextBoxColumn7.HeaderText = "Number";
            this.DataGridViewTextBoxColumn7.Name = "DataGridViewTextBoxColumn7";
            //
            //DataGridViewTextBoxColumn8
            //
            this.DataGridViewTextBoxColumn8.DataPropertyName = "Name";
            this.DataGridViewTextBoxColumn8.HeaderText = "Name";
            this.DataGridViewTextBoxColumn8.Name = "DataGridViewTextBoxColumn8";
            this.DataGridViewTextBoxColumn8.Width = 160;
            //
            //Column21
            //
            this.Column21.DataPropertyName = "Department";
            this.Column21.HeaderText = "Department";
            this.Column21.Name = "Column21";
            this.Column21.Width = 120;
            //
            //Column6
            //
            this.Column6.DataPropertyName = "State";
            this.Column6.HeaderText = "State";
            this.Column6.Name = "Column6";
            this.Column6.Width = 80;
            //
            //Grid
            //
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToOrderColumns = true;
            this.Grid.AllowUserToResizeRows = false;
            DataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(Conversions.ToInteger(Conversions.ToByte(242)), Conversions.ToInteger(Conversions.ToByte(250)), Conversions.ToInteger(Conversions.ToByte(255)));
            DataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            this.Grid.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
            this.Grid.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.Grid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.Grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Grid.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.Grid.ColumnHeadersHeight = 25;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.Grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.colId,
				this.colIcon,
				this.colShortName,
				this.colName,
				this.colState
			});
            this.Grid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.Grid.Location = new System.Drawing.Point(-1, 29);
            this.Grid.Name = "Grid";
            this.Grid.RowHeadersWidth = 15;
            this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.Grid.Size = new System.Drawing.Size(684, 202);
            this.Grid.TabIndex = 101;
            //
            //colId
            //
            this.colId.DataPropertyName = "Id";
            this.colId.HeaderText = "Id";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            this.colId.Visible = false;
            //
            //colIcon
            //
            this.colIcon.DataPropertyName = "Icon";
            this.colIcon.HeaderText = "";
            this.colIcon.Name = "colIcon";
            this.colIcon.Width = 20;
            //
            //colShortName
            //
            this.colShortName.DataPropertyName = "ShortName";
            this.colShortName.HeaderText = "Number";
            this.colShortName.Name = "colShortName";
            this.colShortName.Width = 75;
            //
            //colName
            //
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Name";
            this.colName.Name = "colName";
            //
            //colState
            //
            this.colState.DataPropertyName = "State";
            this.colState.HeaderText = "State";
            this.colState.Name = "colState";
            this.colState.Width = 80;
            //
            //ConfigurationList
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tsTools);
            this.Controls.Add(this.Grid);
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "ConfigurationList";
            this.Size = new System.Drawing.Size(681, 230);
            this.tsTools.ResumeLayout(false);
            this.tsTools.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
