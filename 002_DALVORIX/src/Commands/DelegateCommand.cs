/*
 * Wraps an Action as a WPF ICommand that can always run; after each run it raises CommandRaised
 * with whatever CommandArgs holds, which is null if never set.
 */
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

        public DelegateCommand(Action<object> execute)
        {
            this.execute = execute;
        }

        public CommandEventArgs CommandArgs { get; set; }

        public event EventHandler CommandRaised;

        /// <summary>
        /// Handlers go to CommandManager.RequerySuggested, so they fire on WPF's global requery and
        /// never from this command itself.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return true;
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
