// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The query text of the query requests, a WHERE clause: comparisons field = 'text' or field = number
// (quotes doubled inside text), joined by AND and OR (AND binds tighter) and grouped by parentheses.
// Field names match the record's top-level members case-insensitively; an enum field (known from
// the record's type) compares by number or by name. An empty query matches every record.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json.Nodes;

namespace Gems.Server
{
    public class QueryFilter
    {
        private readonly List<string> _tokens = new List<string>();
        private readonly Type _recordType;
        private int _next;

        private QueryFilter(string query, Type recordType)
        {
            _recordType = recordType;
            Tokenize(query ?? string.Empty);
        }

        /// <summary>
        /// The test that a record passes when it matches the query; a malformed query is a bad request.
        /// </summary>
        public static Func<JsonObject, bool> Parse(string query, Type recordType)
        {
            var parser = new QueryFilter(query, recordType);
            if (parser._tokens.Count == 0)
            {
                return record => true;
            }
            var test = parser.Or();
            if (parser._next < parser._tokens.Count)
            {
                throw parser.Error("unexpected '" + parser._tokens[parser._next] + "'");
            }
            return test;
        }

        private Func<JsonObject, bool> Or()
        {
            var left = And();
            while (Accept("OR"))
            {
                var a = left;
                var b = And();
                left = record => a(record) || b(record);
            }
            return left;
        }

        private Func<JsonObject, bool> And()
        {
            var left = Comparison();
            while (Accept("AND"))
            {
                var a = left;
                var b = Comparison();
                left = record => a(record) && b(record);
            }
            return left;
        }

        private Func<JsonObject, bool> Comparison()
        {
            if (Accept("("))
            {
                var inner = Or();
                Expect(")");
                return inner;
            }
            var field = Take("a field name");
            if (!char.IsLetter(field[0]) && field[0] != '_')
            {
                throw Error("a field name expected before '" + field + "'");
            }
            Expect("=");
            var literal = Take("a value");
            var isText = literal[0] == '\'';
            if (!isText && !double.TryParse(literal, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && !bool.TryParse(literal, out _))
            {
                throw Error("a quoted text or a number expected after " + field + " =");
            }
            var value = isText ? literal.Substring(1) : literal;
            var property = _recordType?.GetProperty(field, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            var enumType = property == null ? null : Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
            if (enumType != null && enumType.IsEnum)
            {
                var number = EnumNumber(JsonValue.Create(value), enumType);
                return record => number != null && EnumNumber(record[field], enumType) == number;
            }
            return record => Equal(record[field], value, isText);
        }

        private static bool Equal(JsonNode field, string value, bool isText)
        {
            if (!(field is JsonValue v))
            {
                return false;
            }
            if (v.TryGetValue(out string s))
            {
                return s == value;
            }
            if (!isText && v.TryGetValue(out bool b))
            {
                return bool.TryParse(value, out var other) && other == b;
            }
            return !isText && double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var n)
                && double.TryParse(v.ToJsonString(), NumberStyles.Float, CultureInfo.InvariantCulture, out var m) && n == m;
        }

        /// <summary>
        /// An enum value sent by name or by number, as its number; null when it names no member.
        /// </summary>
        public static long? EnumNumber(JsonNode node, Type enumType)
        {
            var text = Json.Text(node);
            if (text == null)
            {
                return null;
            }
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }
            return Enum.TryParse(enumType, text, true, out var member) ? Convert.ToInt64(member, CultureInfo.InvariantCulture) : (long?)null;
        }

        private void Tokenize(string query)
        {
            for (int i = 0; i < query.Length;)
            {
                var c = query[i];
                if (char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (c == '(' || c == ')' || c == '=')
                {
                    _tokens.Add(c.ToString());
                    i++;
                }
                else if (c == '\'')
                {
                    // A text token keeps its opening quote to tell it from a number; '' stands for '.
                    var text = new StringBuilder("'");
                    for (i++; ; i++)
                    {
                        if (i >= query.Length)
                        {
                            throw Error("unterminated text " + text);
                        }
                        if (query[i] == '\'')
                        {
                            if (i + 1 < query.Length && query[i + 1] == '\'')
                            {
                                text.Append('\'');
                                i++;
                                continue;
                            }
                            i++;
                            break;
                        }
                        text.Append(query[i]);
                    }
                    _tokens.Add(text.ToString());
                }
                else
                {
                    int start = i;
                    while (i < query.Length && !char.IsWhiteSpace(query[i]) && "()='".IndexOf(query[i]) < 0)
                    {
                        i++;
                    }
                    _tokens.Add(query.Substring(start, i - start));
                }
            }
        }

        private bool Accept(string token)
        {
            if (_next < _tokens.Count && _tokens[_next].Equals(token, StringComparison.OrdinalIgnoreCase))
            {
                _next++;
                return true;
            }
            return false;
        }

        private void Expect(string token)
        {
            if (!Accept(token))
            {
                throw Error("'" + token + "' expected" + (_next < _tokens.Count ? " before '" + _tokens[_next] + "'" : " at the end"));
            }
        }

        private string Take(string what) => _next < _tokens.Count ? _tokens[_next++] : throw Error(what + " expected at the end");

        private GemsException Error(string message) => GemsException.BadRequest("invalid query: " + message);
    }
}
