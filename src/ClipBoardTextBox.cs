/*
 * Extends the text box with a context menu for copy, cut, paste, undo and select all, and turns on
 * the soft input panel while it has focus in a portrait layout. Clipboard actions do not call
 * managed clipboard methods; each one injects a Ctrl+letter keystroke through keybd_event so the
 * native edit control carries it out. Menu clicks go through protected virtual handlers to public
 * virtual action methods, so a subclass can override either level.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

namespace EvleTro
{
	public class ClipBoardTextBox : TextBox
	{
		/// <summary>
		/// Flags for the dwFlags argument of keybd_event; KEYUP marks a key release and is OR-ed
		/// with SILENT for the release calls.
		/// </summary>
		private const byte KEYEVENTF_KEYUP = 0x02;
		private const byte KEYEVENTF_SILENT = 0x04;

		/// <summary>
		/// Virtual-key codes; each letter code equals its uppercase ASCII value, e.g. 'C' is 67.
		/// </summary>
		private const byte VK_CONTROL = 17;  // ctrl key
		private const byte VK_Z = 90;  // 'Z' key
		private const byte VK_X = 88;  // 'X' key
		private const byte VK_C = 67;  // 'C' key
		private const byte VK_V = 86;  // 'V' key
		private InputPanel InputPanel1;

		// Import keybd_event from Coredll.dll, as it is used to simulate a keystroke
		[DllImport("coredll.dll")]
		static extern private void keybd_event(byte bVk, byte bScan, uint dwFlags, uint dwExtraInfo);

		/// <summary>
		/// Sends a Ctrl+key chord: Ctrl goes down first and up last, so the letter arrives while
		/// Ctrl is held, and a changed order would type a plain letter. The keys go to whichever
		/// window has keyboard focus.
		/// </summary>
		private void _SimulateKeystrokes(byte bVk)
		{
			// Press Ctrl key(down)
			keybd_event(VK_CONTROL, 0, KEYEVENTF_SILENT, 0);

			// Press the key(down)
			keybd_event(bVk, 0, KEYEVENTF_SILENT, 0);

			// Release the key(Up)
			keybd_event(bVk, 0, KEYEVENTF_SILENT | KEYEVENTF_KEYUP, 0);

			// Release Ctrl key(Up)
			keybd_event(VK_CONTROL, 0, KEYEVENTF_SILENT | KEYEVENTF_KEYUP, 0);
		}
		// we use this to refer the menu items
		MenuItem fSelectAll = null;
		MenuItem fCopy = null;
		MenuItem fCut = null;
		MenuItem fPaste = null;
		MenuItem fUndo = null;

		// use this to make a new ContextMenu
		ContextMenu fMenu = null;

		public ClipBoardTextBox() : base()
		{
			// make a new ContextMenu
			fMenu = new ContextMenu();

			fCopy = new MenuItem();
			fCopy.Text = "Copy";
			fCopy.Click += new EventHandler(CopyText_Click);
			fMenu.MenuItems.Add(fCopy);

			fCut = new MenuItem();
			fCut.Text = "Cut";
			fCut.Click += new EventHandler(CutText_Click);
			fMenu.MenuItems.Add(fCut);

			fPaste = new MenuItem();
			fPaste.Text = "Paste";
			fPaste.Click += new EventHandler(PasteText_Click);
			fMenu.MenuItems.Add(fPaste);

			fUndo = new MenuItem();
			fUndo.Text = "Undo";
			fUndo.Click += new EventHandler(UndoText_Click);
			fMenu.MenuItems.Add(fUndo);

			fSelectAll = new MenuItem();
			fSelectAll.Text = "Select All";
			fSelectAll.Click += new EventHandler(SelectAll_Click);
			fMenu.MenuItems.Add(fSelectAll);

			// set it as our ContextMenu
			this.ContextMenu = fMenu;
			InputPanel1 = new InputPanel();
		}


		public virtual void Undo()
		{
			_SimulateKeystrokes(VK_Z);
		}

		public virtual void Cut()
		{
			_SimulateKeystrokes(VK_X);
		}

		public virtual void Copy()
		{
			_SimulateKeystrokes(VK_C);
		}

		public virtual void Paste()
		{
			_SimulateKeystrokes(VK_V);
		}


		/// <summary>
		/// These getters expose the menu items so a host form can relabel, disable or rewire them.
		/// </summary>
		public MenuItem SelectAllItem
		{
			get
			{
				return fSelectAll;
			}
		}

		public MenuItem CopyItem
		{
			get
			{
				return fCopy;
			}
		}

		public MenuItem CutItem
		{
			get
			{
				return fCut;
			}
		}

		public MenuItem PasteItem
		{
			get
			{
				return fPaste;
			}
		}

		public MenuItem UndoItem
		{
			get
			{
				return fUndo;
			}
		}



		protected virtual void SelectAll_Click(object sender, EventArgs e)
		{
			base.SelectAll();
		}
		protected virtual void CutText_Click(object sender, EventArgs e)
		{
			Cut();
		}

		protected virtual void CopyText_Click(object sender, EventArgs e)
		{
			Copy();
		}

		protected virtual void PasteText_Click(object sender, EventArgs e)
		{
			Paste();
		}

		protected virtual void UndoText_Click(object sender, EventArgs e)
		{
			Undo();
		}

		protected virtual void SelectAllText_Click(object sender, EventArgs e)
		{
			base.SelectAll();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			// Width below Height means the parent is in portrait, and only then is the soft
			// keyboard shown; the box must already have a parent when it gets focus.
			if (this.Parent.Width < this.Parent.Height)
			{
				InputPanel1.Enabled=true;
			}
			base.OnGotFocus(e);
		}
		protected override void OnLostFocus(EventArgs e)
		{
			if (this.Parent.Width < this.Parent.Height)
			{
				InputPanel1.Enabled=false;
			}
			base.OnLostFocus(e);
		}


	}
}
