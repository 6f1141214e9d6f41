/*
 * Keeps per-import state for discrete selection in the configuration's InternalStore: the chosen
 * discrete object under one key and the count of Unknown detections under another. The factory
 * reads both before detecting and writes them afterwards, so later calls with the same
 * configuration can reuse the cached object.
 */
using System;
using MireTix.Main;

namespace MireTix.Discrete.Base
{
    internal static class DiscreteFactoryExtensions
    {
        public static DiscreteBase GetCachedDiscrete(this HtmlImportConfiguration options)
        {
            if (options.InternalStore.ContainsKey("DiscreteObject"))
            {
                return options.InternalStore["DiscreteObject"] as DiscreteBase;
            }
            return null;
        }

        public static void SetCachedDiscrete(this HtmlImportConfiguration options, DiscreteBase discrete)
        {
            options.InternalStore["DiscreteObject"] = discrete;
        }

        public static int GetUnknownTryCount(this HtmlImportConfiguration options)
        {
            // A missing key or a stored null both give 0; any other value is converted with
            // Convert.ToInt32.
            object resultCount = options.InternalStore.ContainsKey("UnknownCmsTypeTryCount") ? options.InternalStore["UnknownCmsTypeTryCount"] : null;

            if (resultCount != null)
            {
                return Convert.ToInt32(resultCount);
            }

            return 0;
        }

        public static void SetUnknownTryCount(this HtmlImportConfiguration options, int count)
        {
            options.InternalStore["UnknownCmsTypeTryCount"] = count;
        }
    }
}
