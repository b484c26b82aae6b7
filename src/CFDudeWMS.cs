/*
 * Runs a five-card draw poker game on a 240 by 268 form. The constructor checks registration, then
 * builds a ButtonArray of fifteen buttons (play, five cards, bet one, max bet, two hidden ones and
 * five markers under the cards) and starts a game with 100 credits. Clicks reach
 * Event_ButtonClicked, which places bets or calls Play. Play deals on the first press and replaces
 * unheld cards on the second, after which WasItAScore ranks the hand, adds the payout to iBank and
 * clears the bet. OnPaint redraws dirty buttons into an offscreen bitmap, then the counters and
 * message, and copies the result to the screen.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Resources;
using System.IO;

namespace EvleTro
{
	/// <summary>
	/// Summary description for CFDudeWMS.
	/// </summary>
	public class CFDudeWMS : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created on the first paint and kept between paints, so anything not redrawn keeps its
		/// previous pixels.
		/// </summary>
		private  Bitmap m_bmpOffscreen = null;  
		private ButtonArray MyControlArray;
		private clsDeckImages MyDeckImages = new clsDeckImages();
		private clsMatrix oMatrix = new clsMatrix();
		private clsDeck myDeck = new clsDeck();
		private clsScore MyScore;
		private clsBackImage MyClsBackImage;
		private bool bBusy = false;
		/// <summary>
		/// When true, the next paint clears the offscreen bitmap and draws the header image.
		/// NewGame sets it and OnPaint clears it.
		/// </summary>
		private bool bHeaderDirty = true;
		/// <summary>
		/// Counts presses of the play button within a hand. It is 0 before the deal and 1 after it,
		/// and reaching 2 triggers scoring, which sets it back to 0.
		/// </summary>
		private int iRolls = 0;
		private bool bGameOver=false;
		/// <summary>
		/// Winnings of the current game, and the value tested for a high score. Payouts go here and
		/// never back into iCredits.
		/// </summary>
		private int iBank=0;
		private int iBet=0;
		/// <summary>
		/// Stake left to bet. It starts at 100 and only goes down, one per unit of iBet (0 to 5).
		/// </summary>
		private int iCredits=0;


		private System.Drawing.Bitmap MyBackImage;
        private MainMenu mainMenu1;
        private MenuItem mnuFile;
        private MenuItem mnuNew;
        private MenuItem mnuHigh;
        private MenuItem mnuSounds;
        private MyData mdStore;
        private bool bSplashClosed=false;
        private Form frSplash;
        private string sScoreText;
        private clsSettings MySettings;
        private clsRegistration MyReg;
		private Sound sndShuffle;
		private Sound sndDeal;
		private Sound sndBet;
		private Sound sndWin;

		//MAIN Entry point
		static public int Main(string[] args)
		{
			// Application.Run blocks until the form closes, so 0 is returned only on exit.
			Application.Run(new CFDudeWMS());
			return 0;
		}

		private void Event_TrialOver(object sender, EventArgs e)
		{
			this.Close();
		}

		public CFDudeWMS()
		{
			try
			{
                // Show splash screen
                frSplash = new frmSplash();
                frSplash.Show();
                // DoEvents lets the splash paint before the slower setup runs. OnPaint closes the
                // splash on this form's first paint.
                Application.DoEvents();
                // Initialize registartion


                MyReg = new clsRegistration(511457, "Video Poker");
                // Only a registered copy or an active trial gets the rest of the setup. Otherwise
                // MyControlArray stays null.
                MyReg.TrialOver += new MyEventHandler(Event_TrialOver);
                // Just do it if we can. 
                if (MyReg.bRegistered || MyReg.bTrialActive)
                {
					mdStore = new MyData();
					mdStore.NewGame +=new MyEventHandler(Event_NewGame);
                    MySettings = new clsSettings();
                    MyClsBackImage = new clsBackImage();
					// Wraps the resource in a new Bitmap. A missing resource makes this throw, and
					// the catch at the end of the constructor then skips all later setup.
					MyBackImage = new Bitmap(CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "EvleTroHeader"));

					MyControlArray = new ButtonArray(this);
					MyControlArray.Top = 29;
					MyControlArray.Left = 2;
					// ButtonClicked passes the index of the clicked button, and RefreshMain just
					// repaints the form.
					MyControlArray.ButtonClicked += new MyClickEventHandler(this.Event_ButtonClicked);
					MyControlArray.RefreshMain += new MyEventHandler(Event_RefreshMain);


					// Must run before NewGame and before any paint, since both index buttons 0
					// through 14.
					ClearButtons();

					// The wave files are looked up in the executable's own folder, e.g.
					// Shuffle.Wav next to the program.
					string appPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
					string myFile = "";
					myFile=appPath+@"\Shuffle.Wav";
					sndShuffle = new Sound(myFile);
					myFile=appPath+@"\Deal.Wav";
					sndDeal = new Sound(myFile);
					myFile=appPath+@"\Bet.Wav";
					sndBet = new Sound(myFile);
					myFile=appPath+@"\Win.Wav";
					sndWin = new Sound(myFile);

					this.ControlBox = true;
					this.MinimizeBox=false;
					this.ClientSize=new Size(240,268);
					this.ForeColor=Color.Black;
					// Takes the form colour from pixel (5,5) of the header image, so areas the
					// image doesn't cover match it.
					this.BackColor=MyBackImage.GetPixel(5,5);
					   this.Closing += new CancelEventHandler(Form_Closing);
					this.Refresh();
				
					this.mainMenu1 = new MainMenu();
					this.mnuFile = new MenuItem();
					this.mnuNew = new MenuItem();
					this.mnuHigh = new MenuItem();
					this.mnuSounds = new MenuItem();
					// 
					// mnuFile
					// 
					this.mnuFile.Text = "File";
					// 
					// mnuNew
					// 
					this.mnuNew.Text = "New Game";
					this.mnuNew.Click += new System.EventHandler(this.mnuNew_Click);
					// 
					// mnuHigh
					// 
					this.mnuHigh.Text = "High Scores";
					this.mnuHigh.Click += new System.EventHandler(this.mnuHigh_Click);
					// 
					// mnuSounds
					// 
					this.mnuSounds.Text = "Sounds";
					this.mnuSounds.Click += new System.EventHandler(this.mnuSounds_Click);
					// The preference is stored as "1" or "0" under SoundActive. An absent setting
					// counts as "1", so sounds start enabled.
					if (MySettings.GetItem("SoundActive", "1") == "1")
					{
						mnuSounds.Checked = true;
					}
					else
					{
						mnuSounds.Checked = false;
					}



					this.mnuFile.MenuItems.Add(this.mnuNew);
					this.mnuFile.MenuItems.Add(this.mnuHigh);
					this.mnuFile.MenuItems.Add(this.mnuSounds);	

					this.mainMenu1.MenuItems.Add(this.mnuFile);
					this.Menu = this.mainMenu1;

					// Leaves the game with a shuffled deck, 100 credits, an empty bank and only
					// the bet buttons active.
					NewGame();
					this.BringToFront();
				}
			}
			catch
			{
			}
		}

		private void Event_NewGame(object sender, EventArgs e)
		{
			NewGame();
		}

		private void Event_RefreshMain(object sender, EventArgs e)
		{
			this.Refresh();
		}
		private void IsGameOver()
		{
			// True once no credits remain and nothing is bet, i.e. after the hand that used the
			// last credit has been scored, since WasItAScore clears iBet before calling this.
			if(iCredits == 0 && iBet == 0)
			{
				bGameOver=true;
				this.Refresh();
				// The refresh paints GAME OVER, and the one-second sleep blocks the UI thread
				// before a score form opens.
				System.Threading.Thread.Sleep(1000);
				Form frGetName;
				// A qualifying iBank opens the name-entry form. Otherwise the existing high-score
				// list is shown.
				if (mdStore.IsItHighScore(iBank))
				{
					frGetName=new frmHighScore(mdStore,iBank);
					frGetName.Show();
				}
				else
				{
					frGetName=new frmHighScoreList(mdStore,0);
					frGetName.Show();
				}
			}
		}
		private void Form_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves the high-score store when the window closes.
			mdStore.WriteScore();
		}

		private void Event_ButtonClicked(object Sender, EventArgs e, int iIndex)
		{
			// The first press of button 0 needs a bet of at least 1, and the second press draws
			// without any check.
			if(iIndex == 0)
			{
				if(iRolls == 0)
				{
					if (iBet >=1)
					{
						Play();
					}
					else
					{
						sScoreText="NO BET PLACED";
					}
				}
				else if(iRolls == 1)
				{
					Play();
				}
			}
			if(iIndex >=1 && iIndex <= 5)
			{
				// Card buttons 1 to 5 drive markers 10 to 14. Clicking card 3 sets marker 12
				// greyed when the card is not selected and ungreyed when it is.
				MyControlArray[iIndex + 9].Greyed=!MyControlArray[iIndex].Selected;
			}

			// Incr bet
			if(iIndex==6)
			{
				// Bet one is accepted only before the deal, while the bet is below 5 and at least
				// one credit remains.
				if (iBet<=4)
				{
					if (iCredits-1>=0)
					{
						if (iRolls==0)
						{
							if (mnuSounds.Checked)
							{
								sndBet.Play();
							}
							iBet++;
							iCredits--;
							// Any bet enables the play button. At 5, both bet buttons are greyed.
							MyControlArray[0].Greyed=false;
							if(iBet==5)
							{
								MyControlArray[6].Greyed=true;
								MyControlArray[7].Greyed=true;
							}
							// Suit 0 makes OnPaint fill each card slot with a plain colour instead
							// of a face, so the last hand is hidden once betting starts.
							MyControlArray[1].Tag3=0;
							MyControlArray[2].Tag3=0;
							MyControlArray[3].Tag3=0;
							MyControlArray[4].Tag3=0;
							MyControlArray[5].Tag3=0;
						}
					}
				}
			}
			// Max bet
			if (iIndex==7)
			{
				if (iBet<=4)
				{
					// Tops the bet up to 5 in one step only if credits cover the whole difference.
					// With bet 2 and 10 credits it adds 3 and leaves 7. With bet 0 and 4 credits
					// nothing changes.
					int iToAdd = 5 - iBet;
                    if (iCredits - iToAdd >= 0)
					{
						if (iRolls==0)
						{
							iBet=iBet+iToAdd;
							iCredits=iCredits-iToAdd;
							MyControlArray[0].Greyed=false;
							if (mnuSounds.Checked)
							{
								sndBet.Play();
							}
							if(iBet==5)
							{
								MyControlArray[6].Greyed=true;
								MyControlArray[7].Greyed=true;
							}
							MyControlArray[1].Tag3=0;
							MyControlArray[2].Tag3=0;
							MyControlArray[3].Tag3=0;
							MyControlArray[4].Tag3=0;
							MyControlArray[5].Tag3=0;
						}
					}
				}
			}

		}

		private void Play()
		{
			// Clears the previous message so it isn't shown during the deal.
			sScoreText="";
			if(iRolls == 0)
			{
				if (mnuSounds.Checked) {sndDeal.Play();};
				DealMyCards();
				sScoreText="HOLD TO KEEP";
				// The markers start greyed because DealMyCards clears every card's Selected flag.
				MyControlArray[10].Greyed=true;
				MyControlArray[11].Greyed=true;
				MyControlArray[12].Greyed=true;
				MyControlArray[13].Greyed=true;
				MyControlArray[14].Greyed=true;
			}
			else
			{
				if (mnuSounds.Checked) {sndDeal.Play();};
				DealMyCardsIfSelected();
			}

			// After the increment, 1 means the hand is open for holding, so cards become clickable
			// and betting is locked. 2 means the draw is done.
			iRolls++;
			if(iRolls == 1)
			{
				GreyCards(false);
				MyControlArray[6].Greyed=true;
				MyControlArray[7].Greyed=true;
			}
			else
			{
				GreyCards(true);
			}
			if(iRolls == 2)
			{
				// Scoring resets iRolls and iBet to 0. The bet buttons are re-enabled and the deck
				// is reshuffled after every hand.
				GreyCards(true);
				WasItAScore();
				MyControlArray[6].Greyed=false;
				MyControlArray[7].Greyed=false;
				this.Refresh();
				myDeck.Shuffle();
			}
			this.Refresh();

		}

		private void WasItAScore()
		{
			// Keeping the starting bank lets the win sound play only when this hand paid.
			int iOrg=iBank;
			// Tests run from the highest hand down and the first match wins. The order matters
			// because lower tests also accept higher hands: CardsNoOf(3) is true for four of a
			// kind and TwoPairs is true for a full house. The payout is iBet times the multiplier,
			// so a full house on a bet of 5 adds 40.
			if (CheckFlush() && CheckStraight(10,5))
			{
				sScoreText="ROYAL FLUSH";
				iBank=iBank+(iBet*50);
			}
			else if(CheckFlush() && IsStraight())
			{
				sScoreText="STRAIGHT FLUSH";
				iBank=iBank+(iBet*50);
			}
			else if(CardsNoOf(4))
			{
				sScoreText="FOUR OF A KIND";
				iBank=iBank+(iBet*15);
			}
			else if(FullHouse())
			{
				sScoreText="FULL HOUSE";
				iBank=iBank+(iBet*8);
			}
			else if(CheckFlush())
			{
				sScoreText="FLUSH";
				iBank=iBank+(iBet*6);
			}
			else if(IsStraight())
			{
				sScoreText="STRAIGHT";
				iBank=iBank+(iBet*5);
			}
			else if(CardsNoOf(3))
			{
				sScoreText="THREE OF A KIND";
				iBank=iBank+(iBet*3);
			}
			else if(TwoPairs())
			{
				sScoreText="TWO PAIRS";
				iBank=iBank+(iBet*2);
			}
			else if(JacksOrBetter())
			{
				sScoreText="PAIR";
				iBank=iBank+(iBet*1);
			}
			else
			{
				sScoreText="NO WIN";
			}
			iRolls=0;
			iBet=0;
			if (iBank>iOrg)
			{
				if (mnuSounds.Checked) {sndWin.Play();};
			}
			IsGameOver();
		}

		private bool IsStraight()
		{
			int i=0;
			bool bFound=false;
			// Tries every five-value run starting at values 1 through 10. Base 1, with an ace (14)
			// standing in as 1, covers A-2-3-4-5, and base 10 covers 10 to ace.
			for(i=1;i<=10;i++)
			{
				if(bFound==false)
				{
					bFound=CheckStraight(i,5);
				}
			}
			return bFound;
		}
	
		private bool CheckStraight(int iBase, int iSize)
		{
			try
			{
				int i=0;
				// Slot i - iBase records whether run value i was seen. Base 3 checks values 3 to 7
				// into slots 0 to 4, and the result is true only if all five slots are set, so a
				// hand with a pair can never pass.
				bool[] bFoundCard= new bool[iSize + 1];
				bool bFound=true;
				for (i = iBase; i < iBase + iSize; i++)
				{	
					for (int j=1;j<=5;j++)
					{
						// The ace counts as 1 only when checking the lowest run.
						if (MyControlArray[j].Tag2==i || (iBase==1 && i==1 && MyControlArray[j].Tag2==14 ))
						{
							bFoundCard[i - iBase]=true;
						}
					}
				}
				for(i=iBase;i<iBase + iSize;i++)
				{
					if(bFoundCard[i - iBase]==false)
					{
						bFound=false;
					}
				}
				return bFound;
			}
			catch(Exception eX)
			{
				MessageBox.Show(eX.Message);
				return false;
			}

		}

		private bool CheckFlush()
		{
			int iHa=0;
			int iSp=0;
			int iKl=0;
			int iRu=0;
			for (int i=1;i<6;i++)
			{
				// A suit matching none of the four constants, such as 0 on a cleared card, counts
				// toward no suit and can never make a flush.
				switch (MyControlArray[i].Tag3)
				{
					case clsDeckImages.SU_Clubs:
					iKl++;
					break;
					case clsDeckImages.SU_Hearts:
					iHa++;
					break;
					case clsDeckImages.SU_Spades:
					iSp++;
					break;
					case clsDeckImages.SU_Diamonds:
					iRu++;
					break;		
				}
			}
			if (iHa==5 || iKl==5 || iRu==5 || iSp==5)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private bool JacksOrBetter()
		{
			int iCount=0;
			int iMatch=0;
			// Better than 10
			for (iCount=11;iCount<15;iCount++)
			{
				iMatch=0;
				for (int i=1;i<6;i++)
				{
					if (MyControlArray[i].Tag2 == iCount)
					{
						iMatch++;
					}
				}
				if (iMatch>=2)
				{
					break;
				}
			}
			if (iMatch>=2) {return true;} else {return false;}
		}
		private bool TwoPairs()
		{
			int iCount=0;
			int iHitCt=0;
			// Counts distinct values held at least twice. Three of a kind alone gives one hit and
			// fails.
			for (iCount=1;iCount<15;iCount++)
			{
				if(PairsOfCard(iCount))
				{
					iHitCt++;
				}
			}
			if (iHitCt>=2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		private bool PairsOfCard(int iCard)
		{
			int iCount=0;
			for (int i=1;i<6;i++)
			{
				if (MyControlArray[i].Tag2 == iCard)
				{
					iCount++;
				}
			}
			if (iCount>=2) {return true;} else {return false;}
		}

		private bool CardsNoOf(int iNo)
		{
			int iCount=0;
			// Stops at the first value held at least iNo times. If none is found, iCount holds the
			// count for 14, which is then below iNo.
			for(int iCard=1;iCard<15;iCard++)
			{
				iCount=0;
				for (int i=1;i<6;i++)
				{
					if (MyControlArray[i].Tag2 == iCard)
					{
						iCount++;
					}
				}
				if (iCount>=iNo)
				{
					break;
				}
			}
			if (iCount>=iNo) {return true;} else {return false;}
		}

		private bool FullHouse()
		{
			int iCount=0;
			int iCard=0;
			int iFound=0;
			bool[] cardFound = new bool[6];
			bool bFull=false;
			//Find three of a kind
			for (iCard=1;iCard<15;iCard++)
			{
				iCount=0;
				for (int i=1;i<6;i++)
				{
					if (MyControlArray[i].Tag2 == iCard)
					{
						iCount++;
					}
				}
				if (iCount==3)
				{
					for (int j=1;j<6;j++)
					{
						if (MyControlArray[j].Tag2 == iCard)
						{
							cardFound[j]=true;
						}
					}
					break;
				}
			}
			// Without a triple, iCount holds the count for 14, which cannot be 3 or the loop would
			// have stopped there.
			if (iCount==3)
			{
				// The two unmarked cards must share a value. For K K K 7 7 the kings are marked,
				// the first 7 sets iFound, and the second 7 matches.
				for (int i=1;i<6;i++)
				{
					if(cardFound[i]==false)
					{
						if (iFound==0)
						{
							iFound=MyControlArray[i].Tag2;
						}
						else
						{
							if (iFound==MyControlArray[i].Tag2)
							{
								bFull=true;
							}
						}
					}

				}
			}
			return bFull;
		}
		private void DealMyCards()
		{
			// Fills card slots 1 to 5 from the deck in order and clears every hold.
			clsCard myCard = myDeck.DealCard();
			GameImageButton myImage=MyControlArray[1];
			myImage.Tag2=myCard.Value;
			myImage.Tag3=myCard.Suit;
			myImage.Selected=false;
			myCard = myDeck.DealCard();
			myImage=MyControlArray[2];
			myImage.Tag2=myCard.Value;
			myImage.Tag3=myCard.Suit;
			myImage.Selected=false;
			myCard = myDeck.DealCard();
			myImage=MyControlArray[3];
			myImage.Tag2=myCard.Value;
			myImage.Tag3=myCard.Suit;
			myImage.Selected=false;
			myCard = myDeck.DealCard();
			myImage=MyControlArray[4];
			myImage.Tag2=myCard.Value;
			myImage.Tag3=myCard.Suit;
			myImage.Selected=false;
			myCard = myDeck.DealCard();
			myImage=MyControlArray[5];
			myImage.Tag2=myCard.Value;
			myImage.Tag3=myCard.Suit;
			myImage.Selected=false;
		}
		/// <summary>
		/// Only unselected cards are replaced, and selected cards keep their value and suit. With
		/// two cards held, three are dealt.
		/// </summary>
		private void DealMyCardsIfSelected()
		{

			clsCard myCard;
			GameImageButton myImage=MyControlArray[1];
			if(myImage.Selected==false)
			{
				myCard  = myDeck.DealCard();
				myImage.Tag2=myCard.Value;
				myImage.Tag3=myCard.Suit;
				myImage.Selected=false;
			}
			myImage=MyControlArray[2];
			if(myImage.Selected==false)
			{
				myCard  = myDeck.DealCard();
				myImage.Tag2=myCard.Value;
				myImage.Tag3=myCard.Suit;
				myImage.Selected=false;
			}
			myImage=MyControlArray[3];
			if(myImage.Selected==false)
			{
				myCard  = myDeck.DealCard();
				myImage.Tag2=myCard.Value;
				myImage.Tag3=myCard.Suit;
				myImage.Selected=false;
			}
			myImage=MyControlArray[4];
			if(myImage.Selected==false)
			{
				myCard  = myDeck.DealCard();
				myImage.Tag2=myCard.Value;
				myImage.Tag3=myCard.Suit;
				myImage.Selected=false;
			}
			myImage=MyControlArray[5];
			if(myImage.Selected==false)
			{
				myCard  = myDeck.DealCard();
				myImage.Tag2=myCard.Value;
				myImage.Tag3=myCard.Suit;
				myImage.Selected=false;
			}

		}

		private void ClearButtons()
		{
			// Buttons must be added in index order, since each AddNewButton is followed by access
			// to the next index.
			MyControlArray.AddNewButton();
			GameImageButton mButton=MyControlArray[0];
			mButton.Left=14;
			mButton.Top=28;
			mButton.Width=117;
			mButton.Height=36;
			mButton.Visible=true;
			mButton.Text="";
			mButton.UseBackGroundImage=true;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[1];
			// Card slots get only a position: 47 pixels apart on row 195, with their size left as
			// created.
			mButton.Left=10;
			mButton.Top=195;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[2];
			mButton.Left=57;
			mButton.Top=195;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[3];
			mButton.Left=104;
			mButton.Top=195;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[4];
			mButton.Left=151;
			mButton.Top=195;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[5];
			mButton.Left=198;
			mButton.Top=195;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[6];
			mButton.Left=14;
			mButton.Top=66;
			mButton.Width=117;
			mButton.Height=36;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[7];
			mButton.Left=14;
			mButton.Top=103;
			mButton.Width=117;
			mButton.Height=36;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[8];
			mButton.Left=198;
			mButton.Top=91;
			mButton.Text="";
			// Buttons 8 and 9 are created hidden, and OnPaint skips invisible buttons.
			mButton.Visible=false;
			mButton.TextSize=9;
			mButton.Height=18;
			mButton.Width=30;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[9];
			mButton.Left=15;
			mButton.Top=80;
			mButton.Width=70;
			mButton.Height=30;
			mButton.Visible=false;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[10];
			mButton.Left=11;
			mButton.Top=248;
			mButton.Width=31;
			mButton.Height=16;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;
			
			MyControlArray.AddNewButton();
			mButton=MyControlArray[11];
			mButton.Left=57;
			mButton.Top=248;
			mButton.Width=31;
			mButton.Height=16;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;

			MyControlArray.AddNewButton();
			mButton=MyControlArray[12];
			mButton.Left=104;
			mButton.Top=248;
			mButton.Width=31;
			mButton.Height=16;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;

			MyControlArray.AddNewButton();
			mButton=MyControlArray[13];
			mButton.Left=150;
			mButton.Top=248;
			mButton.Width=31;
			mButton.Height=16;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;

			MyControlArray.AddNewButton();
			mButton=MyControlArray[14];
			mButton.Left=197;
			mButton.Top=248;
			mButton.Width=31;
			mButton.Height=16;
			mButton.Visible=true;
			mButton.UseBackGroundImage=true;

		}
		private void NewGame()
		{
			// Marking every button dirty and the header flagged makes the next paint rebuild the
			// whole offscreen bitmap.
			MyScore = new clsScore();
			foreach(GameImageButton myButton in MyControlArray)
			{
				myButton.Selected = false;
				myButton.Dirty=true;
			}
			myDeck.Shuffle();
			bHeaderDirty=true;
			bGameOver=false;
			iCredits=100;
			iBet=0;
			iRolls=0;
			iBank=0;
			sScoreText="PLACE BET";
			// The play button stays greyed until a bet is placed, while the bet buttons are
			// enabled and the markers greyed.
			MyControlArray[0].Greyed=true;
			MyControlArray[6].Greyed=false;
			MyControlArray[7].Greyed=false;
			MyControlArray[10].Greyed=true;
			MyControlArray[11].Greyed=true;
			MyControlArray[12].Greyed=true;
			MyControlArray[13].Greyed=true;
			MyControlArray[14].Greyed=true;
			this.Refresh();
		}

		private void mnuNew_Click(object sender, System.EventArgs e)
		{
			NewGame();
		}

		private void mnuHigh_Click(object sender, System.EventArgs e)
		{
			// Opens the high-score list with no pending entry.
			Form frGetName = new frmHighScoreList(mdStore,0);
			frGetName.Show();
		}
		private void GreyCards(bool bGrey)
		{
			for (int i=1;i<6;i++)
			{
				MyControlArray[i].Greyed=bGrey;
			}
		}


		private void BigText(Graphics gxOff, Color color, string Text, int Size, int x, int y)
		{
			// Draws the string four times in black, offset one pixel diagonally each way, then in
			// the chosen colour on top, giving outlined text. The font and brushes are disposed
			// before return.
			Font font = new Font("Verdana", Size, FontStyle.Bold);
			SolidBrush brBlack = new SolidBrush(Color.Black);
			SolidBrush brText = new SolidBrush(color);
			gxOff.DrawString(Text, font, brBlack, x-1,y-1);
			gxOff.DrawString(Text, font, brBlack, x+1,y+1);
			gxOff.DrawString(Text, font, brBlack, x-1,y+1);
			gxOff.DrawString(Text, font, brBlack, x+1,y-1);
			gxOff.DrawString(Text, font, brText, x,y);
			brBlack.Dispose();
			brText.Dispose();
			font.Dispose();
		}

		/// <summary>
		/// Left empty so the form isn't erased before each paint. OnPaint covers the client area by
		/// copying the offscreen bitmap.
		/// </summary>
		protected override void OnPaintBackground(PaintEventArgs e)
		{

		}
		protected override void OnPaint(PaintEventArgs e)
		{
			if (!bSplashClosed)
			{
				// A failure to close the splash still marks it closed, so closing is attempted
				// only once.
				try
				{
					frSplash.Close();
					bSplashClosed=true;
				}
				catch{bSplashClosed=true;}
			}
			// Guards against re-entrant painting. OnMouseDown also ignores clicks while this is
			// set. A form left unset by the trial check draws nothing until TrialOver closes it.
			if(!bBusy && MyControlArray != null)
			{
				bBusy = true;
				if(m_bmpOffscreen == null)
				{
					m_bmpOffscreen = new Bitmap(ClientSize.Width, ClientSize.Height);
				}
				Image bitmap1;
				// Get a graphics context from the offscreen Bitmap.
				Graphics gxOffscreen = Graphics.FromImage(m_bmpOffscreen);
				if(bHeaderDirty)
				{
					// Clearing wipes everything, so this must happen before buttons are drawn.
					// NewGame pairs it with marking every button dirty.
					gxOffscreen.Clear(BackColor);
					gxOffscreen.DrawImage(MyBackImage, ClientRectangle, new Rectangle(0, 1, Width, Height), GraphicsUnit.Pixel);
					bHeaderDirty=false;
				}
				foreach(GameImageButton myButton in MyControlArray)
				{
					if (myButton.Dirty)
					{
						// Cleared before drawing, so the button is redrawn only after something
						// marks it dirty again.
						myButton.Dirty=false;
						bitmap1 = MyDeckImages.Image(myButton.Tag3,myButton.Tag2);
						// Centres the card image in the button. An image 31 wide in a 45-wide
						// button starts 7 pixels in.
						int intLeft = myButton.Left + (myButton.Width - bitmap1.Width) / 2;
						int intTop = myButton.Top + (myButton.Height - bitmap1.Height) / 2;
						if(myButton.Visible)
						{
							ImageAttributes ia1 = new ImageAttributes();
							if(myButton.UseBackGroundImage)
							{
								// Image buttons draw the picture from MyClsBackImage, stretched to
								// the button's full size, instead of a card.
								bitmap1=MyClsBackImage.GetButtonImage(myButton);
								
								Rectangle forSize=new Rectangle(myButton.Left,myButton.Top,myButton.Width,myButton.Height);
								gxOffscreen.DrawImage(bitmap1, forSize, 0, 0, myButton.Width,   myButton.Height, GraphicsUnit.Pixel, ia1);
							}
							else
							{
								if (myButton.Selected)
								{
									// A suit above 0 draws the card face with its top-left pixel
									// colour made transparent. Suit 0 fills the slot with that
									// colour instead.
									if (myButton.Tag3>0)
									{
										ia1.SetColorKey(BackgroundImageColor(bitmap1), BackgroundImageColor(bitmap1));
											Rectangle forSize=new Rectangle(intLeft, intTop, bitmap1.Width, bitmap1.Height);
									
										gxOffscreen.DrawImage(bitmap1, forSize, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia1);
									}
									else
									{
										Rectangle forSize=new Rectangle(intLeft, intTop, bitmap1.Width, bitmap1.Height);
										gxOffscreen.FillRectangle(new SolidBrush(BackgroundImageColor(bitmap1)),forSize);
									}
								}
								else
								{
									if (myButton.Tag3>0)
									{
											ia1.SetColorKey(BackgroundImageColor(bitmap1), BackgroundImageColor(bitmap1));
										Rectangle forSize=new Rectangle(intLeft, intTop, bitmap1.Width, bitmap1.Height);
										gxOffscreen.DrawImage(bitmap1, forSize, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia1);
									}
									else
									{
										Rectangle forSize=new Rectangle(intLeft, intTop, bitmap1.Width, bitmap1.Height);
										gxOffscreen.FillRectangle(new SolidBrush(BackgroundImageColor(bitmap1)),forSize);
									}
								}
							}
						}
					}
				}
				// Bank, credits and bet are redrawn on every paint, not only when dirty, so they
				// always show current values.
				bitmap1 = oMatrix.GetNumber(iBank,7);
				Rectangle forSize1=new Rectangle(140,53, bitmap1.Width, bitmap1.Height);
				ImageAttributes ia = new ImageAttributes();
				gxOffscreen.DrawImage(bitmap1, forSize1, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia);
				
				bitmap1 = oMatrix.GetNumber(iCredits,7);
				forSize1=new Rectangle(140,97, bitmap1.Width, bitmap1.Height);
				ia = new ImageAttributes();
				gxOffscreen.DrawImage(bitmap1, forSize1, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia);
				
				bitmap1 = oMatrix.GetNumber(iBet,2);
				forSize1=new Rectangle(205,122, bitmap1.Width, bitmap1.Height);
				ia = new ImageAttributes();
				gxOffscreen.DrawImage(bitmap1, forSize1, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia);
				
				if (sScoreText !="")
				{
					bitmap1 = oMatrix.GetText(sScoreText,18);
					forSize1=new Rectangle(3,147, bitmap1.Width, bitmap1.Height);
					ia = new ImageAttributes();
					gxOffscreen.DrawImage(bitmap1, forSize1, 0, 0, bitmap1.Width,   bitmap1.Height, GraphicsUnit.Pixel, ia);
				}
				if (bGameOver)
				{
					BigText(gxOffscreen,Color.Red,"GAME OVER",17,40,80);		
				}
				// Draw the offscreen Bitmap to the form and
				// dispose of the graphics context.
				e.Graphics.DrawImage(m_bmpOffscreen, 0, 0, ClientRectangle, GraphicsUnit.Pixel);
				gxOffscreen.Dispose();
			}
			// Reset even when painting was skipped, so clicks are accepted again.
			bBusy=false;
		}

		private Color BackgroundImageColor(Image image)
		{
			// Copies the image to a Bitmap to read its top-left pixel for use as a colour key. The
			// copy is disposed at once.
			Bitmap bitmap = new Bitmap(image);
			Color color = bitmap.GetPixel(0, 0);
			bitmap.Dispose();
			return color;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!bBusy && MyControlArray != null)
			{
				// Passes the click position to the button array, which works out which button was
				// hit.
				MyControlArray.ClickButtonFromFormXY(e.X,e.Y);
			}

		}

		private void mnuSounds_Click(object sender, System.EventArgs e)
		{
			// Saves the new state at once as "1" or "0" under the same key the constructor reads.
			mnuSounds.Checked=!mnuSounds.Checked;
			string sSounds="";
			if (mnuSounds.Checked)
			{
				sSounds="1";
			}
			else
			{
				sSounds="0";
			}
			MySettings.SetItem("SoundActive",sSounds);
		}



	}
}
