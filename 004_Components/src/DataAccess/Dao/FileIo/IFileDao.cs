/*
 * Moves class-typed entities to and from files or text and checks whether a file exists or is
 * read-only; writing to text is declared to return object, not string.
 */
namespace DataAccess.Dao.FileIo
{
	public interface IFileDao
	{
		T GetEntityFromFile<T>(string fullName) where T : class;
		void WriteEntityIntoFile<T>(string fullName, T entity) where T : class;
		T GetEntityFromString<T>(string xmlText) where T : class;
		object WriteEntityIntoString<T>(T entity) where T : class;

		bool FileExists(string fullFileName);
		bool IsFileReadonly(string fullFileName);
	}
}
