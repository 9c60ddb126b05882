/*
 * Internal holder with class, group, language and owner IDs and an integer MaxLevels.
 */
namespace Gems.Client {
    internal class GetClientObjectRegistryTree {
        public string ClassName {get; set;}
        public string GroupID {get; set;}
        public string LanguageID {get; set;}
        public int MaxLevels {get; set;}
        public string OwnerID {get; set;}
    }
}
