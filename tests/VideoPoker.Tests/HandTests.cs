/*
 * Places a fixed five-card hand on the main window's card buttons, sets a bet of 3 and runs the
 * scoring step. It then checks the hand's name and that iBank holds the bet times the payout
 * multiplier. Each InlineData row is one hand, from a royal flush down to a losing hand.
 */
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class HandTests : Game
	{
		[Theory]
		[InlineData("TH JH QH KH AH", "ROYAL FLUSH", 50)]
		[InlineData("9S TS JS QS KS", "STRAIGHT FLUSH", 50)]
		[InlineData("7C 7H 7S 7D 2C", "FOUR OF A KIND", 15)]
		[InlineData("3C 3H 3S 9D 9C", "FULL HOUSE", 8)]
		[InlineData("2D 7D 9D JD KD", "FLUSH", 6)]
		[InlineData("5C 6H 7S 8D 9C", "STRAIGHT", 5)]
		[InlineData("AC 2H 3S 4D 5C", "STRAIGHT", 5)]
		[InlineData("QC QH QS 4D 9C", "THREE OF A KIND", 3)]
		[InlineData("4C 4H 9S 9D KC", "TWO PAIRS", 2)]
		[InlineData("JC JH 3S 6D 9C", "PAIR", 1)]
		[InlineData("TC TH 3S 6D 9C", "NO WIN", 0)]
		public void HandIsRankedAndPaysTheBetTimesItsMultiplier(string sHand, string sScore, int iMultiplier)
		{
			CFDudeWMS frMain = Open();
			string[] sCards = sHand.Split(' ');
			for (int i = 0; i < 5; i++)
			{
				// The value is the character's index in the string, so '2' gives 2, 'T' gives 10
				// and 'A' gives 14; the two leading dots leave 0 and 1 unused.
				Button(frMain, i + 1).Tag2 = "..23456789TJQKA".IndexOf(sCards[i][0]);
				// Suits are indexed from 1 the same way (C 1, H 2, S 3, D 4), so "TH" becomes
				// value 10, suit 2.
				Button(frMain, i + 1).Tag3 = ".CHSD".IndexOf(sCards[i][1]);
			}
			Set(frMain, "iBet", 3);

			Call(frMain, "WasItAScore");

			Assert.Equal(sScore, Get(frMain, "sScoreText"));
			// With the bet of 3, a royal flush expects 150, while a pair of tens scores NO WIN and
			// expects 0.
			Assert.Equal(3 * iMultiplier, Get(frMain, "iBank"));
		}
	}
}
