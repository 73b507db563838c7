/*
 * A command that never runs: CanExecute returns false, Execute does nothing, and CanExecuteChanged
 * is never raised.
 */
using System;
using System.Windows.Input;

namespace BriraRa.Common.Commands
{
    public class DisabledCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return false;
        }

        public void Execute(object parameter)
        {
        }
    }
}
