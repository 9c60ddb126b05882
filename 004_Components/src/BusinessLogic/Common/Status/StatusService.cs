/*
 * Publishes status text as StatusMessage objects through the application's messenger, using the
 * application context as the token. It returns each message, which the caller disposes as an
 * IDisposableStatusMessage. ReportStatusFromBackgroundThread sends through the UI dispatcher when
 * one is set, and falls back to a direct send otherwise.
 */
using System;
using BusinessLogic.Common.Application;
using Components.ViewModel.Common.Services;
using Components.ViewModel.Messages;

namespace BusinessLogic.Common.Status
{
    public class StatusService : Components.ViewModel.Common.Services.IStatusService
    {
        private readonly BusinessLogic.Common.Application.IApplicationContext _appContext;

        public StatusService(BusinessLogic.Common.Application.IApplicationContext appContext)
        {
            _appContext = appContext;
        }

        public IDisposableStatusMessage ReportStatus(string message)
        {
            return SendMessage(message);
        }

        public IDisposableStatusMessage ReportStatusFromBackgroundThread(string message)
        {
            IDisposableStatusMessage statusMessage = null;
            if (_appContext.UiDispatcher != null)

                _appContext.UiDispatcher.Invoke(new Action(() => statusMessage = SendMessage(message)));
            else
                statusMessage = SendMessage(message);
            return statusMessage;
        }

        private IDisposableStatusMessage SendMessage(string message)
        {
            var statusMessage = new StatusMessage(message);
            // The application context is passed as the token, so only recipients registered for
            // this context receive the message.
            _appContext.CommonServices.Messenger.Send(statusMessage, _appContext);
            return statusMessage;
        }
    }
}
