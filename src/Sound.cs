using System;
using System.IO;
using System.Media;

namespace EvleTro
{
	/// <summary>
	/// A wave file that plays without blocking the game.
	/// </summary>
	public class Sound
	{
		private SoundPlayer MyPlayer;
		private bool bDevice;

		public Sound(string sFile)
		{
			MyPlayer = new SoundPlayer(sFile);
			// Under Mono a sound never ends where ALSA finds no sound device, so it is dropped there.
			bDevice = Environment.OSVersion.Platform != PlatformID.Unix || Directory.Exists("/dev/snd");
		}

		public void Play()
		{
			if (bDevice)
			{
				MyPlayer.Play();
			}
		}
	}
}
