/*
 * Reads the content of a file, given by full name, into a KissIniEntity.
 */
using DataAccess.Entity.Configuration;

namespace DataAccess.Dao.Configuration
{
	public interface IKissIniDao
	{
		KissIniEntity GetKissIniContent(string fullFileName);
	}
}
