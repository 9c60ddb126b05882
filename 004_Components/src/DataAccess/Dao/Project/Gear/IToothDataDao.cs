/*
 * Loads and saves a ToothDataEntity by full file name and returns an extension string.
 */
using DataAccess.Entity.Project.Gear.Tooth;

namespace DataAccess.Dao.Project.Gear
{
	public interface IToothDataDao
	{
		ToothDataEntity Load(string fullFileName);
		void Save(string fullFileName, ToothDataEntity data);
		string GetXmlExtension();
	}
}
