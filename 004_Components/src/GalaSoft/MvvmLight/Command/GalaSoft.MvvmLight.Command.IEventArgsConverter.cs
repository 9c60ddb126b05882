using System;

namespace GalaSoft.MvvmLight.Command
{
    /// <summary>
    /// Defines a class that can be used to convert the EventArgs of a command
    /// into a custom object to pass as the command's parameter instead
    /// of the EventArgs. For example, it allows you to pass the SelectionChangedEventArgs
    /// directly to a RelayCommand.
    /// <para>To use this feature, set the PassEventArgsToCommand property
    /// of the EventToCommand class to True</para>
    /// <para>For more flexibility, add a EventArgsConverterParameter</para>
    /// </summary>
    public interface IEventArgsConverter
    {
        /// <summary>
        /// The result replaces the EventArgs as the command parameter; parameter holds the optional
        /// converter parameter.
        /// </summary>
        object Convert(object value, object parameter);
    }
}
