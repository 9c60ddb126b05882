/*
 * Internal holder with a pattern string, translation ID type, language and owner.
 */
namespace Gems.Client {
    internal class GetTranslationsByPattern {
        public string Pattern {get; set;}
        public TranslationIDType TranslationIDType {get; set;}
        public string LanguageID {get; set;}
        public string OwnerID {get; set;}
    }
}
