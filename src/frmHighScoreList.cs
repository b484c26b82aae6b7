using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EvleTro
{
	/// <summary>
	/// Form showing the list of high scores.
	/// </summary>
	public class frmHighScoreList : System.Windows.Forms.Form
	{
		private Bitmap MyBackImage;
		private int iScore;
		private Bitmap m_bmpOffscreen;
		private System.Windows.Forms.Button cmdNewGame;
		private MyData mdStore;

		public frmHighScoreList(MyData mdPass, int iPassScore)
		{

			// Stuff
			iScore = iPassScore;
			mdStore = mdPass;

			this.ControlBox      = true;
			this.MinimizeBox = false;

			// Color of Background
			this.ForeColor = Color.Black;
			MyBackImage	= new Bitmap(CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "EvleTroHeader"));
			this.BackColor = MyBackImage.GetPixel(5,5);

			// Button
			cmdNewGame = new Button();
			cmdNewGame.Location = new Point(80,210);
			cmdNewGame.Size = new Size(80,20);
			cmdNewGame.Visible = true;
			cmdNewGame.Text="New Game";
			cmdNewGame.Click  += new EventHandler(cmdNewGame_Click);
			this.Controls.Add(cmdNewGame);

		}	

		/// <summary>
		/// Four black copies offset one pixel diagonally form the outline. The coloured copy must
		/// be drawn last or the outline covers it.
		/// </summary>
		private void BigText (Graphics gxOff, Color color,  string Text, int Size, int x, int y) 
		{
			Font font = new Font("Verdana", Size, FontStyle.Bold);

			SolidBrush brBlack = new SolidBrush(Color.Black);
			SolidBrush brText = new SolidBrush(color);

			// Draw text + outline
			gxOff.DrawString(Text,font,brBlack,x-1,y-1);
			gxOff.DrawString(Text,font,brBlack,x+1,y+1);
			gxOff.DrawString(Text,font,brBlack,x-1,y+1);
			gxOff.DrawString(Text,font,brBlack,x+1,y-1);

			// This is the primary text
			gxOff.DrawString(Text,font,brText,x,y);
			brBlack.Dispose();
			brText.Dispose();
			font.Dispose();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{

		}

		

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
			SolidBrush brBack = new SolidBrush(this.BackColor);
			gxOff.FillRectangle(brBack, rectTrim);

			// Make a background behind the high scores
			Rectangle rectScores = new Rectangle(25,20,100,320);
			gxOff.FillRectangle(brBack, rectScores);

			// Make a background behind the window bar
			Rectangle rectWindow = new Rectangle(0,22,20,10);
			gxOff.FillRectangle(brBack, rectWindow);
			brBack.Dispose();

			// Drawn after the fills so the scores sit on top of them. This also rewrites the
			// table, on every paint.
			LoadScores(gxOff);

			// Blit the backbuffer to the screen.
			e.Graphics.DrawImage(m_bmpOffscreen, 0, 0,ClientRectangle, GraphicsUnit.Pixel);
			gxOff.Dispose();		

		}

		private void cmdNewGame_Click(object sender, EventArgs e)
		{
			mdStore.StartNewGame();
			this.Close();
		}

		/// <summary>
		/// Shows up to six rows by descending score, then replaces the table with just those rows.
		/// Values are copied into arrays first because the view reads the table that gets cleared.
		/// </summary>
		private void LoadScores (Graphics gxOff) 
		{
			DataView dvScores;

			int iRows = 6; 

			dvScores = mdStore.DTHighScore.Tables[0].DefaultView;
			
			// Sort high to low
			dvScores.Sort = "Score DESC";

			// What tow to use...if applicable
			if (dvScores.Count < iRows) 
			{
				iRows = dvScores.Count;
			}


			// Arrays to hold data & sort it 
			string[] sName      = new string[iRows];
			int[]     iScore    = new int[iRows];

			// Heading
			BigText(gxOff, Color.Red, "Name",18,30,30 );
			BigText(gxOff, Color.Red, "Score",18,150,30 );

			// DATA DATA DATA
			for (int i=0; i < iRows; i++) 
			{
				// Names are cut to 8 characters for display only; the full name is copied back.
				int iLen = dvScores[i]["Name"].ToString().Length;
				if (iLen > 8) 
				{
					iLen =8;
				}

				if (dvScores[i]["Name"].ToString() != "") 
				{
					// Row i is drawn at y = 35 + (i+1)*24: row 0 at 59 and row 5 at 179, above the
					// button at 210.
					BigText(gxOff, Color.Yellow, dvScores[i]["Name"].ToString().Substring(0,iLen),16,30,35 + ((i+1) *24 ));
					BigText(gxOff, Color.AntiqueWhite, dvScores[i]["Score"].ToString(),16,150,35 + ((i+1) *24) );  
				}

				// Store them for sort action
				sName[i] =  dvScores[i]["Name"].ToString();
				iScore[i] = int.Parse(dvScores[i]["Score"].ToString());
			}

			// Write it back
			// Empty first

			mdStore.DTHighScore.Tables[0].Clear();
			for (int i=0; i < iRows; i++) 
			{
				mdStore.AddItem(sName[i], iScore[i]);
			}
		}

	}
}
