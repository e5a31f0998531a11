using System;
using System.Windows.Input;

namespace JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.Commands
{
    /// <summary>
    /// A command that hands its parameter to an action; without a can-execute it can always run.
    /// </summary>
    public class ParameteredRelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        public ParameteredRelayCommand(Action<object> execute, Func<bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        /// Raised through CommandManager.RequerySuggested, so CommandManager.InvalidateRequerySuggested
        /// has the view ask again.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute();
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
