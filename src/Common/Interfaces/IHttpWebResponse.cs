/*
 * Wraps an HttpWebResponse, exposing its status, headers, content type and ETag plus the body
 * stream; as a disposable wrapper it should be disposed after use.
 */
using System.IO;
using System.Net;
using System.Net.Http.Headers;

namespace Common.Interfaces
{
  public interface IHttpWebResponse : IDisposableObjectWrap<HttpWebResponse>
  {
    WebHeaderCollection Headers { get; }
    bool IsSuccessStatusCode { get; }
    HttpStatusCode StatusCode { get; }
    string ContentType { get; }
    EntityTagHeaderValue ETag { get; }  
    
    Stream GetResponseStream();
  }
}
