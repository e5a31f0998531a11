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
        }
    }
}
