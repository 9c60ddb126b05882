/*
 * Reports a status message and returns a disposable handle, with a separate method for background
 * threads.
 */
namespace Components.ViewModel.Common.Services
{
	public interface IStatusService
	{
		IDisposableStatusMessage ReportStatus(string message);
		IDisposableStatusMessage ReportStatusFromBackgroundThread(string message);
	}
}
