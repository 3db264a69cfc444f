using System.Windows.Forms;

namespace Zenlavo.NewCoPay
{
  /// <summary>
  /// Window that shows the hosted payment page at the given address. MakePayment shows it modally
  /// and asks for the result once the user closes it.
  /// </summary>
  public class ObvitecPayForm : Form
  {
    public ObvitecPayForm(string url)
    {
      Text = "Payment";
      Width = 1000;
      Height = 800;
      StartPosition = FormStartPosition.CenterParent;
      WebBrowser browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
      Controls.Add(browser);
      browser.Navigate(url);
    }
  }
}
