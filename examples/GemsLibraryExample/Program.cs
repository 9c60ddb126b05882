// Example caller of the gProduction client library: one short step per group of calls, against a
// Gems server (e.g. the replacement server under stubs/GemsServer, with its S3 store running).
// Start: dotnet run --project examples/GemsLibraryExample -- http://127.0.0.1:PORT
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Gems.Client;
using Gems.Enterprise.gProduction.Client;

namespace GemsLibraryExample
{
    /// <summary>
    /// A caller's own class of custom objects.
    /// </summary>
    public class ToolObject : EnterpriseObject
    {
        public string Holder { get; set; }
    }

    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: GemsLibraryExample SERVER-URL");
                return 2;
            }
            var client = new gProductionClient(args[0], false);
            var run = Guid.NewGuid().ToString("N").Substring(0, 6);

            // User tasks: add one, then move it through its statuses.
            client.AddUserTask(new UserTask { ID = "task-" + run, Context = "example", WebAppID = "inspection", UserName = "ann" });
            client.StartUserTask("task-" + run, "example");
            client.AssignUserTask("task-" + run, "example", "for Bob", "bob");
            Console.WriteLine("task for bob: " + client.GetUserTasksFor("bob").Single(t => t.ID == "task-" + run).Status);
            client.CompleteUserTask("task-" + run, "example", "done");
            Console.WriteLine("open tasks of the web app: " + client.GetUserTasks("inspection").Count(t => t.ID == "task-" + run));

            // Translations, and the tree answers that carry them.
            client.SetTranslations(new Dictionary<string, RegistryItemTranslation>
            {
                ["Shaft"] = new RegistryItemTranslation { Name = { ["en"] = "Shaft", ["de"] = "Welle" } }
            }, TranslationIDType.Type);
            client.AddWorkpieceObject(new WorkpieceObject { ID = "wp-" + run, Type = "Shaft" });
            var tree = client.GetWorkpieceObjectTree("wp-" + run, false, false, "de", false, null);
            Console.WriteLine("workpiece type in German: " + tree.TypeTranslations.Name["de"]);

            // Custom objects, with a file in the S3 store.
            var tool = new ToolObject { ID = "tool-" + run, Holder = "HSK63" };
            client.AddCustomObject(tool, null);
            var file = Path.GetTempFileName();
            File.WriteAllText(file, "tool drawing");
            client.UploadCustomObjectFile(tool, "docs", "drawing", file, null, true);
            client.DownloadCustomObjectFile(tool, "docs", "drawing", file, true);
            var found = client.QueryCustomObjects<ToolObject>($"ID = '{tool.ID}'", new List<string> { "*" }).Single();
            Console.WriteLine($"custom object: {found.Holder}, file {found.AppData["docs"].Resources["drawing"].OriginalFileName}: {File.ReadAllText(file)}");
            client.RemoveCustomObjectFile(tool, "docs", "drawing");
            client.DeleteCustomObject(tool);
            File.Delete(file);

            // Upload queue: fill a bucket, pack its entry into a package, unpack it again.
            var bucket = client.CreateUploadBucket();
            client.UploadFile(bucket, "report.txt", new MemoryStream(Encoding.UTF8.GetBytes("measurements")));
            var entryID = client.CreateUploadQueueEntry(new QueueEntry { System = "gProduction", Name = "report", PayloadBucketName = bucket });
            using (var package = client.PackUploadQueueEntry(entryID, true))
            {
                Console.WriteLine("package of: " + client.GetCloudDownloadPackageInformation(package).Name);
                client.UnpackCloudDownloadPackage(package);
            }
            var unpacked = client.GetUploadQueueEntry(entryID);
            Console.WriteLine("unpacked files: " + string.Join(", ", client.GetUploadedFileNames(unpacked.PayloadBucketName)));
            client.DeleteUploadQueueEntry(entryID, true);

            // Query-string protection: a web-app session survives the round trip.
            var session = client.ParseQueryString(client.CreateQueryString(new WebAppSession { UserName = "ann", IDs = { "wp-" + run } }));
            Console.WriteLine("session: " + session.UserName + " " + session.IDs.Single());

            // The server's log of the requests above.
            var log = client.GetServerLogs(DateTime.UtcNow.AddHours(-1), DateTime.UtcNow.AddHours(1)).Last();
            Console.WriteLine("server log " + log.ID + ": " + client.GetServerLogEntries(log.ID).Count + " changes");
            return 0;
        }
    }
}
