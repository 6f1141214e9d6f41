/*
 * Supplies custom XPath functions to the .NET XPath engine. GetCommonFunctionsContext returns an
 * XsltContext that binds the z prefix and resolves the function names to BooleanFunction
 * instances. Any query using z: functions must be given this context, as the content detectors and
 * splitters do. During evaluation, each argument is turned into a string and a delegate computes
 * the boolean result.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;

namespace MireTix.Helper.Xslt
{
    /// <summary>
    /// XPath functions under the prefix z: starts-with-ci, equals-ci, contains-ci (case-insensitive),
    /// is-non-empty and is-regex-match (input, .NET pattern).
    /// </summary>
    internal static class XPathHelper
    {
        /// <summary>
        /// Only the binding of the z prefix to this URI matters, since ResolveFunction ignores the
        /// prefix.
        /// </summary>
        private const string FunctionsNamespace = "urn:miretix:xpath-functions";

        /// <summary>
        /// A new context with its own name table is built on every call, so callers share no state.
        /// </summary>
        public static XsltContext GetCommonFunctionsContext()
        {
            var context = new CommonFunctionsContext();
            context.AddNamespace("z", FunctionsNamespace);
            return context;
        }

        private sealed class CommonFunctionsContext : XsltContext
        {
            public CommonFunctionsContext()
                : base(new NameTable())
            {
            }

            /// <summary>
            /// Matches on the local name only and ignores the prefix and argument types; an unknown
            /// name gets null from here.
            /// </summary>
            public override IXsltContextFunction ResolveFunction(string prefix, string name, XPathResultType[] argTypes)
            {
                switch (name)
                {
                    case "starts-with-ci":
                        // a[0] is the value tested and a[1] the prefix:
                        // starts-with-ci('Content-Main', 'content') is true.
                        return new BooleanFunction(2, a => a[0].StartsWith(a[1], StringComparison.OrdinalIgnoreCase));
                    case "equals-ci":
                        return new BooleanFunction(2, a => string.Equals(a[0], a[1], StringComparison.OrdinalIgnoreCase));
                    case "contains-ci":
                        // An empty second argument gives index 0, so it always counts as
                        // contained.
                        return new BooleanFunction(2, a => a[0].IndexOf(a[1], StringComparison.OrdinalIgnoreCase) >= 0);
                    case "is-non-empty":
                        // A missing attribute converts to an empty string, so is-non-empty(@id) is
                        // false for an element without id.
                        return new BooleanFunction(1, a => a[0].Length > 0);
                    case "is-regex-match":
                        // a[1] is an unanchored, case-sensitive .NET pattern matched anywhere in
                        // a[0], so 'post-[0-9]+' matches id 'wp-post-12'; an invalid pattern
                        // throws during evaluation.
                        return new BooleanFunction(2, a => Regex.IsMatch(a[0], a[1]));
                }
                return null;
            }

            /// <summary>
            /// Variables are not supported; every $name reference resolves to null.
            /// </summary>
            public override IXsltContextVariable ResolveVariable(string prefix, string name)
            {
                return null;
            }

            /// <summary>
            /// All base URIs compare as equal.
            /// </summary>
            public override int CompareDocument(string baseUri, string nextbaseUri)
            {
                return 0;
            }

            public override bool PreserveWhitespace(XPathNavigator node)
            {
                return true;
            }

            public override bool Whitespace
            {
                get { return true; }
            }
        }

        /// <summary>
        /// Wraps a delegate over string arguments as an XPath function with a fixed arity and a
        /// boolean result.
        /// </summary>
        private sealed class BooleanFunction : IXsltContextFunction
        {
            private readonly Func<string[], bool> _function;

            public BooleanFunction(int argumentCount, Func<string[], bool> function)
            {
                _function = function;
                // Every argument is declared as Any, so node-sets, strings and numbers are
                // accepted and converted by toString at call time; the count fixes both Minargs
                // and Maxargs.
                ArgTypes = Enumerable.Repeat(XPathResultType.Any, argumentCount).ToArray();
            }

            public XPathResultType[] ArgTypes { get; private set; }

            public int Minargs
            {
                get { return ArgTypes.Length; }
            }

            public int Maxargs
            {
                get { return ArgTypes.Length; }
            }

            public XPathResultType ReturnType
            {
                get { return XPathResultType.Boolean; }
            }

            /// <summary>
            /// Converts the arguments to strings in order before calling the delegate, so a[0] is
            /// the first XPath argument.
            /// </summary>
            public object Invoke(XsltContext xsltContext, object[] args, XPathNavigator docContext)
            {
                return _function(args.Select(toString).ToArray());
            }

            // A node-set counts as the string value of its first node, as XPath's string() does.
            private static string toString(object argument)
            {
                var nodes = argument as XPathNodeIterator;
                if (nodes != null)
                {
                    return nodes.MoveNext() ? nodes.Current.Value : string.Empty;
                }
                // Other values convert with the invariant culture, so the number 1.5 becomes '1.5'
                // on any thread culture, while a boolean becomes 'True' or 'False'.
                return Convert.ToString(argument, CultureInfo.InvariantCulture);
            }
        }
    }
}
