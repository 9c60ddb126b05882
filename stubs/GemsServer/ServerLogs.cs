// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The server log: every request but the SignalR hubs' traffic becomes a ServerLogEntry line in the ServerLog
// series of its UTC day (ID "yyyy-MM-dd"). A failed request is a Warning (4xx) or an Exception
// (5xx); reads (GET) are verbose lines. get-server-logs answers the series that overlap FromDate to
// ToDate, get-server-log-entries the lines of one series (the verbose ones only when asked).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.Json.Nodes;
using Gems.Client;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace Gems.Server
{
    public static class ServerLogs
    {
        private static readonly SortedDictionary<DateTime, List<ServerLogEntry>> Days = new SortedDictionary<DateTime, List<ServerLogEntry>>();

        public static void Register(WebApplication app)
        {
            var customerNumber = app.Configuration["Customer:Number"] ?? UploadQueues.DefaultCustomerNumber;
            app.Use(async (context, next) =>
            {
                await next();
                if (!context.Request.Path.StartsWithSegments("/gems-enterprise-gproduction") && !context.Request.Path.StartsWithSegments("/gems-edge-gproduction"))
                {
                    Record(context.Request, context.Response.StatusCode);
                }
            });
            GemsRoutes.Add("get-server-logs", request =>
            {
                var from = Date(request, "FromDate", DateTime.MinValue);
                var to = Date(request, "ToDate", DateTime.MaxValue);
                lock (Days)
                {
                    return Json.Array(Days.Keys.Where(day => day < to && day.AddDays(1) > from).Select(day => new JsonObject
                    {
                        ["ID"] = day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture),
                        ["StartDate"] = day,
                        ["EndDate"] = day.AddDays(1),
                        ["System"] = "gProduction",
                        ["EnterpriseServerScope"] = true,
                        ["CustomerNumber"] = customerNumber
                    }));
                }
            });
            GemsRoutes.Add("get-server-log-entries", request =>
            {
                var id = request.Text("LogID");
                lock (Days)
                {
                    if (!DateTime.TryParseExact(id, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var day)
                        || !Days.TryGetValue(day, out var entries))
                    {
                        throw GemsException.NotFound("no server log with ID '" + id + "'");
                    }
                    var verbose = request.Flag("Verbose");
                    return Json.Array(entries.Where(e => verbose || !e.Verbose).Select(e => new JsonObject
                    {
                        ["LogEntryType"] = e.LogEntryType.ToString(),
                        ["Text"] = e.Text,
                        ["Verbose"] = e.Verbose
                    }));
                }
            });
        }

        private static void Record(HttpRequest request, int status)
        {
            var entry = new ServerLogEntry
            {
                Text = DateTime.UtcNow.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture) + " " + request.Method + " " + request.Path + " " + status,
                LogEntryType = status >= 500 ? LogEntryType.Exception : status >= 400 ? LogEntryType.Warning : LogEntryType.Message,
                Verbose = HttpMethods.IsGet(request.Method)
            };
            lock (Days)
            {
                var day = DateTime.UtcNow.Date;
                if (!Days.TryGetValue(day, out var entries))
                {
                    Days.Add(day, entries = new List<ServerLogEntry>());
                }
                entries.Add(entry);
            }
        }

        private static DateTime Date(GemsRequest request, string name, DateTime missing)
        {
            var text = request.Text(name);
            return text == null ? missing
                : DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out var date) ? date
                : throw GemsException.BadRequest("not a date: " + text);
        }
    }
}
