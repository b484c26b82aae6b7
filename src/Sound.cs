using System.Media;

namespace EvleTro
{
	/// <summary>
	/// A wave file that plays without blocking the game.
	/// </summary>
	public class Sound
	{
		private SoundPlayer MyPlayer;

		public Sound(string sFile)
		{
			MyPlayer = new SoundPlayer(sFile);
		}

		public void Play()
		{
			MyPlayer.Play();
		}
	}
}
