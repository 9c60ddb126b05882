/*
 * Carries the application context that project objects pass down to one another and copy for their
 * children.
 */
using System;
using BusinessLogic.Common.Application;

namespace BusinessLogic.Project.Base
{
    public class BaseProjectParameter
    {
        private IApplicationContext _AppContext;

        public BaseProjectParameter(IApplicationContext appContextValue)
        {
            AppContext = appContextValue;
        }

        public IApplicationContext AppContext
        {
            get
            {
                return _AppContext;
            }
            set
            {
                _AppContext = value;
            }
        }

        /// <summary>
        /// A shallow copy: changing AppContext on the copy leaves the original untouched, but both
        /// refer to the same context object.
        /// </summary>
        public BaseProjectParameter Clone()
        {
            return (new BaseProjectParameter(AppContext));
        }
    }
}
