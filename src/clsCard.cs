using System;

namespace EvleTro
{
  public class clsCard
  {
    private int iValue;
    private int iSuit;
    /// <summary>
    /// Set once by clsDeck. Shuffling moves cards but leaves Tag unchanged.
    /// </summary>
    private int iTag; //Position in the Card Array, used to show which cards are being held OR move on program over cards

    public clsCard(int iCardValue, int iCardSuit)
    {
      iValue=iCardValue;
      iSuit=iCardSuit; //1-Clubs, 2-Hearts, 3-Spades, 4-Diamonds
    }

    /// <summary>
    /// Ranges from 2 to 14 as clsDeck builds it.
    /// </summary>
    public int Value
    {
      get
      {
        return iValue;
      }
    }

    public int Suit
    {
      get
      {
        return iSuit;
      }
    }

    public int Tag
    {
      get
      {
        return iTag;
      }
      set
      {
        iTag=value;
      }
    }
  }
}
