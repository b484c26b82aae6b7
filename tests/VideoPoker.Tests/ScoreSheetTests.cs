/*
 * Checks the clsScore sheet's rules. The upper bonus starts at a sum of 63. Fixed boxes score
 * their set value for any positive entry and close at zero otherwise. Five of a kind adds up over
 * repeated entries and closes at the third. GameOver turns true only when all thirteen boxes are
 * set.
 */
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class ScoreSheetTests
	{
		[Fact]
		public void UpperBonusIsPaidFromSixtyThree()
		{
			clsScore MyScore = new clsScore();
			MyScore.Ones = 3;
			MyScore.Twos = 6;
			MyScore.Threes = 9;
			MyScore.Fours = 12;
			MyScore.Fives = 15;
			// The six upper boxes sum to 62, one short of the bonus.
			MyScore.Sixes = 17;
			Assert.Equal(0, MyScore.Bonus);

			MyScore.Sixes = 18;

			Assert.Equal(35, MyScore.Bonus);
			// An upper sum of 63 plus the bonus of 35 gives 98.
			Assert.Equal(98, MyScore.Total);
		}

		[Fact]
		public void FixedBoxesScoreTheirValueForAnyPositiveEntryAndCloseAtZeroOtherwise()
		{
			clsScore MyScore = new clsScore();

			// 1 and 7 both score the boxes' fixed 25 and 30, and 0 closes the large straight, for
			// a total of 55.
			MyScore.FullHouse = 1;
			MyScore.SmallStraight = 7;
			MyScore.LargeStraight = 0;

			Assert.Equal(25, MyScore.FullHouse);
			Assert.Equal(30, MyScore.SmallStraight);
			Assert.Equal(0, MyScore.LargeStraight);
			Assert.True(MyScore.bLargeStraight_Set);
			Assert.Equal(55, MyScore.Total);
		}

		[Fact]
		public void FiveOfAKindCountsEachOneAndClosesAtTheThird()
		{
			clsScore MyScore = new clsScore();

			MyScore.FiveOf = 50;
			// Each assignment adds to the box rather than replacing it.
			MyScore.FiveOf = 50;
			Assert.Equal(100, MyScore.FiveOf);
			Assert.False(MyScore.bFiveOf_Set);
			MyScore.FiveOf = 50;

			Assert.Equal(150, MyScore.FiveOf);
			Assert.True(MyScore.bFiveOf_Set);
		}

		[Fact]
		public void GameOverOnlyOnceAllThirteenBoxesAreSet()
		{
			clsScore MyScore = new clsScore();
			MyScore.Ones = 1;
			MyScore.Twos = 2;
			MyScore.Threes = 3;
			MyScore.Fours = 4;
			MyScore.Fives = 5;
			MyScore.Sixes = 6;
			MyScore.ThreeOf = 0;
			MyScore.FourOf = 0;
			MyScore.FullHouse = 0;
			MyScore.SmallStraight = 0;
			MyScore.LargeStraight = 0;
			MyScore.FiveOf = 0;
			Assert.False(MyScore.GameOver);

			// Chance is the thirteenth box, set last to show that the other twelve are not enough.
			MyScore.Chance = 20;

			Assert.True(MyScore.GameOver);
		}
	}
}
