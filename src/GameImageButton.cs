/*
 * Holds the state of one drawn game cell rather than a real control: position, size, caption,
 * three integer tags, display flags and seven bitmaps. Tag2 chooses which bitmap Image returns.
 * The setters that change what is drawn raise Dirty, which callers clear themselves; changes to
 * position, size, TextSize, Visible and Selectable leave it alone.
 */
using System.Drawing;
using System.Windows.Forms;

namespace EvleTro
{
	public class GameImageButton
	{
		private int iTag;
		private int iTag2 ;
		private int iTag3 ;
		private bool bVisible=true;
		private bool bSelected = false;
		private string sText="";
		private int iTextSize=0;
		private System.Drawing.Image[] Images = new Image[7];
		private System.Drawing.Size sSize;
		private int iTop;
		private int iLeft;
		bool bDirty;
		bool bSelectable=true;
		bool bGreyed = false;
		bool bUseBackGroundImage = false;

		public GameImageButton() 
		{
			// Default size is 30x30, and every new button calls the resource reader seven times to
			// fill its own image array.
			this.Size = new Size(30,30);
			// We read drawing from resources
			Images[0] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "Blank") ;
			Images[1] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "1") ;
			Images[2] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "2") ;
			Images[3] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "3") ;
			Images[4] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "4") ;
			Images[5] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "5") ;
			Images[6] = CFDudeResource.ReadBitmapResource(this.GetType().Assembly,"Pics", "6") ;
		}
		
		public Image Image 
		{
			get 
			{
				// A Tag2 from 0 to 6 picks the matching bitmap, e.g. 3 gives the "3" picture;
				// anything outside, such as -1 or 7, falls back to the blank at index 0.
				if (this.iTag2 >=0 && this.iTag2 <=6) 
				{
					return Images[this.iTag2];
				}
				else 
				{
					return Images[0]; //Blank
				}	
			}
		}
		public Size Size
		{
			get 
			{
				return sSize;
			}
			set
			{
				sSize=value;
			}
		}
		public string Text
		{
			get 
			{
				return sText;
			}
			set
			{
				// Dirty is raised only on a real change, so assigning the same text leaves it
				// unset; Tag2 and Tag3 follow the same rule.
				if (sText!=value) 
				{
					this.sText=value;
					this.Dirty = true;
				}
			}
		}
		public int TextSize
		{
			get 
			{
				return  iTextSize;
			}
			set
			{
				this.iTextSize=value;
			}
		}
		/// <summary>
		/// ButtonArray sets this to the button's position in its list and uses it to fetch the
		/// button again after a hit test.
		/// </summary>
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
		public int Tag2
		{
			get 
			{
				return iTag2;
			}
			set
			{
				if (value != iTag2) 
				{
					iTag2=value;
					this.Dirty = true;
				}
			}
		}
		public int Tag3
		{
			get 
			{
				return iTag3;
			}
			set
			{
				if (value != iTag3) 
				{
					iTag3=value;
					this.Dirty = true;
				}
			}
		}

		public int Left
		{
			get 
			{
				return iLeft;
			}
			set
			{
				iLeft=value;
			}
		}
		public int Top
		{
			get 
			{
				return iTop;
			}
			set
			{
				iTop=value;
			}
		}
		public int Height
		{
			get 
			{
				return sSize.Height;

			}
			set
			{
				// sSize is a field, so its Height can be changed in place; the same assignment
				// through the Size property would only alter a copy of the struct.
				sSize.Height=value;
			}
		}
		public int Width
		{
			get 
			{
				return sSize.Width;
			}
			set
			{
				sSize.Width=value;
			}
		}

		public bool Selected 
		{
			get 
			{
				return bSelected;
			}
			set
			{
				// Unlike Text and the tags, Selected, Greyed and UseBackGroundImage mark the
				// button dirty even when the new value equals the old one.
				bSelected=value;
				this.Dirty = true;
			}
		}

		public bool Visible 
		{
			get 
			{
				return bVisible;
			}
			set
			{
				bVisible=value;
			}
		}

		public bool Selectable
		{
			get 
			{
				return bSelectable;
			}
			set
			{
				bSelectable=value;
			}
		}
		public bool Greyed
		{
			get 
			{
				return bGreyed;
			}
			set
			{
				bGreyed=value;
				this.Dirty = true;
			}
		}
		public bool UseBackGroundImage
		{
			get 
			{
				return bUseBackGroundImage;
			}
			set
			{
				bUseBackGroundImage=value;
				this.Dirty = true;
			}
		}
		public bool Dirty
		{
			get 
			{
				return bDirty;
			}
			set
			{
				bDirty=value;
			}
		}
	}

}
