/*
 * Lets the user crop a square photo from an image loaded from a file, the clipboard or a webcam
 * dialog, then uploads it. The viewer panel draws the image scaled by the scrollbar percentage and
 * offset by x and y, which dragging changes, under a fixed 96-pixel selector box. Each repaint
 * rebuilds the 48, 32 and 16 pixel previews by mapping that box back onto source pixels. Save
 * renders a 96x96 crop the same way, uploads it and writes the returned filename into the user's
 * Photo field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using UCClient;

namespace UCClientUI
{
	public partial class frmPhotoSelector: BaseForm
	{
		/// <summary>
		/// Null means no image is loaded; painting, previews and save then skip the image work.
		/// </summary>
		Image OriginalImage;
		private int ScrollLevel =100 ;
		private bool	bMoving;
		int SelectorBoxSize =96;
		/// <summary>
		/// Top-left corner of the scaled image in panel coordinates.
		/// </summary>
		int x;
		int y;
		/// <summary>
		/// Updated on every mouse move, even when not dragging, so the first drag step gives a
		/// small delta instead of a jump.
		/// </summary>
		Point previousLocation;

		public frmPhotoSelector()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Use DoubleBuffering
			//
			this.DoubleBuffered = true;
			// DoubleBuffered is not public on Panel, so it is set through reflection to stop the
			// panel flickering while it is dragged and repainted.
			typeof(Panel).InvokeMember("DoubleBuffered", System.Reflection.BindingFlags.SetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic , null, panelPhotoViewer, new object[] { true });
		}

		#region Private methods

		/// <summary>
		/// Picks a zoom percentage that fits the longer side into the panel less a 20 pixel border,
		/// capped at the scrollbar maximum. Example: a 1000x500 image in the 256-wide panel gives
		/// 236/1000*100 = 23.6; a 50x50 image gives 472, so the value becomes 200.
		/// </summary>
		private void SetZoomLevel()
		{

			if(OriginalImage!=null)
			{
				double lzScale = 50.0;
				int Border = 20;
				if(OriginalImage.Width>OriginalImage.Height)
				{
					lzScale = ((double) (panelPhotoViewer.Width - Border) / (double) OriginalImage.Width)*100;
				}
				else
				{
					lzScale = ((double) (panelPhotoViewer.Height - Border) / (double) OriginalImage.Height)*100;
				}
				if(lzScale<=sbScale.Maximum)
				{
					sbScale.Value=Common.ConvertToInt32(lzScale);
				}
				else
				{
					sbScale.Value=sbScale.Maximum;
				}
			}

		}		

		private void panelPhotoViewer_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

			if(OriginalImage!=null)
			{
				ScrollLevel=sbScale.Value;
				// A zero scale would draw nothing and would make CreateThumb divide by zero, so it
				// is raised to 1.
				if(ScrollLevel==0)
				{
					ScrollLevel=1;
				}
				int newHeight= OriginalImage.Height * ScrollLevel / 100;
				int newWidth= OriginalImage.Width  * ScrollLevel / 100;

				e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
				e.Graphics.DrawImage(OriginalImage,x,y,newWidth,newHeight );
				// Runs on every repaint, so the previews follow each zoom and drag.
				DisplayPreviews();
			}
			// Computed from the width only and used for both axes; a 256-wide panel puts the box
			// at (80, 80).
			int bPos = (panelPhotoViewer.Width-SelectorBoxSize) / 2;
			
			Rectangle r1 = new Rectangle(bPos - 1, bPos - 1, SelectorBoxSize + 1, SelectorBoxSize + 1);
			Rectangle r2 = new Rectangle(bPos - 2, bPos - 2, SelectorBoxSize + 3, SelectorBoxSize + 3);
			
			e.Graphics.DrawRectangle(new Pen(Brushes.Black, 1), r1);
			e.Graphics.DrawRectangle(new Pen(Color.FromArgb(191, Color.White), 1), r2);
		}

		private void DisplayPreviews()
		{
			if(OriginalImage!=null)
			{
				Graphics grfx = this.CreateGraphics();
			
				//Create a thumbnail of the image
				Bitmap bmpImg=new Bitmap(48,48);
				Bitmap bmpImg2=new Bitmap(32,32);
				Bitmap bmpImg3=new Bitmap(16,16);
			
				CreateThumb(bmpImg,48);
				CreateThumb(bmpImg2,32);
				CreateThumb(bmpImg3,16);
				pbPreview48.Image=bmpImg;
				pbPreview32.Image=bmpImg2;
				pbPreview16.Image=bmpImg3;
				grfx.Dispose();
			}
		}

		/// <summary>
		/// Inverts the viewer transform to find the source pixels under the box. Example: x = y =
		/// 0, scale 50 and box at 80 give source rectangle (160, 160, 192, 192), squeezed into Size
		/// by Size. The white fill keeps any part of the box outside the image white.
		/// </summary>
		private void CreateThumb(Bitmap thumbImg,int Size)
		{
			using (Graphics objgraphics = Graphics.FromImage(thumbImg))
			{
				objgraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
				objgraphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
				objgraphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                Rectangle rectDestination = new Rectangle(0, 0, Size, Size);
				if(ScrollLevel==0)
				{
					ScrollLevel=1;
				}
				int bPos = (panelPhotoViewer.Width-SelectorBoxSize) / 2;
				int srcX=(bPos-x) * 100 / ScrollLevel;
				int srcY=(bPos-y) * 100 / ScrollLevel;
				int newWidth=SelectorBoxSize * 100 / ScrollLevel;
				int newHeight=SelectorBoxSize * 100 / ScrollLevel;
				Rectangle rectSource = new Rectangle(srcX,srcY,newWidth,newHeight);

				objgraphics.FillRectangle(Brushes.White, rectDestination);
				objgraphics.DrawImage(OriginalImage, rectDestination, rectSource, GraphicsUnit.Pixel);
			}
		}

		#endregion

		#region Event handling

		private void btnLoadFromFile_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog()==DialogResult.OK)
			{
				try
				{
					// If loading throws, OriginalImage is not assigned and the previous image and
					// offsets stay.
					OriginalImage=Image.FromFile(openFileDialog1.FileName);
					ChangeImage();
				}
				catch(Exception)
				{
				}
			}
		}

		/// <summary>
		/// Every image source goes through here: the image is set at the top-left, fitted to the
		/// panel, then repainted.
		/// </summary>
		private void ChangeImage()
		{
			x=0;
			y=0;
			SetZoomLevel();
			panelPhotoViewer.Invalidate();
		}

		private void sbScale_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
		{
			panelPhotoViewer.Invalidate();
		}

		private void panelPhotoViewer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bMoving=true;
		}

		private void panelPhotoViewer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			bMoving=false;
		}

		private void panelPhotoViewer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int MoveX = e.X - previousLocation.X;
			int MoveY = e.Y - previousLocation.Y;
			previousLocation = e.Location;

			if(bMoving && OriginalImage!=null)
			{
				// The scaled right edge must stay past 20 pixels and the left edge below 220, or
				// that axis does not move. Example: scaled width 200, x = -170, MoveX = -15 gives
				// 15, so x is kept.
				if(x+MoveX+OriginalImage.Width*ScrollLevel/100>20)
				{
				if((x+MoveX)<220)
				{
					x=x+MoveX;
				}
				}
				if(y+MoveY+OriginalImage.Height*ScrollLevel/100>20)
				{
				if( (y+MoveY)<220)
				{
					y=y+MoveY;
				}
				}
				panelPhotoViewer.Invalidate();
			}
		}

		private void btnReset_Click(object sender, System.EventArgs e)
		{
			OriginalImage=null;
			pbPreview48.Image=null;
			pbPreview32.Image=null;
			pbPreview16.Image=null;
			sbScale.Value=100;
			x=0;
			y=0;
			panelPhotoViewer.Invalidate();
		}

		private void btnLoadFromClipboard_Click(object sender, System.EventArgs e)
		{
			if(Clipboard.ContainsImage())
			{
				OriginalImage=Clipboard.GetImage();
				ChangeImage();
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			if(OriginalImage!=null)
			{
				try
				{
		
					// With a 96 pixel box, this crop maps the box one to one onto the output.
					Bitmap bmpImg=new Bitmap(96,96);
					CreateThumb(bmpImg,96);


					string fName = System.IO.Path.GetTempPath() + System.IO.Path.GetRandomFileName();
					bmpImg.Save(fName);

					dbResult r= UCClientUi.gSession.UploadFile(fName, true);

					if(r.Success)
					{
						dbValues v = new dbValues();
						v.set_Value("Photo", null, r.get_Value("Filename", null));

						// Replaces r, so the single check below reports either an upload or an
						// update failure.
						r = UCClientUi.gSession.dbSet( "USER", new dbFilter("Id",UCClientUi.gSession.User.Id), v);

					}
					if(!r.Success)
						MessageBox.Show(this, r.ErrorText, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

					System.IO.File.Delete(fName);

				}
				catch(Exception ex)
				{
					MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			// Closes the form whether or not anything was saved.
			this.Close();			
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnCaptureWebcam_Click(object sender, System.EventArgs e)
		{
			frmCaptureWebcam captureDlg = new frmCaptureWebcam();
			captureDlg.ShowDialog();
			if(captureDlg.DialogResult == DialogResult.OK)
			{
				// The image is replaced only when the capture dialog returns OK.
				OriginalImage = captureDlg.CapturedBitmap;
				ChangeImage();
			}
		}

		#endregion

		private void frmPhotoSelector_Load(object sender, EventArgs e)
		{
			// The branding image becomes the form icon only when one is found.
			Bitmap bm = (Bitmap)libBranding.GetBrandingImage("Form_Camera");
			
			if(bm!=null)
				FormIcon=bm;
		}

	}
}
