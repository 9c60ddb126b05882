/*
 * Holds a list of language groups, and the constructor creates an empty list so a new instance's
 * Groups is not null.
 */
using System.Collections.Generic;

namespace DataAccess.Entity.Configuration
{
    public class LanguageEntity
    {
        #region "Constructor"
        public LanguageEntity()
        {
            Groups = new List<LanguageGroupEntity>();
        }
        #endregion
        #region "Properties"
        public List<LanguageGroupEntity> Groups
        {
            get { return _Groups; }
            // Replaces the list reference outright and accepts null, which undoes the
            // constructor's empty list.
            set { _Groups = value; }
        }
        #endregion

        #region "Fields"
        private List<LanguageGroupEntity> _Groups;
        #endregion
    }

}
