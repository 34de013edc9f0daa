/*
 * Draws a header row for a DataGridView group, with the group name and a clickable arrow that
 * expands or collapses the rows below it. The owner sets UCGridRef and then RowIndex, and the
 * RowIndex setter picks the background and layout from the grid's Name. The arrow handlers read
 * the row's Tag as a dbPacket and flip its "Open" field between "Y" and "N". They keep the grid
 * cell image and the picture box image in step, then pass the rows after the header to
 * UCClientUi.GridRowsOpenClose. Most errors go to Common.DealError instead of being thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UCClientUI.Properties;
using UCClient;


namespace UCClientUI
{
	public class GroupUserControlEdit : System.Windows.Forms.UserControl
	{
		
		#region Vars
		
		/// <summary>
		/// Host grid, which must be set before RowIndex because that setter reads the grid's Name;
		/// while it is null the arrow handlers do nothing.
		/// </summary>
		public DataGridView UCGridRef;

		/// <summary>
		/// Holds the top and bottom border lines drawn in the constructor; BackgroundGradient shows
		/// it except in the recent-calls and search-results grids.
		/// </summary>
		private Bitmap backgroundImage;
		/// <summary>
		/// Row of this header in UCGridRef; that row's Tag carries the dbPacket with the "Open"
		/// flag.
		/// </summary>
		private int _RowIndex;
        /// <summary>
        /// Pixel offset used for the arrow when inset in search results and for the label
        /// otherwise.
        /// </summary>
        private const int C_TRAYMENU_INSERT = 10;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblGroupName;
        private System.Windows.Forms.PictureBox pictureBoxGroupArrow;
		#endregion

		#region Props

        /// <summary>
        /// Creates and disposes a throwaway instance just to read its designer height (39), so each
        /// read runs the whole constructor, including the bitmap drawing.
        /// </summary>
        static public int ControlHeight
        {
            get
            {
                int retVal = 0;
                using (GroupUserControlEdit ghdr = new GroupUserControlEdit())
                {
                    retVal = ghdr.Height;
                }

                return retVal;
            }
        }

		public string GroupName
		{
			set{ this.lblGroupName.Text = value; }
		}

        /// <summary>
        /// Returns false while UCGridRef is null.
        /// </summary>
        private bool InTrayMenuSearchResults
        {
            get
            {
                if (this.UCGridRef != null)
                {
                    return this.UCGridRef.Name == "grdSearchResults";
                }

                return false;
            }
        }

        /// <summary>
        /// The index is stored first, then the background and layout are applied. For example, in
        /// grdSearchResults the background is cleared, the arrow sits at 10 and the label at 20; in
        /// any other grid the arrow sits at 0 and the label at 10.
        /// </summary>
        public int RowIndex
		{
            set
            {
                this._RowIndex = value;
                this.BackgroundGradient();
                if (this.InTrayMenuSearchResults)
                {
                    this.InsetControls();
                }
                else
                {
                    this.ResetControls();
                }
            }
		}

        private void InsetControls()
        {
            this.pictureBoxGroupArrow.Left = C_TRAYMENU_INSERT;
            this.lblGroupName.Left = 20;
        }

        private void ResetControls()
        {
            this.pictureBoxGroupArrow.Left = 0;
            this.lblGroupName.Left = C_TRAYMENU_INSERT;
        }

		public Image GroupArrowImage
		{
			set{ this.pictureBoxGroupArrow.Image = value; }
		}

        /// <summary>
        /// Column that holds the arrow image: 3 when the grid's parent is a PresenceList3,
        /// otherwise 0; it needs UCGridRef and its Parent to be non-null.
        /// </summary>
        private int ArrowCellIndex
        {
            get
            {
                if (this.UCGridRef.Parent.GetType() == typeof(UCClientUI.PresenceList3))
                {
                    return 3;
                }
                else
                {
                    return 0;
                }
            }
        }

		#endregion

		#region UI events

		/// <summary>
		/// A left click with "Y" sets "N" and shows the closed highlighted image, and "N" does the
		/// reverse; any other value returns without touching the rows. Highlighted images are used
		/// because the pointer is still over the arrow.
		/// </summary>
		private void pictureBoxGroupArrow_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
                DataGridViewRow row;
                UCClient.dbPacket dbData = null;
                bool isOpen = false;

				if(this.UCGridRef != null)
				{
                    row = UCGridRef.Rows[this._RowIndex];
					dbData = (dbPacket)row.Tag;
					if (dbData == null) return;
					
					if(e.Button == System.Windows.Forms.MouseButtons.Left)
					{
						if(dbData.get_Value("Open",null).ToString() == "Y")
						{
							// The picture box reads its image back from the cell so both always
							// show the same bitmap.
							this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeClosedHi;
							this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;

                            dbData.set_Value("Open", null, "N");
							isOpen = false;
						}
						else if(dbData.get_Value("Open", null).ToString() == "N")
						{
							this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeOpenHi;
							this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;
                            
                            dbData.set_Value("Open", null, "Y");
							isOpen = true;
						}
						else { return; }

                        // Starts one row below the header so the header itself stays visible;
                        // isOpen tells the helper whether to show or hide those rows.
                        UCClientUi.GridRowsOpenClose(this.UCGridRef, this._RowIndex + 1, isOpen);
					}
				}
			}
			catch(Exception ex)
			{
                Common.DealError(ex.Message + "  @  GroupUserControlEdit.pictureBoxGroupArrow_MouseClick");
			}
		}

		/// <summary>
		/// Shows the highlighted image for the current state without changing the state; an unknown
		/// state leaves both images as they are.
		/// </summary>
		private void pictureBoxGroupArrow_MouseEnter(object sender, System.EventArgs e)
		{
			try
			{
                if (this.UCGridRef != null)
                {
                    UCClient.dbPacket packet = (UCClient.dbPacket)UCGridRef.Rows[this._RowIndex].Tag;
                    if (packet == null) return;

                    if (packet.get_Value("Open", null).ToString() == "Y")
                    {
                        this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeOpenHi;
                        this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;
                    }
                    else if (packet.get_Value("Open", null).ToString() == "N")
                    {
                        this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeClosedHi;
                        this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;
                    }
                }
            }
			catch(Exception ex)
			{
                Common.DealError(ex.Message + "  @  GroupUserControlEdit.pictureBoxGroupArrow_MouseEnter");
			}
		}

		/// <summary>
		/// Restores the plain images once the pointer leaves the arrow.
		/// </summary>
		private void pictureBoxGroupArrow_MouseLeave(object sender, System.EventArgs e)
		{
			try
			{
				if(this.UCGridRef != null)
				{
					UCClient.dbPacket packet;
					// The row lookup and cast sit in their own try so that a failure returns
					// silently instead of reaching DealError.
					try
					{
						packet = (UCClient.dbPacket)UCGridRef.Rows[this._RowIndex].Tag;
						if (packet == null) return;
					}
					catch
					{
						return;
					}
					
					if(packet.get_Value("Open",null).ToString() == "Y")
					{
						this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeOpen;
						this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;
					}
					else if(packet.get_Value("Open", null).ToString() == "N")
					{
						this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value = Properties.Resources.TreeClosed;
						this.pictureBoxGroupArrow.Image = (Image)this.UCGridRef.Rows[this._RowIndex].Cells[this.ArrowCellIndex].Value;
					}
				}
			}
			catch(Exception ex)
			{
                Common.DealError(ex.Message + "  @  GroupUserControlEdit.pictureBoxGroupArrow_MouseLeave");
			}
		}
        
        /// <summary>
        /// With no grid yet, or any grid other than these two, the bordered bitmap is used. When
        /// the constructor calls this, backgroundImage is not built yet, so null is assigned; the
        /// RowIndex setter applies the real bitmap later.
        /// </summary>
        private void BackgroundGradient()
        {
            //no backcolor for dud headers
            bool backgroundOn = true;

            if (this.UCGridRef != null)
            {
                if (this.UCGridRef.Name == "grdRecentCalls" || this.UCGridRef.Name == "grdSearchResults")
                {
                    backgroundOn = false;

                    this.BackgroundImage = null;
                }
            }
            if(backgroundOn)
            {
                this.BackgroundImage = this.backgroundImage;
            }
            
        }

		/// <summary>
		/// Fills only the clip rectangle with a horizontal gradient from light blue to white.
		/// </summary>
		private void panelGradient_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			try
			{
				System.Drawing.Brush myBrush;
				myBrush = new System.Drawing.Drawing2D.LinearGradientBrush(e.ClipRectangle,Color.LightBlue,Color.White,System.Drawing.Drawing2D.LinearGradientMode.Horizontal);
				e.Graphics.FillRectangle(myBrush,e.ClipRectangle);
			}
			catch(Exception ex)
			{
                Common.DealError(ex.Message + "  @  GroupUserControlEdit.panelGradient_Paint");
			}
		}

		#endregion

		#region Constructor / Destructor

		public GroupUserControlEdit()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Style settings replace the designer's font so every group header looks the same.
			this.lblGroupName.Font = StyleProvider.GroupFont;
			this.lblGroupName.ForeColor = StyleProvider.GroupColor;
			
			this.BackgroundGradient();
			using (Graphics cg = this.CreateGraphics())
			{
				// The bitmap matches the client area set by the designer (376 by 39) and is made
				// compatible with the control's graphics.
				this.backgroundImage = new Bitmap(this.ClientSize.Width,this.ClientRectangle.Height,cg);
			}
			using (Graphics g = System.Drawing.Graphics.FromImage(this.backgroundImage))
			using (Pen bottomPen = new Pen(StyleProvider.GroupRowBottomBorderColor,1.0f))
			using (Pen topPen = new Pen(StyleProvider.RowTopBorderColor,1.0f))
			{
				// The bottom line is drawn at Height - 1 (y = 38 for 39 pixels) so it falls inside
				// the bitmap; the top line at y = 0 uses a different border color.
				Point p = new Point(0,this.ClientRectangle.Height - 1);
				
				g.DrawLine(bottomPen,p,new Point(this.ClientRectangle.Width,this.ClientRectangle.Height - 1));
				p.Y = 0;
				g.DrawLine(topPen,p,new Point(this.ClientRectangle.Width,0));
			}
      			// Stretch lets the two-line bitmap follow later width changes without being
      			// redrawn.
      			this.BackgroundImageLayout =  ImageLayout.Stretch ;

		}

		#endregion

		#region UC designer code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit dispose, not during finalization.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblGroupName = new System.Windows.Forms.Label();
            this.pictureBoxGroupArrow = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGroupArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblGroupName
            // 
            this.lblGroupName.AutoSize = true;
            this.lblGroupName.Font = new System.Drawing.Font("Segoe UI Semibold", 10F);
            this.lblGroupName.Location = new System.Drawing.Point(10, 13);
            this.lblGroupName.Name = "lblGroupName";
            this.lblGroupName.Size = new System.Drawing.Size(47, 19);
            this.lblGroupName.TabIndex = 2;
            this.lblGroupName.Text = "";
            // 
            // pictureBoxGroupArrow
            // 
            this.pictureBoxGroupArrow.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGroupArrow.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxGroupArrow.Location = new System.Drawing.Point(0, 18);
            this.pictureBoxGroupArrow.Name = "pictureBoxGroupArrow";
            this.pictureBoxGroupArrow.Size = new System.Drawing.Size(12, 19);
            this.pictureBoxGroupArrow.TabIndex = 8;
            this.pictureBoxGroupArrow.TabStop = false;
            this.pictureBoxGroupArrow.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxGroupArrow_MouseClick);
            this.pictureBoxGroupArrow.MouseEnter += new System.EventHandler(this.pictureBoxGroupArrow_MouseEnter);
            this.pictureBoxGroupArrow.MouseLeave += new System.EventHandler(this.pictureBoxGroupArrow_MouseLeave);
            // 
            // GroupUserControlEdit
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxGroupArrow);
            this.Controls.Add(this.lblGroupName);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "GroupUserControlEdit";
            this.Size = new System.Drawing.Size(376, 39);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGroupArrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		#endregion

	}
}
