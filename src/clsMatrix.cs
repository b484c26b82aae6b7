using System;
using System.Windows.Forms;
using System.Drawing;

namespace EvleTro
{
  public class clsMatrix
  {
    private Image imgNumbers;
    private Image imgBlanks;
    private Image imgLetters;
 
    public clsMatrix()
    {
      //Load the three strips
      imgNumbers = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "Nos");
      imgLetters = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "Letters");
      imgBlanks = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "BlankNos");
    }

    /// <summary>
    /// Draws the number right-aligned in iMatrixLength cells 13 px wide, with blank cells padding
    /// the left. 42 in 5 cells gives three blanks, then 4 at x 39 and 2 at x 52.
    /// </summary>
    public Image GetNumber(int iNumber, int iMatrixLength)
    {
      Image imgReturnNumber;
      int iNo=0;
      int iBlanks=0;

      //Make a new bitmap that is the required size
      Image imgMatrix = new Bitmap(13*iMatrixLength,19);
      Graphics Pic = Graphics.FromImage(imgMatrix);

      //Work out how many leading zeroes in number
      iBlanks = iMatrixLength - iNumber.ToString().Length;

      Rectangle rctMatte = new Rectangle(0, 0, 13*iMatrixLength,19);
      Pic.FillRectangle(new SolidBrush(Color.Black), rctMatte);

      //====Blank Spaces
      for(int i=0;i<iBlanks;i++)
      {
        Pic.DrawImage(imgBlanks,
          13*(i)  ,//Picture's top left hand corner x coord
          0,//Picture's top left hand corner y coord
          new Rectangle(0,0,imgBlanks.Width, imgBlanks.Height),
          GraphicsUnit.Pixel);
      }

      //====Number
      for(int i=0;i<iNumber.ToString().Length;i++)
      {
        // Digit d is cut from x 13*d of the number strip. The number must not be negative, because
        // a minus sign fails to parse as a digit.
        iNo = int.Parse(iNumber.ToString().Substring(i,1));
        imgReturnNumber = GetBMPSect(imgNumbers, new Rectangle(13*iNo,0,13,18));

        Pic.DrawImage(imgReturnNumber,
          13*(i+iBlanks),//Picture's top left hand corner x coord
          0,//Picture's top left hand corner y coord
          new Rectangle(0,0,imgReturnNumber.Width, imgReturnNumber.Height),
          GraphicsUnit.Pixel);
        imgReturnNumber.Dispose();
      }

      //Dispose of the handle of the new created bitmap (Important!)
      Pic.Dispose();

      //Return the completed teletext bitmap matrix
      return imgMatrix;
    }

    /// <summary>
    /// Draws the text left-aligned, with blank cells padding the right. Only space and the capitals
    /// A to Z map to cells.
    /// </summary>
    public Image GetText(string sText, int iMatrixLength)
    {
      Image imgReturnNumber;
      int iNo=0;
      int iBlanks=0;

      //Make a new bitmap that is the required size
      Image imgMatrix = new Bitmap(13*iMatrixLength,18); 
      Graphics Pic = Graphics.FromImage(imgMatrix);

      //Work out how many trailing blanks follow the text
      iBlanks = iMatrixLength - sText.Length;

      Rectangle rctMatte = new Rectangle(0, 0, 13*iMatrixLength - 1,18);
      Pic.FillRectangle(new SolidBrush(Color.Black), rctMatte);

      //====Number
      for(int i=0;i<sText.Length;i++)
      {
        char cTemp = System.Convert.ToChar(sText.Substring(i,1));
        iNo = cTemp;
        
        if (iNo==32)
        { //Put a space down
          Pic.DrawImage(imgBlanks,
            13 * (i) ,//Picture's top left hand corner x coord
            0,//Picture's top left hand corner y coord
            new Rectangle(0,0,imgBlanks.Width, imgBlanks.Height),
            GraphicsUnit.Pixel);
        }
        else
        {
          // 'C' gives 2 and is cut from x 26.
          iNo=iNo - 65; //Ascii A is 65
          imgReturnNumber = GetBMPSect(imgLetters, new Rectangle(13*iNo,0,13,18));
  
          Pic.DrawImage(imgReturnNumber,
            13 * (i),//Picture's top left hand corner x coord
            0,//Picture's top left hand corner y coord
            new Rectangle(0,0,imgReturnNumber.Width, imgReturnNumber.Height),
            GraphicsUnit.Pixel);
          imgReturnNumber.Dispose();
        }
      }

      //====Blank Spaces
      for(int i=0;i<iBlanks;i++)
      {
        Pic.DrawImage(imgBlanks,
          13 * (i+sText.Length)  ,//Picture's top left hand corner x coord
          0,//Picture's top left hand corner y coord
          new Rectangle(0,0,imgBlanks.Width, imgBlanks.Height),
          GraphicsUnit.Pixel);
      }

      //Dispose of the handle of the new created bitmap (Important!)
      Pic.Dispose();

      //Return the completed teletext bitmap matrix
      return imgMatrix;
    }

    private Image GetBMPSect(Image srcBitmap, Rectangle section)
    {
      Bitmap bmp = new Bitmap(section.Width, section.Height);
      Graphics g = Graphics.FromImage(bmp);

      g.DrawImage(srcBitmap, 0, 0, section, GraphicsUnit.Pixel);
      g.Dispose();
      return bmp;
    }
  }
}
