// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Its data, kept in memory: named collections of JSON records by key, and the rules that the add,
// delete and query requests share (PropertyNames, AppDataToDelete, RequestedAppData).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace Gems.Server
{
    public static class GemsStore
    {
        private static readonly Dictionary<string, Dictionary<string, JsonObject>> Collections = new Dictionary<string, Dictionary<string, JsonObject>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The records of one collection by key, created on first use. Callers hold GemsRoutes.Gate.
        /// </summary>
        public static Dictionary<string, JsonObject> Collection(string name)
        {
            if (!Collections.TryGetValue(name, out var records))
            {
                records = new Dictionary<string, JsonObject>();
                Collections.Add(name, records);
            }
            return records;
        }

        /// <summary>
        /// A record's key: the named fields' texts (null as empty) joined.
        /// </summary>
        public static string Key(JsonObject record, params string[] fields) => Key(fields.Select(f => Json.Text(record[f])));

        public static string Key(params string[] values) => Key((IEnumerable<string>)values);

        public static string Key(IEnumerable<string> values) => string.Join("\u001f", values.Select(v => v ?? string.Empty));

        /// <summary>
        /// Add/update: a new record is stored as sent. For a stored one, the sent AppData sections are
        /// merged in, and of the predefined fields only those that propertyNames names change
        /// (null = none, "*" = all); a named field that was not sent is cleared.
        /// </summary>
        public static JsonObject Merge(JsonObject stored, JsonObject sent, List<string> propertyNames, params string[] keyFields)
        {
            if (stored == null)
            {
                return Json.Copy(sent);
            }

            IEnumerable<string> names = propertyNames ?? new List<string>();
            if (names.Contains("*"))
            {
                names = stored.Select(p => p.Key).Concat(sent.Select(p => p.Key)).ToList();
            }
            foreach (var name in names.Where(n => !n.Equals("AppData", StringComparison.OrdinalIgnoreCase) && !keyFields.Contains(n, StringComparer.OrdinalIgnoreCase)).ToList())
            {
                if (sent[name] == null)
                {
                    stored.Remove(name);
                }
                else
                {
                    stored[name] = sent[name].DeepClone();
                }
            }

            if (sent["AppData"] is JsonObject sections)
            {
                if (!(stored["AppData"] is JsonObject storedSections))
                {
                    stored["AppData"] = storedSections = Json.NewObject();
                }
                foreach (var section in sections)
                {
                    if (storedSections[section.Key] is JsonObject storedSection && section.Value is JsonObject sentSection)
                    {
                        MergeSection(storedSection, sentSection);
                    }
                    else
                    {
                        storedSections[section.Key] = section.Value?.DeepClone();
                    }
                }
            }
            return stored;
        }

        /// <summary>
        /// A section's dictionaries (Strings, Integers, Resources, ...) take the sent entries; its other
        /// members are replaced.
        /// </summary>
        private static void MergeSection(JsonObject stored, JsonObject sent)
        {
            foreach (var member in sent)
            {
                if (stored[member.Key] is JsonObject storedEntries && member.Value is JsonObject sentEntries)
                {
                    foreach (var entry in sentEntries)
                    {
                        storedEntries[entry.Key] = entry.Value?.DeepClone();
                    }
                }
                else
                {
                    stored[member.Key] = member.Value?.DeepClone();
                }
            }
        }

        /// <summary>
        /// Delete: appDataToDelete null removes the record, "*" every AppData section, else the listed
        /// sections. Answers false when no record has the key.
        /// </summary>
        public static bool Delete(Dictionary<string, JsonObject> records, string key, List<string> appDataToDelete)
        {
            if (!records.TryGetValue(key, out var record))
            {
                return false;
            }
            if (appDataToDelete == null)
            {
                records.Remove(key);
            }
            else if (appDataToDelete.Contains("*"))
            {
                record["AppData"] = Json.NewObject();
            }
            else if (record["AppData"] is JsonObject sections)
            {
                foreach (var name in appDataToDelete)
                {
                    sections.Remove(name);
                }
            }
            return true;
        }

        /// <summary>
        /// A copy of the record with the requested AppData sections only: null = none, "*" = all, else
        /// the listed ones.
        /// </summary>
        public static JsonObject WithAppData(JsonObject record, List<string> requestedAppData)
        {
            var copy = Json.Copy(record);
            if (requestedAppData != null && requestedAppData.Contains("*"))
            {
                return copy;
            }
            var kept = Json.NewObject();
            if (requestedAppData != null && copy["AppData"] is JsonObject sections)
            {
                foreach (var name in requestedAppData.Where(n => sections[n] != null))
                {
                    kept[name] = sections[name].DeepClone();
                }
            }
            copy["AppData"] = kept;
            return copy;
        }
    }
}
