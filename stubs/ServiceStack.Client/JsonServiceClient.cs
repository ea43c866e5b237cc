// Stand-in for the ServiceStack.Client package's JsonServiceClient (not served here): GET requests
// built from the request's [Route], answers read as JSON with ServiceStack.Text.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using ServiceStack.Text;

namespace ServiceStack
{
    public class JsonServiceClient : IDisposable
    {
        private static readonly Regex PathVariable = new Regex(@"\{(\w+)\*?\}");
        private readonly string baseUrl;

        public JsonServiceClient(string baseUrl)
        {
            this.baseUrl = baseUrl;
        }

        public Action<HttpWebRequest> RequestFilter { get; set; }

        public TResponse Get<TResponse>(IReturn<TResponse> requestDto)
        {
            var request = (HttpWebRequest)WebRequest.Create(baseUrl.TrimEnd('/') + ToGetUrl(requestDto));
            request.Accept = "application/json";
            RequestFilter?.Invoke(request);
            // Here an error status throws WebException, while ServiceStack's client throws
            // WebServiceException.
            using (var response = request.GetResponse())
            using (var reader = new StreamReader(response.GetResponseStream()))
            {
                return JsonSerializer.DeserializeFromString<TResponse>(reader.ReadToEnd());
            }
        }

        /// <summary>
        /// The first GET route whose {Var}s the request fills; its other set properties go in the query.
        /// </summary>
        private static string ToGetUrl(object requestDto)
        {
            var values = requestDto.GetType().GetProperties().Where(p => p.GetValue(requestDto) != null)
                .ToDictionary(p => p.Name, p => p.GetValue(requestDto).ToString(), StringComparer.OrdinalIgnoreCase);
            var route = requestDto.GetType().GetCustomAttributes<RouteAttribute>()
                .Where(r => r.Verbs == null || r.Verbs.ToUpperInvariant().Contains("GET"))
                .First(r => PathVariable.Matches(r.Path).Cast<Match>().All(m => values.ContainsKey(m.Groups[1].Value)));
            var path = PathVariable.Replace(route.Path, m =>
            {
                var value = values[m.Groups[1].Value];
                values.Remove(m.Groups[1].Value);
                return Uri.EscapeDataString(value);
            });
            var query = string.Join("&", values.Select(v => v.Key + "=" + Uri.EscapeDataString(v.Value)));
            return query.Length == 0 ? path : path + "?" + query;
        }

        public void Dispose()
        {
        }
    }
}
