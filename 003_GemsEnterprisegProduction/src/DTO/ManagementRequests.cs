/*
 * Management requests: a file manager URL lookup by customer number and ID, parameterless customer
 * number and name lookups that each return a string, and remove and upload requests for files on a
 * production object.
 */
using System;
using Gems.Client;
using ServiceStack;

namespace Gems.Enterprise.gProduction.DTO
{
    [Route("/enterprise/gproduction/get-file-manager-url", "GET")]
    class GetFileManagerURL : IReturn<Tuple<string, string, string, string>>
    {
        public string CustomerNumber { get; set; }

        public string ID { get; set; }
    }

    [Route("/enterprise/gproduction/get-customer-number", "GET")]
    class GetCustomerNumber : IReturn<string>
    {
    }

    [Route("/enterprise/gproduction/get-customer-name", "GET")]
    class GetCustomerName : IReturn<string>
    {
    }

    [Route("/enterprise/gproduction/remove-production-file", "DELETE")]
    class RemoveProductionObjectFile : IReturnVoid
    {
        /// <summary>
        /// The object is picked by type plus ID and the file by AppDataName and ResourceKeyName;
        /// the upload request below adds a GemsFileInfo to the same four fields.
        /// </summary>
        public ProductionObjectType Type { get; set; }
        public string ID { get; set; }
        public string AppDataName { get; set; }
        public string ResourceKeyName { get; set; }
    }
    [Route("/enterprise/gproduction/upload-production-file", "POST")]
    class UploadProductionObjectFile : IReturnVoid
    {
        public ProductionObjectType Type { get; set; }
        public string ID { get; set; }
        public string AppDataName { get; set; }
        public string ResourceKeyName { get; set; }
        public GemsFileInfo FileInfo { get; set; }
    }
}
