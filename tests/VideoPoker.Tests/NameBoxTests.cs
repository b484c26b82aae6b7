/*
 * Checks the high-score name box, a ClipBoardTextBox. Select All, Cut and Paste from its menu must
 * empty the box and then restore the text through the clipboard. The box must also raise GotFocus
 * when its form is shown and LostFocus when the focus moves to the save button.
 */
using System.Drawing;
using System.Windows.Forms;
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class NameBoxTests : Game
	{
		[Fact]
		public void MenuCutEmptiesTheNameBoxAndPasteBringsTheTextBack()
		{
			frmHighScore frName = new frmHighScore(new MyData(), 120);
			// With no window manager X gives the keys to the window under the pointer.
			frName.StartPosition = FormStartPosition.Manual;
			frName.Location = new Point(Cursor.Position.X - 20, Cursor.Position.Y - 20);
			frName.Show();
			ClipBoardTextBox txtName = (ClipBoardTextBox) Get(frName, "txtName");
			txtName.Focus();
			txtName.Text = "ANNA";
			// Pumping lets the show and the focus settle before the menu items are clicked.
			PumpUntil(() => false, 1);

			txtName.SelectAllItem.PerformClick();
			txtName.CutItem.PerformClick();
			// Cut empties the box only once messages are handled, so the test waits for the empty
			// text rather than reading it at once.
			Assert.True(PumpUntil(() => txtName.Text == "", 5));
			txtName.PasteItem.PerformClick();
			Assert.True(PumpUntil(() => txtName.Text == "ANNA", 5));
		}

		[Fact]
		public void TheNameBoxRaisesItsFocusEvents()
		{
			frmHighScore frName = new frmHighScore(new MyData(), 120);
			ClipBoardTextBox txtName = (ClipBoardTextBox) Get(frName, "txtName");
			int iGot = 0, iLost = 0;
			// The handlers are attached before Show, so the focus the box gets on showing is
			// counted.
			txtName.GotFocus += (sender, e) => iGot++;
			txtName.LostFocus += (sender, e) => iLost++;

			// The form focuses the name box when it is shown.
			frName.Show();
			Assert.True(PumpUntil(() => iGot == 1, 5));
			((Control) Get(frName, "cmdSave")).Focus();
			Assert.True(PumpUntil(() => iLost == 1, 5));
		}
	}
}
