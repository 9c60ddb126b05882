/*
 * Returns a LanguageEntity through a single parameterless method.
 */
using DataAccess.Entity.Configuration;

namespace DataAccess.Dao.Configuration
{
	public interface ILanguageDao
	{
		LanguageEntity GetLanguage();
	}
}
