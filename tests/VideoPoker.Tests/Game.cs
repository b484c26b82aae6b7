using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using EvleTro;

namespace VideoPoker.Tests
{
	/// <summary>
	/// Opens the game window as Main does, taps it at form coordinates and reads its private state.
	/// Each test closes every form it left open.
	/// </summary>
	public class Game : IDisposable
	{
		public const int iDealX = 60, iDealY = 40, iBetX = 100, iBetOneY = 70, iBetMaxY = 120;

		public static CFDudeWMS Open()
		{
			CFDudeWMS frMain = new CFDudeWMS();
			frMain.Show();
			Application.DoEvents();
			return frMain;
		}

		public static void Tap(CFDudeWMS frMain, int iX, int iY)
		{
			Call(frMain, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, iX, iY, 0));
		}

		public static void TapCard(CFDudeWMS frMain, int iCard)
		{
			Tap(frMain, 25 + 47 * (iCard - 1), 210);
		}

		public static GameImageButton Button(CFDudeWMS frMain, int iIndex)
		{
			return ((ButtonArray) Get(frMain, "MyControlArray"))[iIndex];
		}

		public static object Get(object oObject, string sField)
		{
			return oObject.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oObject);
		}

		public static void Set(object oObject, string sField, object oValue)
		{
			oObject.GetType().GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(oObject, oValue);
		}

		public static object Call(object oObject, string sMethod, params object[] oArgs)
		{
			return oObject.GetType().GetMethod(sMethod, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oObject, oArgs);
		}

		public static List<T> OpenForms<T>() where T : Form
		{
			List<T> lstForms = new List<T>();
			foreach (Form frForm in Application.OpenForms)
			{
				if (frForm is T)
				{
					lstForms.Add((T) frForm);
				}
			}
			return lstForms;
		}

		/// <summary>
		/// Pumps the message loop until bDone is true, for at most iSeconds.
		/// </summary>
		public static bool PumpUntil(Func<bool> bDone, int iSeconds)
		{
			DateTime dtEnd = DateTime.Now.AddSeconds(iSeconds);
			while (!bDone() && DateTime.Now < dtEnd)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			return bDone();
		}

		public void Dispose()
		{
			// Closing a high-score entry form opens the list, so this goes on until none is left.
			for (int i = 0; i < 5 && Application.OpenForms.Count > 0; i++)
			{
				foreach (Form frForm in OpenForms<Form>())
				{
					frForm.Close();
				}
				Application.DoEvents();
			}
		}
	}
}
