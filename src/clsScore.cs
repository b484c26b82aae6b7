/*
 * Keeps a score sheet of thirteen categories, each paired with a public _Set flag that its setter
 * raises and GameOver checks, so the game ends once every flag is true. The six upper counts,
 * ThreeOf, FourOf and Chance store the value given. FullHouse and the two straights only remember
 * whether a positive value was ever set, and then report a fixed score. FiveOf counts positive
 * sets, and Total adds everything to SubTotal and its Bonus.
 */
namespace EvleTro
{
  public class clsScore
  {
    #region Score
    /// <summary>
    /// These are fixed awards: a positive value set on FullHouse, SmallStraight or LargeStraight is
    /// never stored, and these constants are returned instead.
    /// </summary>
    private int iFullHouse_Score = 25;
    private int iSmallStraight_Score = 30;
    private int iLargeStraight_Score = 40;
    private int iFiveOf_Score = 50;
    private int iBonus_Score = 35;
    /// <summary>
    /// SubTotal must reach this to earn the bonus: 63 gives 35, while 62 gives 0.
    /// </summary>
    private int iBonus_Threshold = 63;

    /// <summary>
    /// These flags are public fields, so outside code can read them to see which categories are
    /// still open, or write them directly.
    /// </summary>
    public bool bOnes_Set = false;
    public bool bTwos_Set = false;
    public bool bThrees_Set = false;
    public bool bFours_Set = false;
    public bool bFives_Set = false;
    public bool bSixes_Set = false;
    public bool bThreeOf_Set = false;
    public bool bFourOf_Set = false;
    public bool bFullHouse_Set = false;
    public bool bSmallStraight_Set = false;
    public bool bLargeStraight_Set = false;
    public bool bFiveOf_Set = false;
    public bool bChance_Set = false;

    private int iOnes = 0;
    private int iTwos = 0;
    private int iThrees = 0;
    private int iFours = 0;
    private int iFives = 0;
    private int iSixes = 0;
    private int iThreeOf = 0;
    private int iFourOf = 0;
    private bool bFullHouse = false;
    private bool bSmallStraight = false;
    private bool bLargeStraight = false;
    private int iFiveOf = 0;
    private int iChance = 0;
    #endregion

    public clsScore()
    {
    }

    #region Properties
    public bool GameOver
    {
      get
      {
        if (bOnes_Set && bTwos_Set && bThrees_Set && bFours_Set && bFives_Set && bSixes_Set &&
          bThreeOf_Set && bFourOf_Set && bFullHouse_Set && bSmallStraight_Set && 
          bLargeStraight_Set && bFiveOf_Set && bChance_Set)
        {
          return true;
        }
        else
        {
          return false;
        }
      }
    }

    public int Ones
    {
      get
      {
        return iOnes;
      }
      set
      {
        // Each setter overwrites the stored value without checking its flag, so setting a category
        // twice keeps only the last value.
        iOnes = value;
        bOnes_Set = true;
      }
    }
    public int Twos
    {
      get
      {
        return iTwos;
      }
      set
      {
        iTwos = value;
        bTwos_Set = true;
      }
    }
    public int Threes
    {
      get
      {
        return iThrees;
      }
      set
      {
        iThrees = value;
        bThrees_Set = true;
      }
    }
    public int Fours
    {
      get
      {
        return iFours;
      }
      set
      {
        iFours = value;
        bFours_Set = true;
      }
    }
    public int Fives
    {
      get
      {
        return iFives;
      }
      set
      {
        iFives = value;
        bFives_Set = true;
      }
    }
    public int Sixes
    {
      get
      {
        return iSixes;
      }
      set
      {
        iSixes = value;
        bSixes_Set = true;
      }
    }
    public int Chance
    {
      get
      {
        return iChance;
      }
      set
      {
        iChance = value;
        bChance_Set = true;
      }
    }
    public int ThreeOf
    {
      get
      {
        return iThreeOf;
      }
      set
      {
        iThreeOf = value;
        bThreeOf_Set = true;
      }
    }
    public int FourOf
    {
      get
      {
        return iFourOf;
      }
      set
      {
        iFourOf = value;
        bFourOf_Set = true;
      }
    }
    public int FullHouse
    {
      get
      {
        if (bFullHouse)
        {
          return iFullHouse_Score;
        }
        else
        {
          return 0;
        }
      }
      set
      {
        // Zero or a negative value still closes the category but scores nothing. Once a positive
        // value has made it true, later sets never clear it.
        if (value > 0)
        {
          bFullHouse = true;
        }

        bFullHouse_Set = true;
      }
    }
    public int SmallStraight
    {
      get
      {
        if (bSmallStraight)
        {
          return iSmallStraight_Score;
        }
        else
        {
          return 0;
        }
      }
      set
      {
        if (value > 0)
        {
          bSmallStraight = true;
        }
        bSmallStraight_Set = true;
      }
    }
    public int LargeStraight
    {
      get
      {
        if (bLargeStraight)
        {
          return iLargeStraight_Score;
        }
        else
        {
          return 0;
        }
      }
      set
      {
        if (value > 0)
        {
          bLargeStraight = true;
        }
        bLargeStraight_Set = true;
      }
    }
    public int FiveOf
    {
      get
      {
        // Each positive set counts once: two positive sets give 50 * 2 = 100.
        return iFiveOf_Score * iFiveOf;
      }
      set
      {
        if (value > 0)
        {
          iFiveOf = iFiveOf + 1;
          // The category stays open after the first and second positive sets and closes on the
          // third. A zero or negative value closes it at once, keeping the count so far.
          if (iFiveOf == 3) //Can only have 3 FiveOf's per game
          {
            bFiveOf_Set = true;
          }
        }
        else
        {
          bFiveOf_Set = true;
        }
      }
    }
    public int SubTotal
    {
      get
      {
        return iOnes + iTwos + iThrees + iFours + iFives + iSixes;
      }
    }
    public int Bonus
    {
      get
      {
        if (SubTotal >= iBonus_Threshold)
        {
          return iBonus_Score;
        }
        else
        {
          return 0;
        }
      }
    }
    public int Total
    {
      get
      {
        // For example, upper counts summing to 63 add a 35 bonus; with ThreeOf 20, a scored
        // FullHouse and nothing else, Total is 63 + 35 + 20 + 25 = 143.
        return SubTotal + Bonus + ThreeOf + FourOf + FullHouse + SmallStraight + LargeStraight + FiveOf + Chance;
      }

    }
    #endregion
  }
}
