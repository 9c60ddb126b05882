/*
 * Typed field section with string, boolean, 64-bit integer, double and GemsFileInfo resource maps
 * plus a timestamp; the constructor creates all five maps empty. TryGetObject and SetObject keep
 * whole objects as ServiceStack JSON text inside Strings, the same scheme ClientObject applies one
 * level up through its named sections.
 */
namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;
    using ServiceStack.Text;
    
    public class CustomFields {
        public CustomFields() {
            Strings = new Dictionary<string, String>();
            Booleans = new Dictionary<string, bool>();
            Integers = new Dictionary<string, Int64>();
            Doubles = new Dictionary<string, double>();
            Resources = new Dictionary<string, GemsFileInfo>();
        }
        public DateTime TimeStamp {get; set;}
        public Dictionary<string, string> Strings {get; set;}
        public Dictionary<string, bool> Booleans {get; set;}
        public Dictionary<string, Int64> Integers {get; set;}
        public Dictionary<string, double> Doubles {get; set;}

        public bool TryGetObject<T>(string stringsKey, out T obj) {
            bool result = false;
            obj = default(T);
            // A missing key returns false with obj at default(T); a deserialization exception is
            // swallowed and also yields false with obj at default(T).
            if(Strings.ContainsKey(stringsKey)) {
                try {
                    obj = JsonSerializer.DeserializeFromString<T>(Strings[stringsKey]);
                    result = true;
                }

                catch {}
            }
            return result;
        }

        public void SetObject<T>(string stringsKey, T obj) {
            // The indexer overwrites any existing value under the same key instead of throwing on
            // a duplicate.
            Strings[stringsKey] = JsonSerializer.SerializeToString<T>(obj);
        }

        public Dictionary<string, GemsFileInfo> Resources {get; set;}
    }
}
