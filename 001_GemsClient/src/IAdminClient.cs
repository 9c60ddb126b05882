/*
 * Administrative contract for the registry: media references and their files, translations, client
 * object registry entries and trees, data transfer schemes with enablement and sweeping, and app
 * metadata. Most items are addressed by className and groupID, or by the context, type, subType
 * and className tuple for transfer schemes. Several selectors take an enterpriseServerScope flag.
 */
using System.Collections.Generic;
using System.IO;

namespace Gems.Client
{
    public interface IAdminClient
    {
        void DeleteMediaReferences(List<RegistryMediaReference> mediaReferences);

        /// <summary>
        /// themeID defaults to "*" here and in GetMediaReferencesByPattern, and the translation
        /// lookups below use "*" as the default languageID.
        /// </summary>
        ClientObjectMediaReferences GetMediaReferencesByClass(string className, string groupID, string themeID = "*");

        List<RegistryMediaReference> GetMediaReferencesByPattern(RegistryMediaReference pattern, string themeID = "*");

        void DownloadMedia(RegistryMediaReference mediaReference, string targetFileName);

        /// <summary>
        /// Each media transfer comes as a file-name overload and a Stream overload.
        /// </summary>
        void DownloadMedia(RegistryMediaReference mediaReference, System.IO.Stream targetStream);

        void UploadMedia(RegistryMediaReference mediaReference, string sourceFileName);

        void UploadMedia(RegistryMediaReference mediaReference, System.IO.Stream sourceStream);

        /// <summary>
        /// merge defaults to true; translations are keyed by string IDs whose kind is given by
        /// translationIDType.
        /// </summary>
        void SetTranslations(Dictionary<string, RegistryItemTranslation> translations, TranslationIDType translationIDType, bool merge = true);

        void DeleteTranslations(List<string> IDs, TranslationIDType translationIDType, string languageID = "*");

        ClientObjectTranslations GetTranslationsByClass(string className, string groupID, string languageID = "*");

        Dictionary<string, RegistryItemTranslation> GetTranslationsByPattern(string pattern, TranslationIDType translationIDType, string languageID = "*");

        void SetClientObjectRegistryEntry(ClientObjectRegistryEntry clientObjectRegistryEntry);

        void DeleteClientObjectRegistryEntry(string className, string groupID);

        ClientObjectRegistryEntry GetClientObjectRegistryEntry(string className, string groupID);

        List<ClientObjectRegistryEntry> SelectClientObjectRegistryEntries(string className, string groupID, bool enterpriseServerScope);

        List<ClientObjectRegistryEntry> GetClientObjectRegistryChildEntries(string className, string groupID);

        ClientObjectRegistryTreeNode GetClientObjectRegistryTree(string className, string groupID, string languageID = "*", int maxLevels = 0);

        void SetTransferScheme(DataTransferScheme dataTransferScheme);

        void SetTransferSchemeEnablement(string context, string type, string subType, string className, bool enabled);

        void DeleteTransferScheme(string context, string type, string subType, string className);

        DataTransferScheme GetTransferScheme(string context, string type, string subType, string className);

        List<DataTransferScheme> SelectTransferSchemes(string context, string type, string subType, string className, bool enterpriseServerScope);

        /// <summary>
        /// Takes the same context, type, subType and className tuple as the transfer scheme
        /// methods, plus a dryRun flag, and returns a string.
        /// </summary>
        string Sweep(string context, string type, string subType, string className, bool dryRun);

        void SetAppMetadata(AppMetadata appMetadata);

        /// <summary>
        /// App metadata is keyed by type, subType and appDataID; the selector drops appDataID and
        /// adds enterpriseServerScope.
        /// </summary>
        void DeleteAppMetadata(string type, string subType, string appDataID);

        AppMetadata GetAppMetadata(string type, string subType, string appDataID);

        List<AppMetadata> SelectAppMetadatas(string type, string subType, bool enterpriseServerScope);
    }
}
