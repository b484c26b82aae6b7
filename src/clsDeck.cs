using System;
using System.Collections;
using System.Threading; 

namespace EvleTro
{
  public class clsDeck : System.Collections.CollectionBase
  {
    /// <summary>
    /// Builds values 2 to 14 in suit order 1,4,2,3. Each card's Tag is its index at creation, 0 to
    /// 51.
    /// </summary>
    public clsDeck()
    {
      //Fill pack with all 52 cards
      for (int i=1;i<14;i++)
      {
        clsCard c;

        c = new clsCard(i+1,1);
        List.Add(c);
         c.Tag = Count-1;

         c = new clsCard(i+1,4);
        List.Add(c);
        c.Tag = Count-1;
                  
        c = new clsCard(i+1,2);
         List.Add(c);
        c.Tag = Count-1;

        c = new clsCard(i+1,3);
        List.Add(c);
        c.Tag = Count-1;
      }
    }

    public void Shuffle()
    {
      clsCard c;
      System.Random r = new System.Random();
      
      for(int i=1;i<53;i++)
      {
        Thread.Sleep(r.Next(1,4));
        
        // Picks one of the 53-i cards not yet moved and sends it to the bottom.
        int cardPosition = r.Next(1,54-i);
        c = (clsCard)List[cardPosition-1];
        List.RemoveAt(cardPosition-1);
        List.Add(c);
      }
    }

    public clsCard DealCard()
    {
      clsCard c = (clsCard)List[0];

      List.RemoveAt(0);
      // Count stays 52, so the deck never runs out.
      List.Add(c); //Send it to Bin at the bottom
 
      return c;
    }
  }
}
