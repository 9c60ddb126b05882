// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// Translations by TranslationIDType and ID, each a RegistryItemTranslation (Name and Description by
// language). set-translations stores them: with Merge the sent languages are added to the stored
// ones (replacing the same language), without it each sent translation replaces its stored one.
// delete-translations removes the IDs' translations, or with a LanguageID only that language.
// get-translations-bypattern answers the IDs that match a pattern (* and ? wildcards),
// get-translations-byclass those of a registry entry: its types and subtypes
// (TypeSubTypeHeirarchy) and its group (GroupID). A LanguageID other than * keeps that language
// only. Fill adds the stored translations to the tree answers where their nodes have fields for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Gems.Client;

namespace Gems.Server
{
    public static class Translations
    {
        private static readonly string[] Parts = { "Name", "Description" };

        public static Dictionary<string, JsonObject> Records => GemsStore.Collection("translation");

        public static void Register()
        {
            GemsRoutes.Add("set-translations", request =>
            {
                var idType = IDType(request);
                var merge = request.Flag("Merge");
                foreach (var sent in request.Object("Translations"))
                {
                    var key = GemsStore.Key(idType, sent.Key);
                    if (!merge || !Records.TryGetValue(key, out var stored))
                    {
                        Records[key] = stored = new JsonObject { ["Type"] = idType, ["ID"] = sent.Key, ["Name"] = Json.NewObject(), ["Description"] = Json.NewObject() };
                    }
                    foreach (var part in Parts)
                    {
                        foreach (var language in sent.Value?[part] as JsonObject ?? new JsonObject())
                        {
                            stored[part][language.Key] = language.Value?.DeepClone();
                        }
                    }
                }
                return null;
            });
            GemsRoutes.Add("delete-translations", request =>
            {
                var idType = IDType(request);
                var language = request.Text("LanguageID");
                foreach (var id in request.List("IDs") ?? new List<string>())
                {
                    var key = GemsStore.Key(idType, id);
                    if (AllLanguages(language))
                    {
                        Records.Remove(key);
                    }
                    else if (Records.TryGetValue(key, out var stored))
                    {
                        Parts.ToList().ForEach(part => ((JsonObject)stored[part]).Remove(language));
                    }
                }
                return null;
            });
            GemsRoutes.Add("get-translations-bypattern", request =>
            {
                var idType = IDType(request);
                var pattern = new Regex("^" + Regex.Escape(request.Text("Pattern") ?? "*").Replace("\\*", ".*").Replace("\\?", ".") + "$");
                var found = new JsonObject();
                foreach (var record in Records.Values.Where(r => Json.Text(r["Type"]) == idType && pattern.IsMatch(Json.Text(r["ID"]))))
                {
                    found[Json.Text(record["ID"])] = Of(idType, Json.Text(record["ID"]), request.Text("LanguageID"));
                }
                return found;
            });
            GemsRoutes.Add("get-translations-byclass", request => OfEntry(Registries.ClientObjects.Find(request), request.Text("LanguageID")));
        }

        /// <summary>
        /// The stored translation of an ID in the language asked for (all for null or *); an empty
        /// one when none is stored.
        /// </summary>
        public static JsonObject Of(string idType, string id, string languageID)
        {
            var translation = new JsonObject { ["Name"] = new JsonObject(), ["Description"] = new JsonObject() };
            if (id != null && Records.TryGetValue(GemsStore.Key(idType, id), out var stored))
            {
                foreach (var part in Parts)
                {
                    foreach (var language in (JsonObject)stored[part])
                    {
                        if (AllLanguages(languageID) || language.Key == languageID)
                        {
                            translation[part][language.Key] = language.Value?.DeepClone();
                        }
                    }
                }
            }
            return translation;
        }

        /// <summary>
        /// A registry entry's ClientObjectTranslations: Types and SubTypes by their IDs (those with
        /// stored translations), Group by its GroupID.
        /// </summary>
        public static JsonObject OfEntry(JsonObject entry, string languageID)
        {
            var hierarchy = entry["TypeSubTypeHeirarchy"] as JsonObject ?? new JsonObject();
            var subTypes = hierarchy.SelectMany(h => (h.Value as JsonArray ?? new JsonArray()).Select(Json.Text)).Distinct();
            return new JsonObject
            {
                ["Types"] = Stored(nameof(TranslationIDType.Type), hierarchy.Select(h => h.Key), languageID),
                ["SubTypes"] = Stored(nameof(TranslationIDType.SubType), subTypes, languageID),
                ["Group"] = Of(nameof(TranslationIDType.Group), Json.Text(entry["GroupID"]), languageID)
            };
        }

        /// <summary>
        /// Adds the stored translations to a tree answer: TypeTranslations and SubTypeTranslations of
        /// each workpiece, feature and process node, ObjectTranslations of each registry node.
        /// </summary>
        public static JsonNode Fill(JsonNode tree, string languageID)
        {
            if (tree is JsonObject node)
            {
                foreach (var member in new[] { "Workpiece", "Feature", "Process" })
                {
                    if (node[member] is JsonObject item)
                    {
                        node["TypeTranslations"] = Of(nameof(TranslationIDType.Type), Json.Text(item["Type"]), languageID);
                        node["SubTypeTranslations"] = Of(nameof(TranslationIDType.SubType), Json.Text(item["SubType"]), languageID);
                    }
                }
                if (node["Entry"] is JsonObject entry)
                {
                    node["ObjectTranslations"] = OfEntry(entry, languageID);
                }
                foreach (var child in node["Children"] as JsonArray ?? new JsonArray())
                {
                    Fill(child, languageID);
                }
            }
            return tree;
        }

        private static JsonObject Stored(string idType, IEnumerable<string> ids, string languageID)
        {
            var found = new JsonObject();
            foreach (var id in ids.Where(i => i != null && Records.ContainsKey(GemsStore.Key(idType, i))))
            {
                found[id] = Of(idType, id, languageID);
            }
            return found;
        }

        private static bool AllLanguages(string languageID) => string.IsNullOrEmpty(languageID) || languageID == "*";

        /// <summary>
        /// The request's TranslationIDType by name, whether it was sent by name or by number.
        /// </summary>
        private static string IDType(GemsRequest request)
        {
            var number = QueryFilter.EnumNumber(request.Body["TranslationIDType"], typeof(TranslationIDType)) ?? 0;
            return Enum.IsDefined(typeof(TranslationIDType), (int)number) ? ((TranslationIDType)number).ToString()
                : throw GemsException.BadRequest("unknown TranslationIDType '" + request.Text("TranslationIDType") + "'");
        }
    }
}
