/*
 * Loads the high-score table from an XML schema and a data file next to the executable into a
 * DataSet, adds rows, tests whether a score qualifies and writes the table back on request. It
 * also passes a new-game request from a form on to the NewGame subscribers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Reflection;
namespace EvleTro
{
	/// <summary>
	/// Holds the high score data.
	/// </summary>
	public class MyData
	{


		MyEventHandler _NewGame;
		public event MyEventHandler NewGame
		{
			add 
			{
				_NewGame += value;
			}
			remove
			{
				_NewGame -= value;
			}
		}

		protected virtual void OnNewGame(EventArgs e) 
		{
			_NewGame(this,e);
		}

		public DataSet DTHighScore; 
		private string sPath;
		private string sHighScoreXSD;
		private string sHighScoreXML;
		public MyData() 
		{
			// The data path is executable path + "\XML\Data\HighScores.xml"
			sPath=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName);
			// Both paths hang off the folder of the assembly's first module; the schema is read
			// before the data so the columns take the schema's types.
			sHighScoreXSD  = sPath +"\\XML\\Schema\\HighScores.xsd";
			sHighScoreXML =     sPath +"\\XML\\Data\\HighScores.xml";

			// Read the schema & data into local file
			DTHighScore = new DataSet();
			DTHighScore.ReadXmlSchema(sHighScoreXSD);
			DTHighScore.ReadXml(sHighScoreXML);

		}

		public void AddItem (string sName, int iHighScore)
		{
			DataRow item = DTHighScore.Tables[0].NewRow();
			item["Name"]  = sName;
			// If the table rejects the score value, the row is still added with a score of 0.
			try 
			{
				item["Score"] = iHighScore;
			} 
			catch 
			{
				item["Score"] = 0;
			}
			DTHighScore.Tables[0].Rows.Add(item);
			// Commits the row in memory only; WriteScore has to be called to save it to the file.
			UpdateScore();
		}

		public void UpdateScore()
		{
			DTHighScore.AcceptChanges();
		}

		public void WriteScore()
		{
			DTHighScore.WriteXml(sHighScoreXML);
		}

		public bool IsItHighScore(int iScore)
		{
			bool bHighScore = false;
			string sFilter= "Score>" + iScore.ToString() ;
			try 
			{
				DataRow[] foundRows;
				foundRows = DTHighScore.Tables[0].Select(sFilter);
				// GetUpperBound is the row count minus one, so a score qualifies while fewer than
				// six stored scores beat it: five higher rows give 4 and pass, six give 5 and
				// fail. Any exception leaves the result false.
				if (foundRows.GetUpperBound(0) < 5) 
				{
					bHighScore=true;
				}
			}
			catch 
			{

			}
			return bHighScore;

		}

		public void StartNewGame()
		{
			EventArgs e = new EventArgs();
			OnNewGame(e);
		}
	}
}
