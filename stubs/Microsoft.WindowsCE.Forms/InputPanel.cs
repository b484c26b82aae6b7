// Stand-in for Windows CE's Microsoft.WindowsCE.Forms.InputPanel, the device's soft keyboard.
// There is no soft keyboard here: Enabled only keeps the value it is given.
namespace Microsoft.WindowsCE.Forms
{
	public class InputPanel
	{
		private bool bEnabled = false;

		public bool Enabled
		{
			get
			{
				return bEnabled;
			}
			set
			{
				bEnabled = value;
			}
		}
	}
}
