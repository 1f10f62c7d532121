using System;
using System.Windows.Input;

namespace EuroManager.Presentation.WebPortal.GameViewer.Utilities
{
    /// <summary>
    /// Represents a command that performs an action without I/O
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        /// <summary>
        /// Wraps an Action so it can be used as an ICommand. CanExecute is always true, so the
        /// event only fires when raised by hand.
        /// </summary>
        private Action<T> action;

        public DelegateCommand(Action<T> action)
        {
            this.action = action;
        }

        /// <summary>
        /// Occurs when command execution status changed
        /// </summary>
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Returns true when the command is able to perform an action
        /// </summary>
        public bool CanExecute(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Performs an action without I/O
        /// </summary>
        public void Execute(object parameter)
        {
            // A parameter of the wrong type throws InvalidCastException. Null is accepted only for
            // reference types; for a value type T it throws.
            action((T)parameter);
        }

        /// <summary>
        /// Raises the CanExecuteChanged event
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            if (CanExecuteChanged != null)
            {
                CanExecuteChanged(this, EventArgs.Empty);
            }
        }
    }
} 
