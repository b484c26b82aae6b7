/*
 * Drives the high-score entry form and the high-score list against a MyData store. The tests check
 * that saving adds a row and cancelling adds none, that the list keeps only the best six in
 * descending order, and that its New Game button resets the main window. They also cover the main
 * window's File menu, and check that scores written when the window closes are read on the next
 * start.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EvleTro;
using Xunit;

namespace VideoPoker.Tests
{
	public class HighScoreTests : Game
	{
		[Fact]
		public void EntryOkAddsTheScoreCancelAddsNothingAndBothOpenTheList()
		{
			MyData mdStore = new MyData();
			// Clearing the table first makes the expected rows depend only on what the test adds.
			mdStore.DTHighScore.Tables[0].Clear();
			frmHighScore frName = new frmHighScore(mdStore, 150);
			frName.Show();
			((TextBox) Get(frName, "txtName")).Text = "ANNA";

			((Button) Get(frName, "cmdSave")).PerformClick();

			Assert.Equal(new[] { "ANNA:150" }, Scores(mdStore));
			Assert.Single(OpenForms<frmHighScoreList>());

			// The list opened by the save is still open, so after the cancel two lists are open,
			// not one.
			frmHighScore frCancel = new frmHighScore(mdStore, 90);
			frCancel.Show();
			((MenuItem) Get(frCancel, "mnuCancel")).PerformClick();

			Assert.Equal(new[] { "ANNA:150" }, Scores(mdStore));
			Assert.Equal(2, OpenForms<frmHighScoreList>().Count);
		}

		[Fact]
		public void ListShowsAndKeepsOnlyTheBestSixBestFirst()
		{
			MyData mdStore = new MyData();
			mdStore.DTHighScore.Tables[0].Clear();
			foreach (int iScore in new[] { 10, 80, 30, 70, 20, 60, 50, 40 })
			{
				mdStore.AddItem("P" + iScore, iScore);
			}

			new frmHighScoreList(mdStore, 0).Show();

			// The list trims and sorts the table only while messages are pumped, so the test waits
			// for six rows; of the eight scores, 10 and 20 drop out.
			Assert.True(PumpUntil(() => mdStore.DTHighScore.Tables[0].Rows.Count == 6, 5));
			Assert.Equal(new[] { "P80:80", "P70:70", "P60:60", "P50:50", "P40:40", "P30:30" }, Scores(mdStore));
		}

		[Fact]
		public void ListKeepsTheScoreOfARowWithAnEmptyName()
		{
			MyData mdStore = new MyData();
			mdStore.DTHighScore.Tables[0].Clear();
			mdStore.AddItem("", 70);
			mdStore.AddItem("ANNA", 50);

			new frmHighScoreList(mdStore, 0).Show();
			// The condition is never true, so this pumps for the whole limit and gives the list
			// time to act on the table before the rows are read.
			PumpUntil(() => false, 1);

			Assert.Equal(new[] { ":70", "ANNA:50" }, Scores(mdStore));
		}

		[Fact]
		public void ListNewGameStartsANewGameInTheMainWindow()
		{
			CFDudeWMS frMain = Open();
			// Betting the maximum first leaves 95 credits and a bet of 5, so the reset to 100 and
			// 0 can be seen.
			Tap(frMain, iBetX, iBetMaxY);
			frmHighScoreList frList = new frmHighScoreList((MyData) Get(frMain, "mdStore"), 0);
			frList.Show();

			((Button) Get(frList, "cmdNewGame")).PerformClick();

			Assert.Equal(100, Get(frMain, "iCredits"));
			Assert.Equal(0, Get(frMain, "iBet"));
			Assert.Empty(OpenForms<frmHighScoreList>());
		}

		[Fact]
		public void FileMenuStartsANewGameAndOpensTheHighScores()
		{
			CFDudeWMS frMain = Open();
			Tap(frMain, iBetX, iBetMaxY);

			((MenuItem) Get(frMain, "mnuNew")).PerformClick();
			Assert.Equal(100, Get(frMain, "iCredits"));
			Assert.Equal(0, Get(frMain, "iBet"));
			Assert.False((bool) Get(frMain, "bHeaderDirty"));

			((MenuItem) Get(frMain, "mnuHigh")).PerformClick();
			Assert.Single(OpenForms<frmHighScoreList>());
		}

		[Fact]
		public void ClosingTheMainWindowWritesTheHighScoresAndTheNextStartReadsThem()
		{
			// The tick count makes the name unique, so a row left by an earlier run can't satisfy
			// the check.
			string sName = "KEPT" + Environment.TickCount;
			CFDudeWMS frMain = Open();
			((MyData) Get(frMain, "mdStore")).AddItem(sName, 42);

			frMain.Close();

			// A second Open builds a fresh window whose store must hold the row written when the
			// first window closed.
			Assert.Contains(sName + ":42", Scores((MyData) Get(Open(), "mdStore")));
		}

		private static List<string> Scores(MyData mdStore)
		{
			List<string> lstScores = new List<string>();
			foreach (DataRow drScore in mdStore.DTHighScore.Tables[0].Rows)
			{
				// Each row reads as Name:Score, so a row with an empty name gives ":70".
				lstScores.Add(drScore["Name"] + ":" + drScore["Score"]);
			}
			return lstScores;
		}
	}
}
