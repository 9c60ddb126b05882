/*
 * Parses a URL query string into a dictionary of names to values. A leading '?' is stripped. The
 * text is HTML-decoded, split on '&' and '=', and each name and value is URL-decoded. The public
 * overloads default to UTF-8 and reject null arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;

namespace Gems.Client
{
    /// <summary>
    ///    <para>Provides utility methods for use in HTTP applications.</para>
    /// </summary>
    /// <filterpriority>1</filterpriority>
    internal static class HttpUtility
    {
        #region ParseQueryString

        public static Dictionary<string, string> ParseQueryString(string query)
        {
            return ParseQueryString(query, Encoding.UTF8);
        }
        public static Dictionary<string, string>  ParseQueryString(string query, Encoding encoding)
        {
            if (query == null)
                throw new ArgumentNullException("query");
            if (encoding == null)
                throw new ArgumentNullException("encoding");
            // An empty query or a lone "?" gives an empty collection before any parsing.
            if (query.Length == 0 || (query.Length == 1 && query[0] == '?'))
                return new HttpQSCollection();
            if (query[0] == '?')
                query = query.Substring(1);

            var result = new HttpQSCollection();
            ParseQueryString(query, encoding, result);
            return result;
        }

        internal static void ParseQueryString(string query, Encoding encoding, Dictionary<string, string> result)
        {
            if (query.Length == 0)
                return;

            // HTML entities are decoded first, so "&amp;" turns into a separator.
            String decoded = WebUtility.HtmlDecode(query);
            int decodedLength = decoded.Length;
            int namePos      = 0;
            bool first        = true;

            while (namePos <= decodedLength) {
                int valuePos = -1, valueEnd = -1;
                // Scans one pair: the first '=' marks where the value starts, and the next '&'
                // ends the pair; later '=' signs stay in the value.
                for (int q = namePos; q < decodedLength; q++) {
                    if (valuePos == -1 && decoded[q] == '=') {
                        valuePos = q + 1;
                    } else if (decoded[q] == '&') {
                        valueEnd = q;
                        break;
                    }
                }

                if (first) {
                    first = false;
                    // On the first pair only, one more leading '?' is skipped, covering callers
                    // that reach this overload directly.
                    if (decoded[namePos] == '?')
                        namePos++;
                }

                String name, value;
                // A pair without '=' gets a null name and is dropped, so "flag&a=1" keeps only a.
                if (valuePos == -1) {
                    name = null;
                    valuePos = namePos;
                }
                else {
                    name = WebUtility.UrlDecode(decoded.Substring(namePos, valuePos - namePos - 1));
				}
                // No '&' means this is the last pair; it runs to the end of the string and the
                // loop exits. Tracing "a=1&" gives a = "1", then an empty pair that is dropped.
                if (valueEnd < 0) {
                    namePos = -1;
                    valueEnd = decoded.Length;
                }
                else {
                    namePos = valueEnd + 1;
                }
                value = WebUtility.UrlDecode(decoded.Substring(valuePos, valueEnd - valuePos));

                // A repeated name keeps its last value, so "a=1&a=2" gives a → "2".
                if (name != null)
                    result[name] = value;
                if (namePos == -1)
                    break;
            }
        }

        private sealed class HttpQSCollection : Dictionary<string, string>
        {
            public override string ToString()
            {
                // Rebuilds "k=v&k2=v2" from the entries without re-encoding them; the trailing '&'
                // is trimmed.
                if (Count == 0)
                    return String.Empty;
                var sb = new StringBuilder();
                string[] keys = this.Keys.ToArray();
                foreach (string key in keys)
                    sb.AppendFormat("{0}={1}&", key, this[key]);
                if (sb.Length > 0)
                    sb.Length--;

                return sb.ToString();
            }
        }
        #endregion
    }
}
