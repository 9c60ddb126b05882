/*
 * Internal holder of translation IDs with their ID type, language and owner.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    internal class DeleteTranslations {
        public List<string> IDs {get; set;}
        public TranslationIDType TranslationIDType {get; set;}
        public string LanguageID {get; set;}
        public string OwnerID {get; set;}
    }
}
