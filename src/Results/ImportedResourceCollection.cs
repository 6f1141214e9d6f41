/*
 * Holds resources owned by one import result, with lookup by URI and adding without duplicates
 * through ImportedResource equality.
 */
using System.Linq;
using MireTix.Main;
using MireTix.Parser;

namespace MireTix.Results
{
    public class ImportedResourceCollection : System.Collections.Generic.List<ImportedResource>
    {
        private readonly HtmlImportResult _importResult;

        public ImportedResourceCollection(HtmlImportResult importResult)
        {
            _importResult = importResult;
        }

        public HtmlImportResult ImportResult
        {
            get { return _importResult; }
        }

        public ImportedResource GetResourceByUri(UriResourceInformation uri, bool allowDummies)
        {
            // With allowDummies false, dummy resources are skipped; the first resource whose URI
            // matches is returned, or null.
            return this.Where(resource => allowDummies || !resource.IsDummy)
                .FirstOrDefault(resource => resource.Uri.Equals(uri));
        }

        private bool doesContain(ImportedResource item)
        {
            return Contains(item);
        }

        /// <summary>
        /// Returns the instance the list actually holds: the earlier equal resource if there is
        /// one, otherwise the item just added.
        /// </summary>
        public ImportedResource AddDistinct(ImportedResource item)
        {
            if (doesContain(item))
            {
                return Find(x => x.Equals(item)); // the one with the same URI
            }
            Add(item);
            return item;
        }
    }
}
