using System;
using System.Collections;
using System.Windows.Forms;

namespace EvleTro
{
	/// <summary>
	/// A collection of buttons.
	/// </summary>
	public class ButtonArray : System.Collections.CollectionBase    
	{
		// COnstructor
		public ButtonArray(Form host) : base() 
		{
			this.HostForm = host;
		}

		MyClickEventHandler _ButtonClicked;
		public event MyClickEventHandler ButtonClicked
		{
			add 
			{
				_ButtonClicked += value;
			}
			remove
			{
				_ButtonClicked -= value;
			}
		}

		MyEventHandler _RefreshMain;
		public event MyEventHandler RefreshMain
		{
			add 
			{
				_RefreshMain += value;
			}
			remove
			{
				_RefreshMain -= value;
			}
		}

		protected virtual void OnRefreshMain(EventArgs e) 
		{
			_RefreshMain(this,e);
		}

		protected virtual void OnButtonClicked(EventArgs e, int iIndex) 
		{
			_ButtonClicked(this,e,iIndex);
		}



		// Access the Items 
		public GameImageButton this[int Index] 
		{
			get 
			{
				return (GameImageButton) List[Index];
			}
		}
		


		private readonly Form HostForm;
		private int iTop;
		private int iLeft;
		private int iCols;
		private int iRows;

		public int Top 
		{
			set 
			{
				iTop = value;
			}
			get 
			{
				return iTop;
			}
		}

		public int Left
		{
			set 
			{
				iLeft = value;
			}
			get 
			{
				return iLeft;
			}
		}


		public int Rows
		{
			set 
			{
				iRows = value;
			}
			get 
			{
				return iRows;
			}
		}


		public int Cols
		{
			set 
			{
				iCols = value;
			}
			get 
			{
				return iCols;
			}
		}




		public void Refresh() 
		{
			// Nothing to do here as this just holds the data of the buttons !
		}

		// Add an item ( a new button ) and tag it with its index

		public GameImageButton AddNewButton() 
		{

			GameImageButton button = new GameImageButton();
			// and add it.
			List.Add(button);
			// Tag equals the button's position in List. ClickButtonFromFormXY uses it as an index.
			button.Tag = base.Count - 1;


			return button;
		}

		// Remove the latest and last images

		public void Remove() 
		{
			if (base.Count > 0) 
			{

				// Remove the item 
				List.RemoveAt(base.Count-1);

			}
		} // end of remove


		/// <summary>
		/// Edges are inclusive on both sides. On a shared border, the later button in the list wins
		/// because the loop keeps overwriting the tag.
		/// </summary>
		public void ClickButtonFromFormXY(int iX, int iY) 
		{
			int iButtonTag=-1;

			try 
			{
				foreach (GameImageButton b in base.List)
				{
					if (iX >= b.Left && iX <= (b.Left+b.Width) && iY >= b.Top && iY <=  (b.Top+b.Height))
					{
						iButtonTag = b.Tag;
					}
				}

				if (iButtonTag >=0 )
				{
					GameImageButton button;
					button=(GameImageButton) List[iButtonTag]; 
					if (button.Greyed == false)
					{
						// Only buttons with Tag2 > 0 that are Selectable toggle Selected. Any
						// non-greyed hit still raises ButtonClicked; greyed buttons raise nothing.
						if (button.Tag2 > 0 && button.Selectable == true) 
						{
							// You flip his flag 
							if (button.Selected == false) 
							{
								button.Selected = true;
							}
							else 
							{
								button.Selected = false;
							}
						}
						EventArgs e= new EventArgs();
						OnButtonClicked(e,iButtonTag);
					}
				}
			} 
			catch 
			{

			}
			// RefreshMain fires on every tap, including misses and swallowed exceptions. It is
			// outside the try, so it needs a subscriber.
			EventArgs f= new EventArgs();
			OnRefreshMain(f);
		}

	}
}
