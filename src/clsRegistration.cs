using System;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

namespace EvleTro
{
  /// <summary>
  /// The trial check. The install date and any unlock code are kept in the current user's registry
  /// under Software\EvleTro\ and the product name. The trial runs for 14 days from the install date.
  /// </summary>
  public class clsRegistration
  {
    public bool bRegistered = false;
    public bool bTrialActive = false;

    private const int iTrialDays = 14;
    private DateTime dtInstall;
    private string sProductName;
    private Timer tmrTrial;

    MyEventHandler _TrialOver;
    public event MyEventHandler TrialOver
    {
      add
      {
        _TrialOver += value;
      }
      remove
      {
        _TrialOver -= value;
      }
    }

    protected virtual void OnTrialOver(EventArgs e)
    {
      _TrialOver(this, e);
    }

    public clsRegistration(int iProductNo, string sProduct)
    {
      sProductName = sProduct;
      RegistryKey rkProduct = Registry.CurrentUser.CreateSubKey(@"Software\EvleTro\" + sProduct);
      // The first run writes the install date. A date that can't be read gives no trial.
      if (rkProduct.GetValue("InstallDate") == null)
      {
        rkProduct.SetValue("InstallDate", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
      }
      if (!DateTime.TryParseExact((string) rkProduct.GetValue("InstallDate"), "s", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtInstall))
      {
        dtInstall = DateTime.MinValue;
      }
      bRegistered = (string) rkProduct.GetValue("UnlockCode", "") == UnlockCode(iProductNo);
      rkProduct.Close();
      CheckTrial();

      // TrialOver can't be raised here, as nothing is attached yet: the timer raises it later.
      if (!bRegistered)
      {
        tmrTrial = new Timer();
        tmrTrial.Interval = 1000;
        tmrTrial.Tick += new EventHandler(tmrTrial_Tick);
        tmrTrial.Enabled = true;
      }
    }

    private string UnlockCode(int iProductNo)
    {
      long lCode = iProductNo;
      foreach (char cName in Environment.UserName)
      {
        lCode = (lCode * 31 + cName) % 2147483647;
      }
      return lCode.ToString("X8");
    }

    private void CheckTrial()
    {
      bTrialActive = DateTime.Now >= dtInstall && DateTime.Now < dtInstall.AddDays(iTrialDays);
    }

    private void tmrTrial_Tick(object sender, EventArgs e)
    {
      CheckTrial();
      if (!bTrialActive)
      {
        tmrTrial.Enabled = false;
        MessageBox.Show("The " + sProductName + " trial is over.");
        OnTrialOver(new EventArgs());
      }
    }
  }
}
