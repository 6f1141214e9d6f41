using System.Collections.Generic;

namespace MireTix.Main
{
    public class HtmlImportConfiguration
    {
        public HtmlImportConfiguration()
        {
            InternalStore = new Dictionary<string, object>();
        }

        /// <summary>
        ///     Folder that holds the saved website.
        /// </summary>
        public string SourceFolderPath { get; set; }

        /// <summary>
        ///     Values cached during an import, such as the detected discrete.
        /// </summary>
        internal Dictionary<string, object> InternalStore { get; private set; }
    }
}
