/*
 * Checks the main window's starting state: 100 credits, no bet, the PLACE BET prompt, a 240 by 268
 * client area and no splash form still open.
 */
using System.Drawing;
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class StartTests : Game
	{
		[Fact]
		public void MainWindowBeginsAGameOfOneHundredCreditsWithNoBet()
		{
			CFDudeWMS frMain = Open();

			Assert.Equal(100, Get(frMain, "iCredits"));
			Assert.Equal(0, Get(frMain, "iBet"));
			Assert.Equal("PLACE BET", Get(frMain, "sScoreText"));
			Assert.Equal(new Size(240, 268), frMain.ClientSize);
			Assert.Empty(OpenForms<frmSplash>());
		}
	}
}
