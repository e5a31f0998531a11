using System.Diagnostics.CodeAnalysis;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager
{
    public partial class GatewayManagerWindow
    {
        public GatewayManagerWindow()
        {
            InitializeComponent();
            // Set after InitializeComponent, so bindings resolve against a new view model for each
            // window.
            DataContext = new GatewayManagerViewModel();
            // Creates the tray icon now: started with /hidden, the window is never shown, so the icon
            // would otherwise never be loaded and the window could not be opened.
            MyNotifyIcon.ForceCreate(false);
        }
    }
}
