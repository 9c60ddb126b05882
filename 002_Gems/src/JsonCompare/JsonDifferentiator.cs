using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace JsonCompare
{
    /// <summary>
    /// Tells what changed from first to second. Objects are matched by property name and arrays by
    /// index, recursing into both; any other pair that is not deep-equal is a changed value.
    /// Symbol output keys each entry by its ChangeMode symbol and name ("*Name", "+Name", "-Name");
    /// Detailed output groups the entries under "Changed", "Added" and "Removed". A changed value
    /// is the second value, or { "Value": second, "OriginalValue": first } with showOriginalValues.
    /// </summary>
    public static class JsonDifferentiator
    {
        private static readonly Dictionary<ChangeMode, string> Symbols = new Dictionary<ChangeMode, string>
        {
            { ChangeMode.Changed, "*" },
            { ChangeMode.Added, "+" },
            { ChangeMode.Removed, "-" }
        };

        /// <summary>
        /// Returns null when first and second are equal.
        /// </summary>
        public static JToken Differentiate(JToken first, JToken second, OutputMode outputMode, bool showOriginalValues)
        {
            if (JToken.DeepEquals(first, second))
            {
                return null;
            }

            if (first is JObject firstObject && second is JObject secondObject)
            {
                return Differentiate(
                    firstObject.Properties().Select(p => new KeyValuePair<string, JToken>(p.Name, p.Value)),
                    secondObject.Properties().Select(p => new KeyValuePair<string, JToken>(p.Name, p.Value)),
                    outputMode, showOriginalValues);
            }

            if (first is JArray firstArray && second is JArray secondArray)
            {
                return Differentiate(
                    firstArray.Select((t, i) => new KeyValuePair<string, JToken>(i.ToString(), t)),
                    secondArray.Select((t, i) => new KeyValuePair<string, JToken>(i.ToString(), t)),
                    outputMode, showOriginalValues);
            }

            return showOriginalValues ? new JObject { ["Value"] = second, ["OriginalValue"] = first } : second;
        }

        private static JObject Differentiate(IEnumerable<KeyValuePair<string, JToken>> first, IEnumerable<KeyValuePair<string, JToken>> second, OutputMode outputMode, bool showOriginalValues)
        {
            var result = new JObject();
            var seconds = second.ToDictionary(p => p.Key, p => p.Value);

            void Add(ChangeMode changeMode, string property, JToken value)
            {
                if (outputMode == OutputMode.Symbol)
                {
                    var node = new TargetNode(Symbols[changeMode], property);
                    result[node.Symbol + node.Property] = value;
                }
                else
                {
                    if (!(result[changeMode.ToString()] is JObject group))
                    {
                        result[changeMode.ToString()] = group = new JObject();
                    }
                    group[property] = value;
                }
            }

            foreach (var pair in first)
            {
                if (seconds.TryGetValue(pair.Key, out JToken other))
                {
                    var difference = Differentiate(pair.Value, other, outputMode, showOriginalValues);
                    if (difference != null)
                    {
                        Add(ChangeMode.Changed, pair.Key, difference);
                    }
                    seconds.Remove(pair.Key);
                }
                else
                {
                    Add(ChangeMode.Removed, pair.Key, pair.Value);
                }
            }

            foreach (var pair in second.Where(p => seconds.ContainsKey(p.Key)))
            {
                Add(ChangeMode.Added, pair.Key, pair.Value);
            }

            return result;
        }
    }
}
