/*
 * Creates the gateway manager window at startup and, depending on whether any startup argument
 * begins with "/hidden", either keeps it hidden or shows and focuses it.
 */
using System.Windows;
using JaldeMex.CustomerSoftware.Pace.ShellToolkit.Helpers;
using System.Windows.Threading;
using System.Linq;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager
{
    public partial class App
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // When e is null, no window is created and MainWindow stays unset.
            if (e != null)
            {
                Application.Current.MainWindow = new GatewayManagerWindow();
                DispatcherHelper.WaitForPriority(DispatcherPriority.ApplicationIdle);

                // Check if we have argument /hidden which means that we would like to hide the application at startup
                bool shouldBeHidden = e.Args.Any(s => s.StartsWith("/hidden"));

                // This is a case-sensitive prefix test, so "/hiddenNow" also hides the window but
                // "/Hidden" does not.
                if (shouldBeHidden)
                {
                    Application.Current.MainWindow.Hide();
                }
                else
                {
                    Application.Current.MainWindow.Show();
                    Application.Current.MainWindow.Focus();
                }
            }
        }
    }
}
