/*
 * Represents a non-page file linked from pages, classified by extension as image, plain file or
 * unknown. Equality compares the whole UriResourceInformation values rather than only absolute
 * URIs as pages do. The resource collections rely on this equality to avoid duplicates.
 */
using System;
using System.Diagnostics;
using System.IO;
using MireTix.Parser;

namespace MireTix.Results
{
    [DebuggerDisplay("URI = {Uri.AbsoluteUri}, IsDummy = {IsDummy}")]
    public class ImportedResource : ImportedBase, IEquatable<ImportedResource>
    {
        public ImportedResource(Main.HtmlImportResult importResult, UriResourceInformation uri)
            : base(importResult, uri)
        {
        }

        public string Name { get; set; }

        public string FileName
        {
            get { return Path.GetFileName(Uri.AbsoluteUri.LocalPath); }
        }

        public ResourceType Type
        {
            get
            {
                // "photo.JPG" gives "jpg" and so Image, "doc.pdf" gives File, and "README" gives
                // Unknown; the importer stores extensionless files as resources, so Unknown does
                // occur.
                var ext = Path.GetExtension(FileName);
                if (string.IsNullOrEmpty(ext))
                {
                    return ResourceType.Unknown;
                }

                ext = ext.ToLowerInvariant().Trim('.');
                switch (ext)
                {
                    case "jpg":
                    case "jpeg":
                    case "bmp":
                    case "png":
                    case "tiff":
                    case "gif":
                        return ResourceType.Image;
                }
                return ResourceType.File;
            }
        }

        public string FilePath
        {
            get { return Uri.AbsoluteUri.LocalPath; }
        }

        public bool Equals(ImportedResource other)
        {
            return other != null && other.Uri != null && Uri.Equals(other.Uri);
        }

        public enum ResourceType
        {
            Image,
            File,
            Unknown
        }
    }
}
