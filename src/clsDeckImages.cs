using System.Windows.Forms;
using System.Drawing;

namespace EvleTro
{
  public class clsDeckImages
  {
    //Constants for referencing the suit of a card
    public const int SU_Clubs=1;
    public const int SU_Hearts=2;
    public const int SU_Spades=3;
    public const int SU_Diamonds=4;
    public const int CA_CardBack=5;
    public const int CA_Numbers=6;

    /// <summary>
    /// Slot 0 is a plain face, 1 to 4 match the suit constants, 5 is the card back and 6 is the
    /// number strip.
    /// </summary>
    private Image[] Images = new Image[7];

    public clsDeckImages()
    {
      Images[0] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "Blank");
      Images[1] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "BlankClubs");
      Images[2] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "BlankHearts");
      Images[3] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "BlankSpades");
      Images[4] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "BlankDiamonds");
      Images[5] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "CardBack");
      Images[6] = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "Numbers");
    }

    public Image Image(int iIndex, int iValue)
    { //Use this function to retrieve a card image from those in the array
      if (iIndex==CA_Numbers)
      { //We are requesting the number image
        // Returns the stored strip itself rather than a drawn copy.
        return Images[CA_Numbers];
      }
      else
      {
        return GetCard(iIndex, iValue);
      }
    }

    private Image GetCard(int iIndex, int iValue)
    { //Draws a number onto the generic back image (for all 4 suits) and returns the new image
      Image imgBlank = Images[iIndex];
      Image imgNumber;
      Image imgTemp = new Bitmap(imgBlank.Width, imgBlank.Height);
      Graphics Pic = Graphics.FromImage(imgTemp);

      Pic.DrawImage(imgBlank,
        0,
        0,
        new Rectangle(0,0,imgBlank.Width, imgBlank.Height),
        GraphicsUnit.Pixel);

      // Index 0 is not CA_CardBack either, so the plain face also gets a number drawn.
      if (iIndex!=CA_CardBack) //If it's not the upside down card (eg. it's one of the 4 suits) draw the suit Letter and number onto it
      {
        imgNumber = GetNofromImage(iValue, iIndex, false);

        Pic.DrawImage(imgNumber,
          15,
          22,
          new Rectangle(0,0,imgNumber.Width, imgNumber.Height),
          GraphicsUnit.Pixel);
        imgNumber.Dispose();
      }

      Pic.Dispose();
      return imgTemp;
    }

    private Image GetNofromImage(int iNumber, int iSuit, bool bUpsideDown)
    { //Grab the appropriate number and letter from the bitmap file
      //Numbers 2-9 are same width
      //1 and 10 have 5 pixels extra left and right margin
      //J,Q,K,A have 7,10, 12 and 13 extra pixels margin each
      int iTopPosition=0;
      // A value outside 2 to 14 keeps this at 0, which is the first glyph column.
      int iLeftPosition=0;
      int iWidth=18;
      int iHeight=17;

      // Black glyphs sit at rows 40 and 59, and red ones at 3 and 23. The second row of each is
      // used when bUpsideDown is set.
      if(iSuit==SU_Clubs || iSuit==SU_Spades)
      { //Black Letter "A"
        if (!bUpsideDown)
        {
          iTopPosition=40;
        }
        else 
        {
          iTopPosition=59;
        }
      }
      else
      { //(4,2) //Red Letter "A"
        if (!bUpsideDown)
        {
          iTopPosition=3;
        }
        else 
        {
          iTopPosition=23;
        }
      }

      if (!bUpsideDown)
      {
        // The left edge is (n-2)*16 plus that value's margin. 10 gives 8*16+5 = 133, and 14 gives
        // 12*16+13 = 205 with width 16.
        if (iNumber>=2 && iNumber<=9)
        {
          iLeftPosition = (iNumber-2) * 16;
        }
        else if (iNumber==10)
        {
          iLeftPosition = (iNumber-2) * 16 + 5;
        }
        else if (iNumber==11)
        {
          iLeftPosition = (iNumber-2) * 16 + 7;
        }
        else if (iNumber==12)
        {
          iLeftPosition = (iNumber-2) * 16 + 10;
        }
        else if (iNumber==13)
        {
          iLeftPosition = (iNumber-2) * 16 + 12;
        }
        else if (iNumber==14)
        {
          iLeftPosition = (iNumber-2) * 16 + 13;
          iWidth=16;
        }
      }
      else
      {
        // Upside-down columns count back from 203. 5 gives 203-48 = 155, and 14 counts back from
        // 205 to reach 0.
        if (iNumber>=2 && iNumber<=9)
        {
          iLeftPosition = 203 - ((iNumber-2) * 16);
        }
        else if (iNumber==10)
        {
          iLeftPosition = 203 - ((iNumber-2) * 16 + 5);
        }
        else if (iNumber==11)
        {
          iLeftPosition = 203 - ((iNumber-2) * 16 + 7);
        }
        else if (iNumber==12)
        {
          iLeftPosition = 203 - ((iNumber-2) * 16 + 10);
        }
        else if (iNumber==13)
        {
          iLeftPosition = 203 - ((iNumber-2) * 16 + 12);
        }
        else if (iNumber==14)
        {
          iLeftPosition = 205 - ((iNumber-2) * 16 + 13);
          iWidth=16;
        }
      }

      return GetBMPSect(Images[CA_Numbers], new Rectangle(iLeftPosition,iTopPosition, iWidth, iHeight));
    }

    private Image GetBMPSect(Image srcBitmap, Rectangle section)
    { //Grab a section from a larger image
      Bitmap bmp = new Bitmap(section.Width, section.Height);
      Graphics g = Graphics.FromImage(bmp);

      g.DrawImage(srcBitmap, 0, 0, section, GraphicsUnit.Pixel);
      g.Dispose();
      return bmp;
    }
  }
}
