/*
 * Base record with an ID, a timestamp, a type, a subtype and named CustomFields sections.
 * ValidateKeys and GetKeyNameValuePairs are virtual so a subclass can widen the key set.
 * TryGetObject and SetObject keep arbitrary objects as ServiceStack JSON strings in a section's
 * Strings map, so a value written with SetObject<T> is read back with TryGetObject<T> using the
 * same section name and key.
 */
namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;
    using ServiceStack.Text;
 
    public class ClientObject {
        public ClientObject() {
            AppData = new Dictionary<string, CustomFields>();
        }
        public string ID {get; set;}
        public DateTime TimeStamp {get; set;}
        public string Type {get; set;}
        public string SubType {get; set;}
        public Dictionary<string,CustomFields> AppData {get; set;}

        public virtual void ValidateKeys() {
            // Throws when ID is null, empty or only whitespace, e.g. "  ".
            if(String.IsNullOrWhiteSpace(ID)) {
                throw new System.Exception("ID cannot be null or empty string");
            }
        }

        public virtual Dictionary<string,string> GetKeyNameValuePairs() {
            return new Dictionary<string, string> {
                {"ID", this.ID}
            };
        }

        public bool TryGetObject<T>(string appDataName, string stringsKey, out T obj) {
            bool result = false;
            obj = default(T);
            // A missing section or key returns false with obj at default(T); a deserialization
            // exception is swallowed, leaving obj unassigned at default(T) and the result false.
            if(AppData != null && AppData.ContainsKey(appDataName) && AppData[appDataName].Strings.ContainsKey(stringsKey)) {
                try {
                    obj = JsonSerializer.DeserializeFromString<T>(AppData[appDataName].Strings[stringsKey]);
                    result = true;
                }

                catch {}
            }
            return result;
        }

        public void SetObject<T>(string appDataName, string stringsKey, T obj) {
            // Rebuilds the map and the section on demand, so SetObject still works after AppData
            // has been set to null.
            if(AppData == null) {
                AppData = new Dictionary<string,CustomFields>();
            }
            if(!AppData.ContainsKey(appDataName)) {
                AppData.Add(appDataName, new CustomFields());
            }

            AppData[appDataName].Strings[stringsKey] = JsonSerializer.SerializeToString<T>(obj);
        }
    }
}
