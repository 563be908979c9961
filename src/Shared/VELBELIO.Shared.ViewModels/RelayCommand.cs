/*
 * Adapts delegates to ICommand for view-model bindings. Each class holds an action and an optional
 * predicate, answers CanExecute from the predicate, and runs the action on Execute. The generic
 * class first converts the bound object to T.
 */
using System;
using System.Windows.Input;

namespace VELBELIO.Shared.ViewModels
{
    /// <summary>A command that runs an action when it can. CanExecuteChanged is raised only by RaiseCanExecuteChanged.</summary>
    public class RelayCommand : ICommand
    {
        private readonly Action _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            // With no predicate the command is always enabled, and the parameter is ignored.
            return _canExecute?.Invoke() ?? true;
        }

        public void Execute(object parameter)
        {
            _execute();
        }

        public void RaiseCanExecuteChanged()
        {
            // Bound controls ask CanExecute again only when this is called, so call it whenever
            // the predicate's inputs change.
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A command that runs an action with its parameter; a parameter of another type is passed as
    /// default(T).
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute?.Invoke(Cast(parameter)) ?? true;
        }

        public void Execute(object parameter)
        {
            // Execute does not check CanExecute first. A parameter that is not a T, such as a
            // string for RelayCommand<int>, reaches the action as 0.
            _execute(Cast(parameter));
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        private static T Cast(object parameter)
        {
            // Type patterns never match null, so a null parameter also gives default(T).
            return parameter is T value ? value : default(T);
        }
    }
}
