using System;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Commands
{
    /// <summary>
    /// A command that runs an action with no parameter; without a can-execute it can always run.
    /// </summary>
    public class RelayCommand : ParameteredRelayCommand
    {
        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        public RelayCommand(Action execute, Func<bool> canExecute)
            : base(parameter => execute(), canExecute)
        {
        }
    }
}
