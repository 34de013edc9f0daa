using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using UCClient;

namespace UCClientUI
{
	internal partial class frmSelectEntity
	{
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
            DataGridViewCellStyle DataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectEntity));
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.tsSearch = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // OK
            // 
            this.OK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.OK.Location = new System.Drawing.Point(330, 268);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(101, 29);
            this.OK.TabIndex = 1;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            // 
            // Cancel
            // 
            this.Cancel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.Cancel.DialogResult = ((DialogResult)(System.Windows.Forms.DialogResult.Cancel));
            this.Cancel.Location = new System.Drawing.Point(439, 268);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(101, 29);
            this.Cancel.TabIndex = 2;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToOrderColumns = true;
            this.Grid.AllowUserToResizeRows = false;
            DataGridViewCellStyle1.BackColor = Color.FromArgb(Common.ConvertToInt32(Convert.ToByte(242)), Common.ConvertToInt32(Convert.ToByte(250)), Common.ConvertToInt32(Convert.ToByte(255)));
            this.Grid.AlternatingRowsDefaultCellStyle = DataGridViewCellStyle1;
            this.Grid.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.Grid.BackgroundColor = SystemColors.Window;
            this.Grid.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Grid.CellBorderStyle = ((DataGridViewCellBorderStyle)(DataGridViewCellBorderStyle.None));
            this.Grid.ColumnHeadersBorderStyle = ((DataGridViewHeaderBorderStyle)(DataGridViewHeaderBorderStyle.None));
            this.Grid.ColumnHeadersHeight = 25;
            this.Grid.ColumnHeadersHeightSizeMode = ((DataGridViewColumnHeadersHeightSizeMode)(DataGridViewColumnHeadersHeightSizeMode.DisableResizing));
            this.Grid.EditMode = ((DataGridViewEditMode)(System.Windows.Forms.DataGridViewEditMode.EditProgrammatically));
            this.Grid.Location = new System.Drawing.Point(14, 43);
            this.Grid.MultiSelect = false;
            this.Grid.Name = "Grid";
            this.Grid.ReadOnly = true;
            this.Grid.RowHeadersVisible = false;
            this.Grid.RowHeadersWidthSizeMode = ((DataGridViewRowHeadersWidthSizeMode)(DataGridViewRowHeadersWidthSizeMode.DisableResizing));
            this.Grid.RowTemplate.ReadOnly = true;
            this.Grid.RowTemplate.Resizable = DataGridViewTriState.False;
            this.Grid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.Grid.SelectionMode = ((DataGridViewSelectionMode)(DataGridViewSelectionMode.FullRowSelect));
            this.Grid.ShowCellErrors = false;
            this.Grid.ShowEditingIcon = false;
            this.Grid.ShowRowErrors = false;
            this.Grid.Size = new System.Drawing.Size(526, 210);
            this.Grid.TabIndex = 0;
            // 
            // tsSearch
            // 
            this.tsSearch.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tsSearch.Font = new Font("Segoe UI", 9.0f, FontStyle.Italic, GraphicsUnit.Point, Convert.ToByte(0));
            this.tsSearch.ForeColor = Color.LightGray;
            this.tsSearch.Location = new System.Drawing.Point(14, 13);
            this.tsSearch.Name = "tsSearch";
            this.tsSearch.Size = new System.Drawing.Size(525, 23);
            this.tsSearch.TabIndex = 0;
            this.tsSearch.Text = "(Enter search text)";
            // 
            // frmSelectEntity
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7.0f, 15.0f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(554, 308);
            this.Controls.Add(this.Grid);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.tsSearch);
            this.Font = new Font("Segoe UI", 9.0f);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(464, 340);
            this.Name = "frmSelectEntity";
            this.Text = "Select entity";
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        internal Button OK;
        internal Button Cancel;
        internal DataGridView Grid;
        internal TextBox tsSearch;
    }
}
