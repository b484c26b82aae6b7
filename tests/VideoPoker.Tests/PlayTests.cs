/*
 * Plays the main window through its bet, deal and card taps. The tests check the five-credit bet
 * cap, that betting is locked once cards are dealt, and that dealing with no bet does nothing.
 * They also check that holding keeps a card through the draw, that a fresh deck is shuffled, and
 * what opens when the credits run out.
 */
using System.Collections.Generic;
using System.Data;
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class PlayTests : Game
	{
		[Fact]
		public void BetOneMovesACreditIntoTheBetUpToFiveAndNotAfterTheDeal()
		{
			CFDudeWMS frMain = Open();
			for (int i = 0; i < 6; i++)
			{
				// Six taps: the first five move one credit each and the sixth is refused at the
				// cap, leaving a bet of 5 and 95 credits.
				Tap(frMain, iBetX, iBetOneY);
			}
			Assert.Equal(5, Get(frMain, "iBet"));
			Assert.Equal(95, Get(frMain, "iCredits"));

			Call(frMain, "NewGame");
			Tap(frMain, iBetX, iBetOneY);
			Tap(frMain, iDealX, iDealY);
			// Once cards are dealt, both bet buttons are ignored, so the bet stays 1 and the
			// credits stay 99.
			Tap(frMain, iBetX, iBetOneY);
			Tap(frMain, iBetX, iBetMaxY);
			Assert.Equal(1, Get(frMain, "iBet"));
			Assert.Equal(99, Get(frMain, "iCredits"));
		}

		[Fact]
		public void BetMaxTopsTheBetUpToFiveOrDoesNothingWhenCreditsAreShort()
		{
			CFDudeWMS frMain = Open();
			Tap(frMain, iBetX, iBetOneY);
			Tap(frMain, iBetX, iBetOneY);
			// Two single bets put 2 in; Bet Max adds 3 more, so the credits drop from 98 to 95.
			Tap(frMain, iBetX, iBetMaxY);
			Assert.Equal(5, Get(frMain, "iBet"));
			Assert.Equal(95, Get(frMain, "iCredits"));

			Call(frMain, "NewGame");
			Set(frMain, "iCredits", 4);
			// Four credits can't top a bet of 0 up to 5, so Bet Max changes nothing.
			Tap(frMain, iBetX, iBetMaxY);
			Assert.Equal(0, Get(frMain, "iBet"));
			Assert.Equal(4, Get(frMain, "iCredits"));
		}

		[Fact]
		public void DealWithoutABetSaysNoBetPlacedAndDealsNothing()
		{
			CFDudeWMS frMain = Open();
			Tap(frMain, iBetX, iBetMaxY);
			Tap(frMain, iDealX, iDealY);
			Tap(frMain, iDealX, iDealY);
			// The second deal draws and settles the hand, which leaves no bet; the hand is
			// recorded to show that the next deal leaves it alone.
			List<int> lstHand = Hand(frMain);

			Tap(frMain, iDealX, iDealY);

			Assert.Equal("NO BET PLACED", Get(frMain, "sScoreText"));
			Assert.Equal(0, Get(frMain, "iRolls"));
			Assert.Equal(lstHand, Hand(frMain));
		}

		[Fact]
		public void DealHoldAndDrawReplacesOnlyTheCardsNotHeldAndScoresTheHand()
		{
			CFDudeWMS frMain = Open();
			Tap(frMain, iBetX, iBetMaxY);
			Tap(frMain, iDealX, iDealY);
			List<int> lstDealt = Hand(frMain);
			Assert.Equal("HOLD TO KEEP", Get(frMain, "sScoreText"));
			Assert.Equal(5, new HashSet<int>(lstDealt).Count);
			// As value*10+suit, a two of clubs is 21 and an ace of diamonds is 144, the bounds of
			// any card.
			Assert.All(lstDealt, iCard => Assert.InRange(iCard, 21, 144));

			// Holding card 2 keeps index 1 of the hand, the one compared after the draw.
			TapCard(frMain, 2);
			Assert.True(Button(frMain, 2).Selected);
			Assert.False(Button(frMain, 11).Greyed);
			Assert.True(Button(frMain, 12).Greyed);
			Tap(frMain, iDealX, iDealY);

			List<int> lstDrawn = Hand(frMain);
			Assert.Equal(lstDealt[1], lstDrawn[1]);
			foreach (int i in new int[] { 0, 2, 3, 4 })
			{
				// Replacements come from the rest of the deck, so none may equal a dealt card.
				Assert.DoesNotContain(lstDrawn[i], lstDealt);
			}
			Assert.Contains((string) Get(frMain, "sScoreText"), new[] { "ROYAL FLUSH", "STRAIGHT FLUSH", "FOUR OF A KIND",
				"FULL HOUSE", "FLUSH", "STRAIGHT", "THREE OF A KIND", "TWO PAIRS", "PAIR", "NO WIN" });
			Assert.Equal(0, Get(frMain, "iBet"));
			Assert.Equal(0, Get(frMain, "iRolls"));
		}

		[Fact]
		public void AFreshDeckShuffledOnceDealsItsTopCardsOutOfTheBuiltOrder()
		{
			// A fair shuffle deals five cards in the built order once in 120 decks.
			int iInOrder = 0;
			for (int i = 0; i < 8; i++)
			{
				clsDeck myDeck = new clsDeck();
				myDeck.Shuffle();
				int iLast = -1;
				bool bInOrder = true;
				for (int j = 0; j < 5; j++)
				{
					int iTag = myDeck.DealCard().Tag;
					// The strict comparison means a repeated tag also breaks the order.
					bInOrder = bInOrder && iTag > iLast;
					iLast = iTag;
				}
				iInOrder += bInOrder ? 1 : 0;
			}
			// Eight decks expect about 8/120 in-order deals, so more than 2 means the top of the
			// deck too often stayed in the built order.
			Assert.True(iInOrder <= 2, iInOrder + " of 8 decks dealt in the built order");
		}

		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void GameOverOpensTheEntryForATopSixScoreElseTheList(bool bTopSix)
		{
			CFDudeWMS frMain = Open();
			DataTable dtScores = ((MyData) Get(frMain, "mdStore")).DTHighScore.Tables[0];
			dtScores.Clear();
			// Six rows of 1000 fill the top six only when bTopSix is false, so the small final
			// score can't enter the list.
			for (int i = 0; i < 6 && !bTopSix; i++)
			{
				dtScores.Rows.Add("BEST", 1000);
			}
			Set(frMain, "iCredits", 5);
			// Bet Max with 5 credits stakes all of them, then the deal and the draw end the game.
			Tap(frMain, iBetX, iBetMaxY);
			Tap(frMain, iDealX, iDealY);
			Tap(frMain, iDealX, iDealY);

			Assert.True((bool) Get(frMain, "bGameOver"));
			Assert.Equal(bTopSix ? 1 : 0, OpenForms<frmHighScore>().Count);
			Assert.Equal(bTopSix ? 0 : 1, OpenForms<frmHighScoreList>().Count);
		}

		/// <summary>
		/// Each card as value * 10 + suit.
		/// </summary>
		private static List<int> Hand(CFDudeWMS frMain)
		{
			List<int> lstHand = new List<int>();
			for (int i = 1; i <= 5; i++)
			{
				// Tag2 and Tag3 hold the value and the suit, coded as HandTests sets them.
				lstHand.Add(Button(frMain, i).Tag2 * 10 + Button(frMain, i).Tag3);
			}
			return lstHand;
		}
	}
}
