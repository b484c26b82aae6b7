/*
 * Builds a background image for a GameImageButton by cutting out the rectangle the button covers
 * from one of two full-size backgrounds, which the constructor loads once. GetButtonImage uses the
 * dim background when the button is Greyed and the normal one otherwise. It pastes the cut onto a
 * black bitmap of the button's size and returns it.
 */
using System.Windows.Forms;
using System.Drawing;

namespace EvleTro
{
  public class clsBackImage
  {
    private Image imgBackNormal;
    private Image imgBackDim;

    public clsBackImage()
    {
      imgBackNormal = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "EvleTroHeader");
      imgBackDim = CFDudeResource.ReadBitmapResource(GetType().Assembly, "Pics", "VideoPokerDim");
    }

    public Image GetButtonImage(GameImageButton aButton)
    {
      Image imgSection;
      Image imgReturnImage=new Bitmap(aButton.Width, aButton.Height);
      Graphics imgGraphics = Graphics.FromImage(imgReturnImage);

      Rectangle rctMatte = new Rectangle(0, 0, aButton.Width, aButton.Height);
      imgGraphics.FillRectangle(new SolidBrush(Color.Black), rctMatte);

      if (aButton.Greyed)
      {
        imgSection = GetBMPSect(imgBackDim, new Rectangle(aButton.Left, aButton.Top, aButton.Width, aButton.Height));
      }
      else
      {
        imgSection = GetBMPSect(imgBackNormal, new Rectangle(aButton.Left, aButton.Top, aButton.Width, aButton.Height));
      }

      imgGraphics.DrawImage(imgSection, 0,0, new Rectangle(0,0,imgSection.Width, imgSection.Height), GraphicsUnit.Pixel);
      // Only the temporary section is disposed here. The returned bitmap stays alive, so disposing
      // it is left to the caller.
      imgSection.Dispose();
      imgGraphics.Dispose();
      return imgReturnImage;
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
