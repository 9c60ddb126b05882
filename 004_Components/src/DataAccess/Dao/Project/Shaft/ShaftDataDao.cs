/*
 * Loads and saves shaft data, picking the format from the file name's extension. A name with no
 * extension goes to the text methods. A ShaftXml extension in any case is handled through the
 * FileDao of the shared DaoFactory. Any other extension makes Load and Save throw
 * ArgumentException.
 */
using DataAccess.Entity.Project.Shaft;
using System;
using System.IO;

namespace DataAccess.Dao.Project.Shaft
{
    public class ShaftDataDao : Base.BaseDao, IShaftDataDao
    {
        #region Constructor

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShaftDataDao(Base.BaseDaoParameter parameter) : base(parameter) { }

        #endregion

        #region Read

        /// <summary>
        /// FileInfo.Extension keeps the leading dot, so "shaft.ShaftXml" yields ".ShaftXml". That
        /// becomes "ShaftXml" once the dot is removed and matches GetXmlExtension ignoring case. A
        /// plain "shaft" yields "" and takes the text branch.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ShaftDataEntity Load(string fullFileName)
        {
            ShaftDataEntity rEntity = new ShaftDataEntity();
          

            FileInfo tFileInfo = new FileInfo(fullFileName);

            if (string.Equals(tFileInfo.Extension, "", StringComparison.InvariantCultureIgnoreCase))
            {
                rEntity = this.LoadFromText(fullFileName);
            }
            else if (string.Equals(tFileInfo.Extension.Replace(".", ""), this.GetXmlExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                rEntity = this.LoadFromShaftXml(fullFileName);
            }
            else
            {
                throw new ArgumentException("Invalid file type.");
            }

            return rEntity;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ShaftDataEntity LoadFromText(string fullFileName)
        {
            return new ShaftDataEntity();
        }

        /// <summary>
        /// Deserializes the whole entity through FileDao and returns it with no further changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ShaftDataEntity LoadFromShaftXml(string fullFileName)
        {
            return this.DaoFactory.FileDao.GetEntityFromFile<ShaftDataEntity>(fullFileName);
        }

        #endregion

        #region Write

        /// <summary>
        /// Uses the same extension rule as Load, so any name Load accepts is accepted here for the
        /// same format.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Save(string fullFileName, ShaftDataEntity data)
        {
            FileInfo tFileInfo = new FileInfo(fullFileName);

            if (string.Equals(tFileInfo.Extension, "", StringComparison.InvariantCultureIgnoreCase))
            {
                this.SaveToText(fullFileName, data);
            }
            else if (string.Equals(tFileInfo.Extension.Replace(".", ""), this.GetXmlExtension(), StringComparison.InvariantCultureIgnoreCase))
            {
                this.SaveToShaftXml(fullFileName, data);
            }
            else
            {
                throw new ArgumentException("Invalid file type.");
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveToShaftXml(string fullFileName, ShaftDataEntity data)
        {
            this.DaoFactory.FileDao.WriteEntityIntoFile(fullFileName, data);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveToText(string fullFileName, ShaftDataEntity shaft)
        {
        }

        #endregion

        /// <summary>
        /// The extension is returned without a dot because Load and Save strip dots from the
        /// extension before comparing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetXmlExtension()
        {
            return "ShaftXml";
        }
    }
}
