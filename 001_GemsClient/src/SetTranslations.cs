/*
 * Internal holder of translations keyed by string, their ID type, an owner and a Merge flag.
 */
namespace Gems.Client {
    using System.Collections.Generic;
    
    internal class SetTranslations {
        public bool Merge {get; set;}
        public Dictionary<string,RegistryItemTranslation> Translations {get; set;}
        public TranslationIDType TranslationIDType {get; set;}
        public string OwnerID {get; set;}
    }
}
