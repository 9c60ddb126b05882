using System;

namespace Gems.Client
{
   /// <summary>
   /// Defines the types of translation identifiers that can be added or removed from a translated message. <see cref="RegistryItemTranslation"/> for more detail.
   /// </summary>
   public enum TranslationIDType { Type, SubType, Group, Role, Permission, Verb, Parameter }
}
