using System;

namespace Components.ViewModel.Common.Services
{
    /// <summary>
    /// A status text that ends when it is disposed.
    /// </summary>
    public interface IDisposableStatusMessage : IDisposable
    {
    }
}
