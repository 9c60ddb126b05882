/*
 * Declares starting a target, optionally with arguments, and opening a document file.
 */
namespace Components.ViewModel.Common.Services
{
	public interface IProcessService
	{
		void StartProcess(string target);
		void StartProcess(string target, string arguments);
		void OpenDocument(string targetFileName);
	}
}
