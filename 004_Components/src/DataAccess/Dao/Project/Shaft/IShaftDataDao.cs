/*
 * Loads and saves a ShaftDataEntity by full file name and returns an extension string.
 */
using DataAccess.Entity.Project.Shaft;

namespace DataAccess.Dao.Project.Shaft
{
	public interface IShaftDataDao
	{
		ShaftDataEntity Load(string fullFileName);
		void Save(string fullFileName, ShaftDataEntity data);
		string GetXmlExtension();
	}
}
