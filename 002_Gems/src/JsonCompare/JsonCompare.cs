/*
 * Exposes JSON comparison as an extension method on JToken and defines a plain symbol/property
 * pair type; the comparison itself is passed on to JsonDifferentiator.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JsonCompare
{
    public class TargetNode
    {
        public TargetNode(string symbol, string property)
        {
            Symbol = symbol;
            Property = property;
        }

        public string Symbol { get; set; }
        public string Property { get; set; }
    }

    public static class JsonCompare
    {
        /// <summary>
        /// By default the result uses symbol output without original values.
        /// </summary>
        public static JToken Difference(
            this JToken first,
            JToken second,
            OutputMode outputMode = OutputMode.Symbol,
            bool showOriginalValues = false)
        {
            return JsonDifferentiator.Differentiate(first, second, outputMode, showOriginalValues);
        }
    }
}
