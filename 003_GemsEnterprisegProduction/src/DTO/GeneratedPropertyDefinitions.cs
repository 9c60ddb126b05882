/*
 * Declares the message contracts for the gProduction service: ServiceStack request classes, each
 * bound by its Route attribute to a path and HTTP verb, and the tree node classes that come back.
 * IReturn<T> on a request names the type a typed client deserializes the reply into, while
 * IReturnVoid marks calls whose reply has no body. The tree requests fetch a Job, Workpiece,
 * Feature or Process subtree. JobObjectTreeNode holds WorkpieceObjectTreeNode children, which in
 * turn hold FeatureObjectTreeNode children. The add, delete and query requests repeat one pattern
 * per object kind, and a separate group registers, refreshes and configures web apps.
 */
using System.Collections.Generic;

namespace Gems.Enterprise.gProduction.DTO
{
    /// <summary>
    /// One workpiece level of the object tree, carrying the workpiece itself plus its web apps,
    /// feature children, type and subtype translations and nominals.
    /// </summary>
    public class WorkpieceObjectTreeNode
    {
        /// <summary>
        /// Every collection and translation is created up front so serializers and callers can add
        /// to them without null checks; only Workpiece stays null until assigned. A node built and
        /// never filled therefore carries empty lists rather than null ones.
        /// </summary>
        public WorkpieceObjectTreeNode() {
            Children = new List<FeatureObjectTreeNode>();
            WebApps = new List<Gems.Client.WebApp>();
            TypeTranslations = new Gems.Client.RegistryItemTranslation();
            SubTypeTranslations = new Gems.Client.RegistryItemTranslation();
            Nominals = new List<Gems.Enterprise.gProduction.Client.NominalObject>();
        }

        public Gems.Enterprise.gProduction.Client.WorkpieceObject Workpiece { get; set; }
        public List<Gems.Client.WebApp> WebApps { get; set; }
        public List<FeatureObjectTreeNode> Children { get; set; }
        public Gems.Client.RegistryItemTranslation TypeTranslations { get; set; }
        public Gems.Client.RegistryItemTranslation SubTypeTranslations { get; set; }
        public List<Gems.Enterprise.gProduction.Client.NominalObject> Nominals { get; set; }
    }

    /// <summary>
    /// Root level of the tree returned for a job; unlike the workpiece node it carries no
    /// translations or nominals.
    /// </summary>
    public class JobObjectTreeNode
    {
        /// <summary>
        /// Children and WebApps start empty so a job with no workpieces yields an empty list; Job
        /// itself stays null until set.
        /// </summary>
        public JobObjectTreeNode() {
            Children = new List<WorkpieceObjectTreeNode>();
            WebApps = new List<Gems.Client.WebApp>();
        }

        public Gems.Enterprise.gProduction.Client.JobObject Job { get; set; }
        public List<Gems.Client.WebApp> WebApps { get; set; }
        public List<WorkpieceObjectTreeNode> Children { get; set; }
    }

    /// <summary>
    /// Top-level classes declared without an access modifier, like this one, are internal, so these
    /// request types are visible only inside their assembly, whereas the tree node types are
    /// public.
    /// </summary>
    [ServiceStack.Route("/enterprise/gproduction/get-job-object-tree", "GET")]
    class GetJobObjectTree : ServiceStack.IReturn<JobObjectTreeNode>
    {
        public string JobID { get; set; }
        public string LanguageID { get; set; }
        public string Theme { get; set; }
        /// <summary>
        /// The three Include flags default to false, so a request that leaves them unset asks for
        /// the tree without those extras; what each flag adds is decided by the handler.
        /// </summary>
        public bool IncludeMediaReferences { get; set; }
        public bool IncludeWebApps { get; set; }
        public bool IncludeNominals { get; set; }
    }

    [ServiceStack.Route("/enterprise/gproduction/get-workpiece-object-tree", "GET")]
    class GetWorkpieceObjectTree : ServiceStack.IReturn<WorkpieceObjectTreeNode>
    {
        public string WorkpieceID { get; set; }
        public string LanguageID { get; set; }
        public string Theme { get; set; }
        public bool IncludeMediaReferences { get; set; }
        public bool IncludeWebApps { get; set; }
        public bool IncludeNominals { get; set; }
    }

    [ServiceStack.Route("/enterprise/gproduction/get-feature-object-tree", "GET")]
    class GetFeatureObjectTree : ServiceStack.IReturn<FeatureObjectTreeNode>
    {
        public string FeatureID { get; set; }
        public string LanguageID { get; set; }
        public string Theme { get; set; }
        public bool IncludeMediaReferences { get; set; }
        public bool IncludeWebApps { get; set; }
        public bool IncludeNominals { get; set; }
    }

    [ServiceStack.Route("/enterprise/gproduction/get-process-object-tree", "GET")]
    class GetProcessObjectTree : ServiceStack.IReturn<ProcessObjectTreeNode>
    {
        public string ProcessID { get; set; }
        public string LanguageID { get; set; }
        public string Theme { get; set; }
        public bool IncludeMediaReferences { get; set; }
        public bool IncludeWebApps { get; set; }
        public bool IncludeNominals { get; set; }
    }

    /// <summary>
    /// The query and delete requests add no members; all their fields come from
    /// QueryEnterpriseObjects or DeleteEnterpriseObject, and only the route and return type differ
    /// between object kinds.
    /// </summary>
    [ServiceStack.Route("/enterprise/gproduction/query-job-object", "GET")]
    class QueryJobObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.JobObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-measurement-object", "POST")]
    class AddMeasurementObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.MeasurementObject MeasurementObject { get; set; }
        /// <summary>
        /// PropertyNames is not initialized, so it is null unless the caller sets it; the same
        /// holds for every Add request below.
        /// </summary>
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-measurement-object", "DELETE")]
    class DeleteMeasurementObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-measurement-object", "GET")]
    class QueryMeasurementObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.MeasurementObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-nominal-object", "POST")]
    class AddNominalObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.NominalObject NominalObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-nominal-object", "DELETE")]
    class DeleteNominalObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-nominal-object", "GET")]
    class QueryNominalObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.NominalObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-operation-object", "POST")]
    class AddOperationObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.OperationObject OperationObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-operation-object", "DELETE")]
    class DeleteOperationObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-operation-object", "GET")]
    class QueryOperationObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.OperationObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-order-object", "POST")]
    class AddOrderObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.OrderObject OrderObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-order-object", "DELETE")]
    class DeleteOrderObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-order-object", "GET")]
    class QueryOrderObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.OrderObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-part-object", "POST")]
    class AddPartObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.PartObject PartObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-part-object", "DELETE")]
    class DeletePartObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-part-object", "GET")]
    class QueryPartObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.PartObject>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/add-process-object", "POST")]
    class AddProcessObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.ProcessObject ProcessObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-process-object", "DELETE")]
    class DeleteProcessObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-process-object", "GET")]
    class QueryProcessObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.ProcessObject>>
    {
    }
    /// <summary>
    /// GetWebAppDisplaySettings and SetWebAppDisplaySettings form a read and write pair over
    /// WebAppDisplaySettings, the first keyed by AssetID and the second sending the whole settings
    /// object.
    /// </summary>
    [ServiceStack.Route("/enterprise/gproduction/get-webapp-display", "GET")]
    class GetWebAppDisplaySettings : ServiceStack.IReturn<Gems.Client.WebAppDisplaySettings>
    {
        public string AssetID { get; set; }
    }
    /// <summary>
    /// GetWebApps has no parameters; its route alone selects the call, and it replies with a
    /// sequence of WebApp.
    /// </summary>
    [ServiceStack.Route("/enterprise/gproduction/get-webapps", "GET")]
    class GetWebApps : ServiceStack.IReturn<IEnumerable<Gems.Client.WebApp>>
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/refresh-webapp", "POST")]
    class RefreshWebApp : ServiceStack.IReturnVoid
    {
        /// <summary>
        /// Parameters starts empty so callers can add entries directly. Keys use the default
        /// comparison of Dictionary, which is case-sensitive, so keys differing only in case are
        /// distinct. Add with an existing key throws, while the indexer overwrites.
        /// </summary>
        public RefreshWebApp() {
            Parameters = new Dictionary<string, string>();
        }

        public string AssetID { get; set; }
        public string AppID { get; set; }
        public string Verb { get; set; }
        public Dictionary<string, string> Parameters { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/register-webapp", "POST")]
    class RegisterWebApp : ServiceStack.IReturnVoid
    {
        public Gems.Client.WebApp App { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/set-webapp-display", "POST")]
    class SetWebAppDisplaySettings : ServiceStack.IReturnVoid
    {
        public Gems.Client.WebAppDisplaySettings Settings { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/unregister-webapp", "POST")]
    class UnRegisterWebApp : ServiceStack.IReturnVoid
    {
        public string AppID { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/add-workpiece-object", "POST")]
    class AddWorkpieceObject : ServiceStack.IReturnVoid
    {
        public Gems.Enterprise.gProduction.Client.WorkpieceObject WorkpieceObject { get; set; }
        public List<string> PropertyNames { get; set; }
    }
    [ServiceStack.Route("/enterprise/gproduction/delete-workpiece-object", "DELETE")]
    class DeleteWorkpieceObject : Gems.Client.Enterprise.DeleteEnterpriseObject, ServiceStack.IReturnVoid
    {
    }
    [ServiceStack.Route("/enterprise/gproduction/query-workpiece-object", "GET")]
    class QueryWorkpieceObjects : Gems.Client.Enterprise.QueryEnterpriseObjects, ServiceStack.IReturn<IEnumerable<Gems.Enterprise.gProduction.Client.WorkpieceObject>>
    {
    }
    /// <summary>
    /// Members take values 0 to 12 in declared order, assetobject being 0 and workpieceobject 12.
    /// Inserting or reordering a member shifts every later value, which matters wherever these are
    /// stored or exchanged as numbers. Names are lowercase, so code that parses or prints them by
    /// name sees them in that form.
    /// </summary>
    enum ProductionObjectType
    {
        assetobject,
        batchobject,
        componentobject,
        correctionobject,
        featureobject,
        jobobject,
        measurementobject,
        nominalobject,
        operationobject,
        orderobject,
        partobject,
        processobject,
        workpieceobject,
    }
}
namespace Gems.Enterprise.gProduction.Client
{
    /// <summary>
    /// With no explicit values Counter is 0, Percentage 1 and ProgressWheel 2, so an unset field of
    /// this type reads as Counter.
    /// </summary>
    public enum CockpitItemDisplayType
    {
        Counter,
        Percentage,
        ProgressWheel
    }

    /// <summary>
    /// None is 0, so a field of this type that is never assigned reads as None; the other members
    /// follow as 1 to 4 in declared order.
    /// </summary>
    public enum NominalObjectParentType
    {
        None,
        Nominal,
        Workpiece,
        Feature,
        Process
    }
}
