// Stand-in for the Gems Enterprise gProduction server (part of the replacement server under stubs/).
// The generic handler: every request DTO of the client assemblies that carries a [Route(path, verb)]
// is mapped to the handler registered under the last segment of its path (e.g. "add-asset-object").
// The request is bound as the stubs' JsonServiceClient sends it: GET/DELETE from the query string
// (names matched case-insensitively to the DTO's properties), POST/PUT from the JSON body. A handler
// answers a JSON node (or null for no body) or throws GemsException, which becomes an error body
// {"ResponseStatus":{"ErrorCode","Message"}} that the client turns into an exception.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace Gems.Server
{
    public delegate JsonNode GemsHandler(GemsRequest request);

    public class GemsException : Exception
    {
        public GemsException(int status, string message) : base(message)
        {
            Status = status;
        }

        public int Status { get; }

        public static GemsException NotFound(string message) => new GemsException(StatusCodes.Status404NotFound, message);

        public static GemsException BadRequest(string message) => new GemsException(StatusCodes.Status400BadRequest, message);
    }

    /// <summary>
    /// One bound request: its properties (a case-insensitive JSON object).
    /// </summary>
    public class GemsRequest
    {
        public JsonObject Body { get; set; }

        public string Text(string name) => Json.Text(Body[name]);

        public bool Flag(string name) => Body[name] is JsonValue v && v.TryGetValue(out bool b) && b;

        public JsonObject Object(string name) => Body[name] as JsonObject
            ?? throw GemsException.BadRequest(name + " is required");

        /// <summary>
        /// A list-valued property: null when it was not sent.
        /// </summary>
        public List<string> List(string name) => (Body[name] as JsonArray)?.Select(Json.Text).ToList();
    }

    public static class GemsRoutes
    {
        private static readonly Dictionary<string, GemsHandler> Handlers = new Dictionary<string, GemsHandler>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Every handler runs under this lock, so the in-memory data needs no further guarding.
        /// </summary>
        public static readonly object Gate = new object();

        public static void Add(string name, GemsHandler handler) => Handlers.Add(name, handler);

        /// <summary>
        /// The assemblies whose request DTOs declare the routes: 003 (gProduction) and 001 (Gems.Client).
        /// </summary>
        public static Assembly[] DtoAssemblies { get; } =
        {
            typeof(Gems.Enterprise.gProduction.Client.gProductionClient).Assembly,
            typeof(Gems.Client.ClientObject).Assembly
        };

        public static Type DtoType(string fullName) => DtoAssemblies.Select(a => a.GetType(fullName, false, true)).FirstOrDefault(t => t != null);

        public static void Map(WebApplication app)
        {
            var logger = app.Services.GetService(typeof(ILogger<GemsRequest>)) as ILogger;
            foreach (var type in DtoAssemblies.SelectMany(a => a.GetTypes()))
            {
                foreach (var route in type.GetCustomAttributes<ServiceStack.RouteAttribute>(false))
                {
                    var name = route.Path.Substring(route.Path.LastIndexOf('/') + 1);
                    if (!Handlers.TryGetValue(name, out var handler))
                    {
                        continue;
                    }
                    var verbs = (route.Verbs ?? "GET,POST,PUT,DELETE").Split(',').Select(v => v.Trim().ToUpperInvariant()).ToArray();
                    var dtoType = type;
                    app.MapMethods(route.Path, verbs, async (HttpContext context) => await (await Handle(context, name, dtoType, handler, logger)).ExecuteAsync(context));
                }
            }

            // A request type without a [Route] (the device side of the pairing) answers at
            // ServiceStack's predefined route /json/reply/{TypeName} when a handler has its name.
            foreach (var type in DtoAssemblies.SelectMany(a => a.GetTypes()).Where(t => !t.IsDefined(typeof(ServiceStack.RouteAttribute), false)))
            {
                if (Handlers.TryGetValue(type.Name, out var handler))
                {
                    app.MapMethods("/json/reply/" + type.Name, new[] { "GET", "POST" }, async (HttpContext context) => await (await Handle(context, type.Name, type, handler, logger)).ExecuteAsync(context));
                }
            }
        }

        private static async Task<IResult> Handle(HttpContext context, string name, Type dtoType, GemsHandler handler, ILogger logger)
        {
            try
            {
                var request = new GemsRequest { Body = await Bind(context.Request, dtoType) };
                string answer;
                lock (Gate)
                {
                    var node = handler(request);
                    // An IReturn<string> answer is the raw text, as the client reads it.
                    answer = typeof(ServiceStack.IReturn<string>).IsAssignableFrom(dtoType) && node is JsonValue text ? Json.Text(text)
                        : node?.ToJsonString(Json.WriteOptions);
                }
                return answer == null ? Results.NoContent() : Results.Text(answer, "application/json");
            }
            catch (Exception e)
            {
                var status = (e as GemsException)?.Status ?? StatusCodes.Status500InternalServerError;
                if (status >= 500)
                {
                    logger?.LogError(e, "{Name} failed", name);
                }
                var error = new JsonObject
                {
                    ["ResponseStatus"] = new JsonObject { ["ErrorCode"] = e.GetType().Name, ["Message"] = e.Message }
                };
                return Results.Text(error.ToJsonString(Json.WriteOptions), "application/json", null, status);
            }
        }

        private static async Task<JsonObject> Bind(HttpRequest http, Type dtoType)
        {
            if (HttpMethods.IsPost(http.Method) || HttpMethods.IsPut(http.Method))
            {
                using var reader = new StreamReader(http.Body);
                var text = await reader.ReadToEndAsync();
                try
                {
                    return string.IsNullOrWhiteSpace(text) ? Json.NewObject() : JsonNode.Parse(text, Json.NodeOptions) as JsonObject
                        ?? throw GemsException.BadRequest("the request body is not a JSON object");
                }
                catch (JsonException e)
                {
                    throw GemsException.BadRequest("the request body is not valid JSON: " + e.Message);
                }
            }

            var body = Json.NewObject();
            foreach (var pair in http.Query)
            {
                var property = dtoType.GetProperty(pair.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                body[property?.Name ?? pair.Key] = QueryValue(pair.Value.ToArray(), property?.PropertyType ?? typeof(string));
            }
            return body;
        }

        /// <summary>
        /// Turns query-string text into the JSON form of the property: bools and numbers as such,
        /// lists from a JSON array, repeated keys or a comma list, objects from JSON, the rest as text
        /// (enums by name or number, DateTime as sent).
        /// </summary>
        private static JsonNode QueryValue(string[] values, Type type)
        {
            var text = values.LastOrDefault() ?? string.Empty;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string) || type.IsEnum || type == typeof(DateTime) || type == typeof(Guid))
            {
                return JsonValue.Create(text);
            }
            if (type == typeof(bool))
            {
                return bool.TryParse(text, out var b) ? JsonValue.Create(b) : throw GemsException.BadRequest("not a boolean: " + text);
            }
            if (type.IsPrimitive || type == typeof(decimal))
            {
                return double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var d)
                    ? JsonValue.Create(d) : throw GemsException.BadRequest("not a number: " + text);
            }
            var isList = typeof(IEnumerable).IsAssignableFrom(type) && !typeof(IDictionary).IsAssignableFrom(type);
            if (isList && values.Length > 1)
            {
                return new JsonArray(values.Select(v => (JsonNode)JsonValue.Create(v)).ToArray());
            }
            try
            {
                return JsonNode.Parse(text, Json.NodeOptions);
            }
            catch (JsonException)
            {
                if (isList)
                {
                    return new JsonArray(text.Trim('[', ']').Split(',', StringSplitOptions.RemoveEmptyEntries)
                        .Select(v => (JsonNode)JsonValue.Create(v.Trim())).ToArray());
                }
                throw GemsException.BadRequest("not valid JSON: " + text);
            }
        }
    }

    /// <summary>
    /// JSON helpers shared by the handlers; every object is case-insensitive, as the client's
    /// serializer reads names.
    /// </summary>
    public static class Json
    {
        public static readonly JsonNodeOptions NodeOptions = new JsonNodeOptions { PropertyNameCaseInsensitive = true };

        public static readonly JsonSerializerOptions WriteOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static JsonObject NewObject() => new JsonObject(NodeOptions);

        public static JsonObject Copy(JsonObject source) => (JsonObject)source.DeepClone();

        /// <summary>
        /// The text of a JSON value (strings as they are, other values as JSON); null for a missing value.
        /// </summary>
        public static string Text(JsonNode node) => node switch
        {
            null => null,
            JsonValue v when v.TryGetValue(out string s) => s,
            _ => node.ToJsonString()
        };

        public static JsonArray Array(IEnumerable<JsonNode> items) => new JsonArray(items.ToArray());
    }
}
