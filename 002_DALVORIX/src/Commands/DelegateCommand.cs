using System;
using System.Windows.Input;

namespace DALVORIX.Commands
{
    /// <summary>
    /// Runs its delegate, then raises CommandRaised with CommandArgs.
    /// </summary>
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<object, bool> canExecute;

        public DelegateCommand(Action<object> execute)
            : this(execute, null)
        {
        }

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public CommandEventArgs CommandArgs { get; set; }

        public event EventHandler CommandRaised;

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
            if (CommandRaised != null)
            {
                CommandRaised(this, CommandArgs);
            }
        }
    }
}
