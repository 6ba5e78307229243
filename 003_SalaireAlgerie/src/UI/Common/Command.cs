using System;
using System.Windows.Input;

namespace SalaireAlgerie.UI.Common
{
    /// <summary>
    /// A command that is always enabled and runs its action with the command parameter.
    /// </summary>
    public class Command : ICommand
    {
        private readonly Action<object> execute;

        public Command(Action<object> execute)
        {
            this.execute = execute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
