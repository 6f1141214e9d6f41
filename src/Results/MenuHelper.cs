using System.Collections.Generic;
using System.Linq;

namespace MireTix.Results
{
    internal static class MenuHelper
    {
        /// <summary>
        ///     Adds the item unless an item with an equal link is in the list.
        /// </summary>
        public static void AddIfNotPresent(this List<MenuItem> items, MenuItem item)
        {
            if (!items.Any(x => Equals(x.Link, item.Link)))
                items.Add(item);
        }
    }
}
