using System;

namespace EvleTro
{
	/// <summary>
	/// Raised by MyData.NewGame, ButtonArray.RefreshMain and clsRegistration.TrialOver.
	/// </summary>
	public delegate void MyEventHandler(object sender, EventArgs e);

	/// <summary>
	/// Raised by ButtonArray.ButtonClicked with the index of the button that was tapped.
	/// </summary>
	public delegate void MyClickEventHandler(object Sender, EventArgs e, int iIndex);
}
