/*
 * Checks clsRegistration's trial handling under a product key of its own. With no record, a first
 * run is an active, unregistered trial. With an install date past fourteen days, the trial is
 * inactive, a message box is shown and TrialOver is raised exactly once.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using EvleTro;
using Microsoft.Win32;
using Xunit;

namespace VideoPoker.Tests
{
	/// <summary>
	/// Uses a product name of its own, so the game's record stays as it is.
	/// </summary>
	public class TrialTests : Game
	{
		private const string sProduct = "Video Poker Trial Test";

		[Fact]
		public void FirstRunStartsAnActiveTrial()
		{
			// Passing false lets the delete pass quietly when no record exists, so the constructor
			// always sees a first run.
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\EvleTro\" + sProduct, false);

			clsRegistration MyReg = new clsRegistration(511457, sProduct);

			Assert.True(MyReg.bTrialActive);
			Assert.False(MyReg.bRegistered);
		}

		[Fact]
		public void TrialOverAfterFourteenDaysTellsTheUserAndRaisesTrialOver()
		{
			RegistryKey rkProduct = Registry.CurrentUser.CreateSubKey(@"Software\EvleTro\" + sProduct);
			// An install date 15 days back, in the sortable invariant format, lies past the
			// fourteen-day trial.
			rkProduct.SetValue("InstallDate", DateTime.Now.AddDays(-15).ToString("s", CultureInfo.InvariantCulture));
			rkProduct.Close();
			bool bMessage = false;
			int iTrialOver = 0;
			// Closes the trial's message box from inside its own message loop.
			Timer tmrClose = new Timer();
			tmrClose.Interval = 100;
			tmrClose.Tick += delegate
			{
				foreach (Form frForm in OpenForms<Form>())
				{
					if (frForm.GetType().Name.Contains("MessageBox"))
					{
						bMessage = true;
						frForm.Close();
					}
				}
			};
			tmrClose.Start();

			clsRegistration MyReg = new clsRegistration(511457, sProduct);
			// The handler is attached only after the constructor, and the count rises only while
			// messages are pumped, so the event is raised later from the message loop.
			MyReg.TrialOver += delegate { iTrialOver++; };

			Assert.False(MyReg.bTrialActive);
			Assert.False(MyReg.bRegistered);
			Assert.True(PumpUntil(() => iTrialOver > 0, 5));
			// Pumping two more seconds shows that TrialOver is not raised a second time.
			PumpUntil(() => false, 2);
			tmrClose.Stop();
			Assert.True(bMessage);
			Assert.Equal(1, iTrialOver);
		}
	}
}
