using System;
using MireTix.Parser;
using MireTix.Results;

namespace MireTix.Main
{
    public class ImportEventArgs : EventArgs
    {
        public ImportEventArgs(HtmlImportResult importResult, UriResourceInformation uri, ImportedPage page)
        {
            ImportResult = importResult;
            Uri = uri;
            Page = page;
        }

        public HtmlImportResult ImportResult { get; private set; }
        public UriResourceInformation Uri { get; private set; }
        public ImportedPage Page { get; private set; }

        /// <summary>
        ///     The exception that the failed step threw.
        /// </summary>
        public Exception Error { get; set; }

        /// <summary>
        ///     Set by an UnhandledException handler to run the failed step again.
        /// </summary>
        public bool Retry { get; set; }
    }
}
