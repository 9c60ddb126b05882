/*
 * Holds five settable flags: read, create, update, delete and execute rights.
 */
namespace Components.ViewModel.Common.Services
{
	public interface IUserRight
	{

		bool Read { get; set; }
		bool Create { get; set; }
		bool Update { get; set; }
		bool Delete { get; set; }
		bool Execute { get; set; }
	}
}
