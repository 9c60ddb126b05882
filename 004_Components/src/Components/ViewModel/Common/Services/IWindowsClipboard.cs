/*
 * Limits clipboard access to two operations: clearing it and setting text.
 */
namespace Components.ViewModel.Common.Services
{
	public interface IWindowsClipboard
	{
		void Clear();
		void SetText(string text);
	}
}
