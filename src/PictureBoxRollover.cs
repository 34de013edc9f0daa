using System;
using System.Drawing;
using System.Windows.Forms;

namespace UCClientUI
{
	public class PictureBoxRollover : PictureBox
	{	
		private Image normalImage;		
		
		[System.ComponentModel.Category("Properties")]
		[System.ComponentModel.Description("Rollover Image")]
		private Image _RolloverImage;
		
		private System.ComponentModel.IContainer components = null;

		public PictureBoxRollover()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// turn on double buffering
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// WS_EX_COMPOSITED makes Windows paint the control and its children off-screen
				// first, which cuts flicker when the image swaps.
				cp.ExStyle |= 0x02000000;    // Turn on WS_EX_COMPOSITED
				return cp;
			}
		}

		protected override void OnMouseEnter(EventArgs e)
		{ 
			// The image shown before hover is saved here so OnMouseLeave can put it back; the
			// Image setter also keeps this in step.
			normalImage = this.Image; 
			base.Image = _RolloverImage;
			base.OnMouseEnter (e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			base.Image = normalImage;
			base.OnMouseLeave (e);
		}
		public Image RolloverImage
		{
			get { return _RolloverImage;}
			set 
			{ 
				_RolloverImage = value;
				// If the pointer is already over the control when the rollover image is assigned,
				// it is shown at once instead of waiting for the next mouse enter. A control not yet
				// created can't be under the pointer; PointToClient would create its window, which
				// Mono leaves in its hidden holding window when the parent's window comes later.
				if (this.IsHandleCreated && this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition)))
				{
					base.Image = _RolloverImage;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Hides the base property so that assigning an image also records it as the image to
		/// restore on mouse leave.
		/// </summary>
		public new Image Image
		{
			get { return base.Image;}
			set
			{
				base.Image = value;
				normalImage = base.Image;
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
