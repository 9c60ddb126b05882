/*
 * Records which types, subtypes and type and subtype pairs a WebApp is associated with;
 * IsAssociatedWith checks a given type and subtype against those collections, accepting "*" as a
 * wildcard entry.
 */
namespace Gems.Client {

	using System;
	using System.Collections.Generic;

    public class MatchingWebAppAssociations {
        public MatchingWebAppAssociations() {
            MatchingOnlyTypes = new List<string>();
            MatchingOnlySubTypes = new List<string>();
            MatchingTypeSubTypePairs = new Dictionary<string, List<string>>();
        }
        public bool MatchesGroupID {get; set; } // if the assoc matches the client object by GroupID
        public List<string> MatchingOnlyTypes { get; set; }
        public List<string> MatchingOnlySubTypes { get; set; }
        public Dictionary<string, List<string>> MatchingTypeSubTypePairs { get; set; }
        public WebApp WebApp {get; set; }
        public bool IsAssociatedWith(string type, string subType) {
            bool result = false;

            // Blank means null, empty or whitespace. Only a type checks MatchingOnlyTypes, only a
            // subtype checks MatchingOnlySubTypes, both check the pair map, and both blank returns
            // false.
            if(!String.IsNullOrWhiteSpace(type) && String.IsNullOrWhiteSpace(subType)) {
                result = MatchingOnlyTypes.Contains(type) || MatchingOnlyTypes.Contains("*");
            }

            else if(String.IsNullOrWhiteSpace(type) && !String.IsNullOrWhiteSpace(subType)) {
                result = MatchingOnlySubTypes.Contains(subType) || MatchingOnlySubTypes.Contains("*");
            }

            else if(!String.IsNullOrWhiteSpace(type) && !String.IsNullOrWhiteSpace(subType)) {
                // E.g. ("A", "B") matches when MatchingTypeSubTypePairs["A"] holds "B" or any "*"
                // key exists; a "*" inside a subtype list gets no wildcard handling.
                result = (MatchingTypeSubTypePairs.ContainsKey(type) && MatchingTypeSubTypePairs[type].Contains(subType)) || MatchingTypeSubTypePairs.ContainsKey("*");
            }
            return result;
        }
    }
}
