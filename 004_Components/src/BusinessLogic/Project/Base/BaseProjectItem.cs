/*
 * Generic counterpart of BaseProjectEntityWrapper that also keeps the entity it wraps, which is
 * read-only through UnderlyingEntity. TEntity must be a reference type. Subclasses get the shared
 * parameter, its application context and a cloned parameter for child items. The
 * BaseRelationFunctions helper is fixed at construction because this class has no setter for it.
 */
using System;
using BusinessLogic.Common.Application;

namespace BusinessLogic.Project.Base
{
    public abstract class BaseProjectItem<TEntity> where TEntity : class
    {
        private BaseProjectParameter _baseParameter;
        private TEntity _UnderlyingEntity;
        private BaseRelationFunctions _RelationFunctions;

        public BaseProjectItem(BaseProjectParameter baseParameter, TEntity entity)
        {
            _baseParameter = baseParameter;
            _UnderlyingEntity = entity;
            _RelationFunctions = new BaseRelationFunctions();
        }

        protected BaseProjectParameter BaseParameter
        {
            get
            {
                return _baseParameter;
            }
        }

        /// <summary>
        /// A new parameter with the same context, so a child item gets its own parameter object
        /// without altering this one.
        /// </summary>
        protected BaseProjectParameter GetNewBaseParameter()
        {
            return _baseParameter.Clone();
        }

        protected BaseRelationFunctions RelationFunctions
        {
            get
            {
                return (_RelationFunctions);
            }
        }

        protected IApplicationContext AppContext
        {
            get
            {
                return (_baseParameter.AppContext);
            }
        }

        public TEntity UnderlyingEntity
        {
            get
            {
                return (_UnderlyingEntity);
            }
        }
    }
}
