// Stand-in for ServiceStack.Client / ServiceStack.Interfaces (JsonServiceClient, RouteAttribute,
// IReturn<T>, IReturnVoid, WebServiceException): only the members that the Gems clients call.
// The served ServiceStack.Client (4.0.56) needs ServiceStack.Text 4.0.56, whose free quota can't
// serve this program. Sending is handed on to HttpClient, JSON to ServiceStack.Text.
//
// Wire format: the request's [Route(path, verb)] gives path and verb; {Name} placeholders in the
// path are filled from the request's properties (case-insensitive). GET/DELETE send the remaining
// non-null properties as a query string (strings as they are, enums by name, numbers invariant,
// DateTime as ISO 8601 "o", anything else as JSON); POST sends the whole request as a JSON body.
// An answer to an IReturn<string> request is the raw body; other answers are JSON. A status other
// than 2xx throws WebServiceException whose Message is the server's message: ResponseStatus.Message
// of a JSON error body, else the body text, else the reason phrase.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using ServiceStack.Text;

namespace ServiceStack
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class RouteAttribute : Attribute
    {
        public RouteAttribute(string path, string verbs)
        {
            Path = path;
            Verbs = verbs;
        }

        public string Path { get; set; }
        public string Verbs { get; set; }
    }

    public interface IReturn { }

    public interface IReturn<T> : IReturn { }

    public interface IReturnVoid : IReturn { }

    public class WebServiceException : Exception
    {
        public WebServiceException(string message) : base(message) { }
    }

    public class JsonServiceClient
    {
        private readonly HttpClient _http = new HttpClient();

        public JsonServiceClient(string baseUrl)
        {
            BaseUri = (baseUrl ?? "").TrimEnd('/');
        }

        private string BaseUri { get; }

        // A request that is not IReturn<T> (IReturnVoid or unmarked) is sent and its answer dropped.
        public TResponse Get<TResponse>(IReturn<TResponse> request) => Send<TResponse>("GET", request);

        public TResponse Post<TResponse>(IReturn<TResponse> request) => Send<TResponse>("POST", request);
        public void Post(object request) => Send<object>("POST", request);

        public void Delete(object request) => Send<object>("DELETE", request);

        private TResponse Send<TResponse>(string verb, object request)
        {
            var type = request.GetType();
            var route = type.GetCustomAttributes<RouteAttribute>(true)
                .FirstOrDefault(r => r.Verbs == null || r.Verbs.Split(',').Any(v => v.Trim().Equals(verb, StringComparison.OrdinalIgnoreCase)))
                ?? throw new InvalidOperationException("No [Route] for " + verb + " on " + type.Name);

            var props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            var path = new StringBuilder();
            var rest = route.Path;
            int open;
            while ((open = rest.IndexOf('{')) >= 0)
            {
                int close = rest.IndexOf('}', open);
                var name = rest.Substring(open + 1, close - open - 1).TrimEnd('*');
                var prop = props.FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase));
                var value = prop?.GetValue(request);
                used.Add(name);
                path.Append(rest, 0, open).Append(Uri.EscapeDataString(value == null ? "" : ToText(value)));
                rest = rest.Substring(close + 1);
            }
            path.Append(rest);

            var message = new HttpRequestMessage(new HttpMethod(verb), BaseUri);
            if (verb == "GET" || verb == "DELETE")
            {
                var query = props.Where(p => !used.Contains(p.Name))
                    .Select(p => (p.Name, Value: p.GetValue(request)))
                    .Where(q => q.Value != null)
                    .Select(q => Uri.EscapeDataString(q.Name) + "=" + Uri.EscapeDataString(ToText(q.Value)));
                var queryString = string.Join("&", query);
                message.RequestUri = new Uri(BaseUri + path + (queryString.Length > 0 ? "?" + queryString : ""));
            }
            else
            {
                message.RequestUri = new Uri(BaseUri + path);
                message.Content = new StringContent(JsonSerializer.SerializeToString(request, type), Encoding.UTF8, "application/json");
            }
            message.Headers.Accept.ParseAdd("application/json");

            using var response = _http.Send(message);
            var body = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            if (!response.IsSuccessStatusCode)
                throw new WebServiceException(ErrorMessageOf(body, response.ReasonPhrase));
            if (typeof(TResponse) == typeof(object))
                return default;
            if (typeof(TResponse) == typeof(string))
                return (TResponse)(object)body;
            return string.IsNullOrWhiteSpace(body) ? default : JsonSerializer.DeserializeFromString<TResponse>(body);
        }

        private static string ToText(object value)
        {
            switch (value)
            {
                case string s: return s;
                case Enum e: return e.ToString();
                case bool b: return b ? "true" : "false";
                case DateTime d: return d.ToString("o", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString();
                case IFormattable f when value.GetType().IsPrimitive || value is decimal:
                    return f.ToString(null, CultureInfo.InvariantCulture);
                default: return JsonSerializer.SerializeToString(value, value.GetType());
            }
        }

        private static string ErrorMessageOf(string body, string reason)
        {
            if (!string.IsNullOrWhiteSpace(body))
            {
                try
                {
                    var error = JsonObject.Parse(body);
                    var status = error?.Keys.FirstOrDefault(k => k.Equals("ResponseStatus", StringComparison.OrdinalIgnoreCase));
                    var inner = status == null ? null : error.Object(status);
                    var key = inner?.Keys.FirstOrDefault(k => k.Equals("Message", StringComparison.OrdinalIgnoreCase));
                    if (key != null && !string.IsNullOrEmpty(inner[key]))
                        return inner[key];
                }
                catch (Exception)
                {
                }
                return body;
            }
            return reason;
        }
    }
}
