/*
 * Toggles the sound menu item and checks that its new state is written to clsSettings at once and
 * is restored when the main window is opened again.
 */
using System.Windows.Forms;
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class SoundsTests : Game
	{
		[Fact]
		public void SoundsSwitchIsWrittenToTheSettingsAndReadBackAtTheNextStart()
		{
			CFDudeWMS frMain = Open();
			MenuItem mnuSounds = (MenuItem) Get(frMain, "mnuSounds");
			bool bWas = mnuSounds.Checked;

			mnuSounds.PerformClick();

			Assert.Equal(!bWas, mnuSounds.Checked);
			// The click writes SoundActive as "1" when sound is switched on and "0" when it is
			// switched off.
			Assert.Equal(bWas ? "0" : "1", new clsSettings().GetItem("SoundActive", ""));
			frMain.Close();
			Assert.Equal(!bWas, ((MenuItem) Get(Open(), "mnuSounds")).Checked);
		}
	}
}
