/*
 * Internal holder with class name, group, language and owner IDs.
 */
namespace Gems.Client {
    internal class GetTranslationsByClass {
        public string ClassName {get; set;}
        public string GroupID {get; set;}
        public string LanguageID {get; set;}
        public string OwnerID {get; set;}
    }
}
