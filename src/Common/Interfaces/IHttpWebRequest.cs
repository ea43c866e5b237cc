/*
 * Wraps an HTTP request: the caller sets the method and the conditional If-Modified-Since and
 * If-None-Match values, then fetches the wrapped response synchronously or asynchronously.
 */
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Common.Interfaces
{
  public interface IHttpWebRequest
  {
    Uri Url { get; }
    string Method { get; set; } // e.g. "GET"; "HEAD"
    WebHeaderCollection Headers { get; }
    DateTime IfModifiedSince { get; set; }
    EntityTagHeaderValue IfNoneMatch { get; set; }

    IHttpWebResponse GetResponse();
    Task<IHttpWebResponse> GetResponseAsync();
  }
}
