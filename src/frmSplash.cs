using System.Drawing;
using System.Windows.Forms;

namespace EvleTro
{
	/// <summary>
	/// Summary description for frmSplash.
	/// </summary>
	public class frmSplash : System.Windows.Forms.Form
	{
		private Bitmap MyBackImage;
		private Bitmap m_bmpOffscreen;

		/// <summary>
		/// Background colour is sampled from pixel (5,5) of the splash image so uncovered areas
		/// match it.
		/// </summary>
		public frmSplash()
		{

			this.ControlBox      = true;
			this.MinimizeBox = false;
			this.ForeColor = Color.Black;
			MyBackImage	= new Bitmap(CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "VPSplash"));
			this.BackColor = MyBackImage.GetPixel(5,5);
		}	

		private void BigText (Graphics gxOff, Color color,  string Text, int Size, int x, int y) 
		{
			Font font = new Font("Verdana", Size, FontStyle.Bold);

			// Draw text + outline
			gxOff.DrawString(Text,font,new SolidBrush(Color.Black),x-1,y-1);
			gxOff.DrawString(Text,font,new SolidBrush(Color.Black),x+1,y+1);
			gxOff.DrawString(Text,font,new SolidBrush(Color.Black),x-1,y+1);
			gxOff.DrawString(Text,font,new SolidBrush(Color.Black),x+1,y-1);

			// This is the primary text
			gxOff.DrawString(Text,font,new SolidBrush(color),x,y);
		}

		/// <summary>
		/// Left empty to skip the erase; OnPaint fills the whole client area from the back buffer.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{

		}

		

		/// <summary>
		/// The buffer is made once at the first client size. The image is copied from row 1, a
		/// Width x Height region, into the client rectangle.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Since we need to support chaniging font sizes, we want a buffer to double buffer the graphic. 
			// It will always be smaller than the device.
			if(m_bmpOffscreen == null)
				m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);

			// Write to backbuffer
			Graphics gxOff = Graphics.FromImage(m_bmpOffscreen);
			gxOff.Clear(BackColor);

			// Paint background
			gxOff.DrawImage(MyBackImage,ClientRectangle,
				new Rectangle(0,1,Width,Height),
				GraphicsUnit.Pixel);


			// Blit the backbuffer to the screen.
			e.Graphics.DrawImage(m_bmpOffscreen, 0, 0,ClientRectangle, GraphicsUnit.Pixel);
			// Only the Graphics is disposed. The bitmap is reused on the next paint.
			gxOff.Dispose();		

		}
		

	}
}
