/*
 * A node of the menu tree. Parent links upward and ChildItems downward; the constructor sets the
 * parent and link and leaves the children empty.
 */
using System.Collections.Generic;
using System.Diagnostics;
using MireTix.Parser;

namespace MireTix.Results
{
    [DebuggerDisplay("{Link.LinkText} -> {Link.AbsoluteUri}")]
    public class MenuItem
    {
        public MenuItem(MenuItem parent, UriResourceInformation link)
        {
            Parent = parent;
            Link = link;
            ChildItems = new List<MenuItem>();
        }

        public MenuItem Parent { get; private set; }
        public UriResourceInformation Link { get; private set; }
        public List<MenuItem> ChildItems { get; private set; }
    }
}
