/*
 * Abstract base for project objects built from a shared BaseProjectParameter. It gives subclasses
 * the parameter's application context and a fresh parameter through GetNewBaseParameter to hand to
 * child objects. It also gives them a BaseRelationFunctions helper, created per instance, which
 * subclasses may replace through the protected setter.
 */
using System;
using BusinessLogic.Common.Application;

namespace BusinessLogic.Project.Base
{
    public abstract class BaseProjectEntityWrapper
    {
        private BaseProjectParameter _baseParameter;
        private BaseRelationFunctions _RelationFunctions;

        public BaseProjectEntityWrapper(BaseProjectParameter baseParameter)
        {
            _baseParameter = baseParameter;
            RelationFunctions = new BaseRelationFunctions();
        }

        protected BaseProjectParameter BaseParameter
        {
            get
            {
                return _baseParameter;
            }
        }

        /// <summary>
        /// The clone is a new parameter object that refers to the same application context.
        /// </summary>
        protected BaseProjectParameter GetNewBaseParameter()
        {
            return _baseParameter.Clone();
        }

        protected IApplicationContext AppContext
        {
            get
            {
                return _baseParameter.AppContext;
            }
        }

        protected BaseRelationFunctions RelationFunctions
        {
            get
            {
                return _RelationFunctions;
            }
            set
            {
                _RelationFunctions = value;
            }
        }
    }
}
