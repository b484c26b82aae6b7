/*
 * Shows a form that reports a newly reached score, takes a name in a ClipBoardTextBox and stores
 * it through the shared MyData instance. The OK button and File > Save both add the row and close,
 * while Cancel only closes. Every close, by any route, opens the high-score list form, so the list
 * appears whether or not a name was saved. Painting goes to an offscreen bitmap that is copied to
 * the screen in one call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace EvleTro
{
	/// <summary>
	/// Form to enter the name for a new high score.
	/// </summary>
	public class frmHighScore : System.Windows.Forms.Form
	{
		private Bitmap MyBackImage;
		private System.Windows.Forms.Label lblHighScore;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Button cmdSave;
		private Bitmap m_bmpOffscreen;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuCancel;
		private int iScore;
		private MyData mdStore;
		ClipBoardTextBox txtName;



		public frmHighScore(MyData mdPass, int iPassScore)
		{

			// Stuff
			iScore = iPassScore;
			mdStore = mdPass;

			this.ControlBox      = true;
			this.MinimizeBox = false;

			// Color of Background
			this.ForeColor = Color.Black;
			MyBackImage	= new Bitmap(CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "EvleTroHeader"));
			// The pixel at (5,5) of the header image sets the form colour, and the labels copy it
			// so they blend with the painted background.
			this.BackColor = MyBackImage.GetPixel(5,5);

			// Show the high score list when closing
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Form_Closing);
			this.Resize += new System.EventHandler(this.Form_Refresh);


			// Label
			lblHighScore = new Label();
			lblHighScore.Location = new Point(10,40);
			lblHighScore.Size = new Size(235,40);
			lblHighScore.Text = "You have achieved a new highscore with " + iScore.ToString()  + ", enter your name:";
			lblHighScore.Font = new Font("Ariel",8, FontStyle.Bold ) ;
			lblHighScore.Visible = true;
			lblHighScore.BackColor=this.BackColor;
			this.Controls.Add(lblHighScore);

			lblName = new Label();
			lblName.Location = new Point(10,80);
			lblName.Size = new Size(80,20);
			lblName.Text = "Name:";
			lblName.Visible = true;
			lblName.BackColor=this.BackColor;
			this.Controls.Add(lblName);

			txtName = new ClipBoardTextBox();   

			// Sits right of the Name label on the same row: x = 10 + 80 = 90, y = 80.
			txtName.Location = new Point(lblName.Left + lblName.Width,lblName.Top);
			txtName.Size = new Size(120,20);
			txtName.Visible = true;
			txtName.Enabled  = true;
			this.Controls.Add(txtName);

			cmdSave = new Button();
			// Five pixels below the Name label: y = 80 + 20 + 5 = 105.
			cmdSave.Location = new Point(10,lblName.Top + lblName.Height + 5);
			cmdSave.Size = new Size(50,20);
			cmdSave.Visible = true;
			cmdSave.Text="OK";
			cmdSave.Click += new EventHandler (this.cmdSave_Click);
			this.Controls.Add(cmdSave);

			// And a small menu
			mainMenu1 = new MainMenu();
			this.mnuFile = new MenuItem();
			this.mnuSave = new MenuItem();
			this.mnuCancel = new MenuItem();				

			// 
			// mnuFile
			// 
			this.mnuFile.Text = "File";

			//
			// mnuSave
			//
			this.mnuSave.Text = "Save";
			// The Save menu item shares the OK button's handler, so both paths store the score the
			// same way.
			this.mnuSave.Click += new EventHandler (this.cmdSave_Click);

			//
			// mnuCancel
			//
			this.mnuCancel.Text = "Cancel";
			this.mnuCancel.Click += new EventHandler (this.cmdCancel_Click);
			this.mnuFile.MenuItems.Add(this.mnuSave);
			this.mnuFile.MenuItems.Add(this.mnuCancel);
			this.mainMenu1.MenuItems.Add(mnuFile);
			this.Menu = mainMenu1;

			txtName.Text = "";
		}	

		/// <summary>
		/// Wired to Resize; it puts the caret back in the name box and ignores any error from
		/// Focus.
		/// </summary>
		private void Form_Refresh(object sender, EventArgs e)
		{
			try 
			{
				txtName.Focus();
			}
			catch 
			{

			}
		}

		/// <summary>
		/// Left empty because OnPaint covers the whole client area from the back buffer, so a prior
		/// erase would only show as a flash.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{

		}

		

		/// <summary>
		/// The back buffer is sized at the first paint and then reused; a later resize does not
		/// recreate it.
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

			// Make a background behind the picture....
			Rectangle rectTrim = new Rectangle(0,25,240,320);
			// Back colour covers a 240 by 320 area from y = 25 down, so only the strip of header
			// image above it stays visible, plus a small patch at (0,22).
			SolidBrush brBack = new SolidBrush(this.BackColor);
			gxOff.FillRectangle(brBack, rectTrim);

			// Make a background behind the window bar
			Rectangle rectWindow = new Rectangle(0,22,20,10);
			gxOff.FillRectangle(brBack, rectWindow);
			brBack.Dispose();


			// Blit the backbuffer to the screen.
			e.Graphics.DrawImage(m_bmpOffscreen, 0, 0,ClientRectangle, GraphicsUnit.Pixel);
			gxOff.Dispose();		

		}



		private void cmdSave_Click(object sender, EventArgs e) 
		{
			// Adds the typed name and the score to the in-memory table; an empty name is stored as
			// it is.
			mdStore.AddItem(txtName.Text, iScore);
			this.Close();
		}

		private void cmdCancel_Click(object sender, EventArgs e) 
		{
			this.Close();
		}

		private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Gets the same MyData, so the list includes the row just added; 0 is passed as its
			// score.
			Form frm = new frmHighScoreList(mdStore,0);
			frm.Show();
		}

	}
}
