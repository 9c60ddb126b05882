/*
 * Gives current login names and per-panel rights, attempts a login by user name and password, and
 * reloads.
 */
namespace Components.ViewModel.Common.Services
{
	public interface IUserRightManager
	{
		string GetCurrentLogin();
		string GetCurrentLoginDisplayName();
		string GetCurrentWindowsLogin();
		IUserRight GetUserRight(string panelName);

		bool TryLogin(string userNameValue, string passwordValue);
		void Reload();
	}
}
