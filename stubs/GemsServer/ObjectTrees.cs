// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The object trees of get-job/-workpiece/-feature/-process-object-tree, built from the stored
// objects' links: WorkpieceObject.JobID, FeatureObject.WorkpieceID, ProcessObject.FeatureID and,
// when IncludeNominals is set, NominalObject.ParentType/ParentID. Translations.Fill adds the stored
// type and subtype translations to the nodes.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Gems.Enterprise.gProduction.Client;

namespace Gems.Server
{
    public static class ObjectTrees
    {
        public static void Register()
        {
            GemsRoutes.Add("get-job-object-tree", request => Translations.Fill(JobNode(Root("jobobject", request.Text("JobID")), request.Flag("IncludeNominals")), request.Text("LanguageID")));
            GemsRoutes.Add("get-workpiece-object-tree", request => Translations.Fill(WorkpieceNode(Root("workpieceobject", request.Text("WorkpieceID")), request.Flag("IncludeNominals")), request.Text("LanguageID")));
            GemsRoutes.Add("get-feature-object-tree", request => Translations.Fill(FeatureNode(Root("featureobject", request.Text("FeatureID")), request.Flag("IncludeNominals")), request.Text("LanguageID")));
            GemsRoutes.Add("get-process-object-tree", request => Translations.Fill(ProcessNode(Root("processobject", request.Text("ProcessID")), request.Flag("IncludeNominals")), request.Text("LanguageID")));
        }

        private static JsonObject Root(string collection, string id) =>
            GemsStore.Collection(collection).TryGetValue(id ?? string.Empty, out var record) ? record
                : throw GemsException.NotFound("no " + collection + " with ID '" + id + "'");

        private static IEnumerable<JsonObject> Linked(string collection, string linkField, JsonObject parent) =>
            GemsStore.Collection(collection).Values.Where(r => Json.Text(r[linkField]) == Json.Text(parent["ID"]));

        private static JsonArray Nominals(bool include, NominalObjectParentType parentType, JsonObject parent) =>
            Json.Array(!include ? Enumerable.Empty<JsonObject>() : GemsStore.Collection("nominalobject").Values
                .Where(n => QueryFilter.EnumNumber(n["ParentType"], typeof(NominalObjectParentType)) == (long)parentType
                    && Json.Text(n["ParentID"]) == Json.Text(parent["ID"]))
                .Select(Json.Copy));

        private static JsonObject JobNode(JsonObject job, bool nominals) => new JsonObject
        {
            ["Job"] = Json.Copy(job),
            ["Children"] = Json.Array(Linked("workpieceobject", "JobID", job).Select(w => WorkpieceNode(w, nominals)))
        };

        private static JsonObject WorkpieceNode(JsonObject workpiece, bool nominals) => new JsonObject
        {
            ["Workpiece"] = Json.Copy(workpiece),
            ["Children"] = Json.Array(Linked("featureobject", "WorkpieceID", workpiece).Select(f => FeatureNode(f, nominals))),
            ["Nominals"] = Nominals(nominals, NominalObjectParentType.Workpiece, workpiece)
        };

        private static JsonObject FeatureNode(JsonObject feature, bool nominals) => new JsonObject
        {
            ["Feature"] = Json.Copy(feature),
            ["Children"] = Json.Array(Linked("processobject", "FeatureID", feature).Select(p => ProcessNode(p, nominals))),
            ["Nominals"] = Nominals(nominals, NominalObjectParentType.Feature, feature)
        };

        private static JsonObject ProcessNode(JsonObject process, bool nominals) => new JsonObject
        {
            ["Process"] = Json.Copy(process),
            ["Nominals"] = Nominals(nominals, NominalObjectParentType.Process, process)
        };
    }
}
