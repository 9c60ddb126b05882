/*
 * Picks one item from a list of valid choices for a relation, optionally falling back to the first
 * choice when no item matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BusinessLogic.Common.Application;

namespace BusinessLogic.Project.Base
{
    public sealed class BaseRelationFunctions
    {
        public BaseRelationFunctions() { }

        /// <summary>
        /// currentId is only checked for null; the predicate does the actual matching. For example,
        /// a non-null id with no match and applyDefaultFirstItem set to true yields the first list
        /// item, while an empty list yields default.
        /// </summary>
        public TSource GetItemFromListOrApplyDefault<TSource>(Guid? currentId, IEnumerable<TSource> validItems, Func<TSource, bool> predicate, bool applyDefaultFirstItem)
        {
            TSource result;
            // Copied to a list so that both lookups run over the same items and the source is
            // enumerated only once.
            var validItemsList = validItems.ToList();
            if (currentId == null)
            {
                result = default(TSource);
            }
            else
            {
                result = validItemsList.FirstOrDefault(predicate);
            }
            if (applyDefaultFirstItem == true)
            {
                // For a value type TSource, result is never null, so the first-item fallback
                // applies only to reference or nullable types.
                if ((result == null))
                {
                    result = validItemsList.FirstOrDefault();
                }
            }
            return (result);
        }
    }
}
