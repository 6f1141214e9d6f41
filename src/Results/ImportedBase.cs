/*
 * Shared base for pages, resources and articles: it links each item to its import result, its
 * primary URI and any further URIs under which the same item was found later. It also carries the
 * dummy flag, a persisted ID and a free Tag object.
 */
using System;
using System.Collections.Generic;
using MireTix.Main;
using MireTix.Parser;

namespace MireTix.Results
{
    public abstract class ImportedBase
    {
        protected ImportedBase(HtmlImportResult result, UriResourceInformation uri)
        {
            ImportResult = result;
            Uri = uri;
            VirtualUris = new UriResourceInformationCollection();
        }

        public bool IsDummy { get; internal set; }
        public HtmlImportResult ImportResult { get; private set; }
        public UriResourceInformation Uri { get; private set; }
        public UriResourceInformationCollection VirtualUris { get; private set; }
        /// <summary>
        /// Merges the primary URI with the virtual ones and sorts by OriginalUrl, longest first,
        /// equal lengths in descending ordinal order, with null entries first. For example
        /// "docs/a.html" (11) comes before "a.html" (6), and "c.html" before "b.html"; duplicates
        /// are kept.
        /// </summary>
        public UriResourceInformation[] GetAllVirtualUrisSorted()
        {
            var list = new List<UriResourceInformation>();
            if (Uri != null)
                list.Add(Uri);
            if (VirtualUris != null)
                list.AddRange(VirtualUris);
            list.Sort((x, y) =>
            {
                if (x == null && y == null)
                    return 0;
                if (x == null)
                    return -1;
                if (y == null)
                    return 1;
                if (x.OriginalUrl.Length == y.OriginalUrl.Length)
                    return -string.CompareOrdinal(x.OriginalUrl, y.OriginalUrl);
                return -x.OriginalUrl.Length.CompareTo(y.OriginalUrl.Length);
            });
            return list.ToArray();
        }

        public int PersitedObjectID { get; set; }
        public object Tag { get; set; }
    }
}
