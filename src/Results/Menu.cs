/*
 * Both lists start empty; callers fill them, because the setters are private and the list
 * instances never change.
 */
using System.Collections.Generic;

namespace MireTix.Results
{
    public class Menu
    {
        public Menu()
        {
            RootItems = new List<MenuItem>();
            AllItems = new List<MenuItem>();
        }

        public List<MenuItem> RootItems { get; private set; }
        public List<MenuItem> AllItems { get; private set; }
    }
}
