using System;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Helpers;
using Components.ViewModel.Messages;
using System.Diagnostics;
using GalaSoft.MvvmLight.Messaging;

namespace Components.ViewModel.Commands
{
    /// <summary>
    /// A command whose sole purpose is to relay its functionality to other
    /// objects by invoking delegates. The default return value for the CanExecute
    /// method is 'true'. This class allows you to accept command parameters in the
    /// Execute and CanExecute callback methods.
    /// </summary>
    /// <typeparam name="T">Type of object of the command parameter</typeparam>
    public class RelayInfoCommand<T> : ViewModelBase, ICommand
    {
        /// <summary>
        /// Weak references let the owning view model be collected; once it is, the command quietly
        /// does nothing.
        /// </summary>
        private readonly WeakAction<T> _execute;
        private readonly WeakFunc<T, CanExecuteParameter> _canExecute;
        private string _canExecuteInformation;
        private bool _canExecuteResult;

        /// <summary>
        /// Initializes a new instance of the RelayCommand class.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayInfoCommand(Action<T> execute)
        {
            // Execute is required; only canExecute may be omitted.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = new WeakAction<T>(execute);
        }

        /// <summary>
        /// Initializes a new instance of the RelayCommand class.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayInfoCommand(Action<T> execute, Func<T, CanExecuteParameter> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = new WeakAction<T>(execute);

            if (canExecute != null)
            {
                _canExecute = new WeakFunc<T, CanExecuteParameter>(canExecute);
            }
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            // Handlers are only registered when a canExecute delegate exists, since a command
            // without one never changes state.
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        /// Asks WPF to requery every command, not only this one.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        /// <returns>
        /// true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                CanExecuteInformation = "";
                CanExecuteResult = true;
            }
            else
            {
                // If the canExecute target was collected, the last stored result is returned
                // unchanged.
                if (_canExecute.IsStatic || _canExecute.IsAlive)
                {
                    try
                    {
                        CanExecuteParameter canExecuteParameter;
                        if (parameter == null)
                        {
                            // A null parameter cannot be cast to a value type, so the default
                            // value is passed instead. For T = int, null becomes 0.
                            if (typeof(T).IsValueType)
                            {
                                canExecuteParameter = _canExecute.Execute(default(T));
                            }
                            else
                            {
                                canExecuteParameter = _canExecute.Execute((T)parameter);
                            }
                        }
                        else
                        {
                            canExecuteParameter = _canExecute.Execute((T)parameter);
                        }
                        // A null result is treated as an error so the reason text and result stay
                        // consistent.
                        if (canExecuteParameter == null)
                        {
                            throw new InvalidOperationException("CanExecute should not return a null value.");
                        }
                        CanExecuteInformation = canExecuteParameter.GetCanNotExecuteReason();
                        CanExecuteResult = canExecuteParameter.GetResult();
                    }
                    catch (Exception ex)
                    {
                        // Errors disable the command and show the message as the reason, so
                        // binding to CanExecuteInformation explains the failure.
                        CanExecuteInformation = "Error: " + "\r\n" + ex.Message;
                        CanExecuteResult = false;
                        this.HandleCanExecuteException(ex);
                    }
                }
            }

            return CanExecuteResult;
        }

        private void HandleCanExecuteException(Exception ex)
        {
            Messenger.Default.Send(new ExceptionMessage(ex, "Error while executing", TraceEventType.Error));
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object can be set to null.</param>
        public void Execute(object parameter)
        {
            // CanExecute is evaluated again at execution time, so a stale enabled button cannot
            // run the action.
            if (this.CanExecute(parameter) && _execute != null && (_execute.IsStatic || _execute.IsAlive))
            {
                try
                {
                    if (parameter == null)
                    {
                        if (typeof(T).IsValueType)
                        {
                            _execute.Execute(default(T));
                        }
                        else
                        {
                            _execute.Execute((T)parameter);
                        }
                    }
                    else
                    {
                        _execute.Execute((T)parameter);
                    }
                }
                catch (Exception ex)
                {
                    this.HandleExecuteException(ex);
                }
            }
        }

        private void HandleExecuteException(Exception ex)
        {
            Messenger.Default.Send(new ExceptionMessage(ex, "Error while executing", TraceEventType.Error));
        }

        /// <summary>
        /// Reason text shown when the command cannot run; empty when it can.
        /// </summary>
        public string CanExecuteInformation
        {
            get
            {
                return _canExecuteInformation;
            }
            private set
            {
                // Change notification is raised only on an actual change, since CanExecute runs on
                // every requery.
                if (!string.Equals(_canExecuteInformation, value))
                {
                    _canExecuteInformation = value;
                    this.RaisePropertyChanged("CanExecuteInformation");
                }
            }
        }

        /// <summary>
        /// Last computed result; kept so a collected canExecute target still returns the previous
        /// answer.
        /// </summary>
        public bool CanExecuteResult
        {
            get
            {
                return _canExecuteResult;
            }
            set
            {
                if (CanExecuteResult != value)
                {
                    _canExecuteResult = value;
                    this.RaisePropertyChanged("CanExecuteResult");
                }
            }
        }
    }

    /// <summary>
    /// A command whose sole purpose is to relay its functionality to other
    /// objects by invoking delegates. The default return value for the CanExecute
    /// method is 'true'.
    /// </summary>
    public class RelayInfoCommand : ViewModelBase, ICommand
    {
        /// <summary>
        /// Parameterless variant; the command parameter is ignored by both delegates.
        /// </summary>
        private readonly WeakAction _execute;
        private readonly WeakFunc<CanExecuteParameter> _canExecute;
        private string _canExecuteInformation;
        private bool _canExecuteResult;

        /// <summary>
        /// Initializes a new instance of the RelayCommand class.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        public RelayInfoCommand(Action execute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = new WeakAction(execute);
        }

        /// <summary>
        /// Initializes a new instance of the RelayCommand class.
        /// </summary>
        /// <param name="execute">The execution logic.</param>
        /// <param name="canExecute">The execution status logic.</param>
        public RelayInfoCommand(Action execute, Func<CanExecuteParameter> canExecute)
        {
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = new WeakAction(execute);

            if (canExecute != null)
            {
                _canExecute = new WeakFunc<CanExecuteParameter>(canExecute);
            }
        }

        /// <summary>
        /// Occurs when changes occur that affect whether or not the command should execute.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        public void RaiseCanExecuteChanged()
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Defines the method that determines whether the command can execute in its current state.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object 
        /// can be set to null.
        /// </param>
        /// <returns>true if this command can be executed; otherwise, false.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            if (_canExecute == null)
            {
                CanExecuteInformation = "";
                CanExecuteResult = true;
            }
            else
            {
                // When the canExecute target is gone, the previous result stays in force.
                if (_canExecute.IsStatic || _canExecute.IsAlive)
                {
                    try
                    {
                        var canExecuteParameter = _canExecute.Execute();
                        if (canExecuteParameter == null)
                        {
                            throw new InvalidOperationException("CanExecute should not return a null value.");
                        }
                        CanExecuteInformation = canExecuteParameter.GetCanNotExecuteReason();
                        CanExecuteResult = canExecuteParameter.GetResult();
                    }
                    catch (Exception ex)
                    {
                        // The reason text here differs from the generic variant, so UI text
                        // depends on which variant is used.
                        CanExecuteInformation = "Error while executing " + "\r\n" + ex.Message;
                        CanExecuteResult = false;
                        this.HandleCanExecuteException(ex);
                    }
                }
            }

            return CanExecuteResult;
        }

        private void HandleCanExecuteException(Exception ex)
        {
            Messenger.Default.Send(new ExceptionMessage(ex, "Error while executing", TraceEventType.Error));
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Data used by the command. If the command does not require data to be passed, this object 
        /// can be set to null.</param>
        public void Execute(object parameter)
        {
            // State is checked again before running, and exceptions are sent to the messenger
            // instead of propagating.
            if (this.CanExecute(parameter) && _execute != null && (_execute.IsStatic || _execute.IsAlive))
            {
                try
                {
                    _execute.Execute();
                }
                catch (Exception ex)
                {
                    this.HandleExecuteException(ex);
                }
            }
        }

        private void HandleExecuteException(Exception ex)
        {
            Messenger.Default.Send(new ExceptionMessage(ex, "Error while executing", TraceEventType.Error));
        }

        /// <summary>
        /// Private setter; the value only changes through CanExecute.
        /// </summary>
        public string CanExecuteInformation
        {
            get
            {
                return _canExecuteInformation;
            }
            private set
            {
                if (!string.Equals(_canExecuteInformation, value))
                {
                    _canExecuteInformation = value;
                    this.RaisePropertyChanged("CanExecuteInformation");
                }
            }
        }

        public bool CanExecuteResult
        {
            get
            {
                return _canExecuteResult;
            }
            set
            {
                if (CanExecuteResult != value)
                {
                    _canExecuteResult = value;
                    this.RaisePropertyChanged("CanExecuteResult");
                }
            }
        }
    }
}
