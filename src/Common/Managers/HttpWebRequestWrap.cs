/*
 * Adapts an HttpWebRequest and its HttpWebResponse to the IHttpWebRequest and IHttpWebResponse
 * interfaces. The request wrapper forwards the URL, method, headers and conditional-request values
 * to the wrapped request, and reads and writes If-None-Match as a raw header. GetResponse and
 * GetResponseAsync turn a WebException that carries a server reply into an ordinary wrapped
 * response, so non-2xx answers such as 304 reach the caller, who checks IsSuccessStatusCode. The
 * nested response wrapper exposes the status, headers, ETag and body stream on top of the
 * disposable base.
 */
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class HttpWebRequestWrap : IHttpWebRequest
    {
        private readonly HttpWebRequest request;

        public Uri Url => request.RequestUri;
        public string Method
        {
            get
            {
                return request.Method;
            }
            set
            {
                request.Method = value;
            }
        }

        public WebHeaderCollection Headers => request.Headers;

        public DateTime IfModifiedSince
        {
            get
            {
                return request.IfModifiedSince;
            }
            set
            {
                request.IfModifiedSince = value;
            }
        }

        /// <summary>
        /// Returns null, rather than throwing, when the header is absent or does not parse as an
        /// entity tag.
        /// </summary>
        public EntityTagHeaderValue IfNoneMatch {
            get
            {
                if (!EntityTagHeaderValue.TryParse(request.Headers["If-None-Match"], out var value))
                {
                    return null;
                }

                return value;
            }
            set
            {
                request.Headers["If-None-Match"] = value.ToString();
            }
        }

        public HttpWebRequestWrap(HttpWebRequest webRequest)
        {
            request = webRequest;
        }

        public class HttpWebResponseWrap : DisposableObjectWrapBase<HttpWebResponse>, IHttpWebResponse
        {
            /// <summary>
            /// Only 200 through 299 count as success, so 304 Not Modified and 404 both give false.
            /// </summary>
            public static bool IsSuccessHttpStatusCode(HttpStatusCode statusCode)
            {
                return (int) statusCode >= 200 && (int) statusCode <= 299;
            }

            public WebHeaderCollection Headers => WrappedObject.Headers;

            public HttpWebResponseWrap(HttpWebResponse webResponse) : base(webResponse)
            {
            }

            public bool IsSuccessStatusCode => IsSuccessHttpStatusCode(StatusCode);

            public HttpStatusCode StatusCode => WrappedObject.StatusCode;

            public string ContentType => WrappedObject.Headers["Content-Type"];

            public EntityTagHeaderValue ETag
            {
                get
                {
                    // A missing or malformed ETag header yields null.
                    if (!EntityTagHeaderValue.TryParse(WrappedObject.Headers["ETag"], out var value))
                    {
                        return null;
                    }
                    return value;
                }
            }

            public System.IO.Stream GetResponseStream()
            {
                 return WrappedObject.GetResponseStream();
            }
        }

        /// <summary>
        /// Error statuses arrive as a WebException whose Response holds the server reply, and that
        /// reply is returned like any other. Failures with no response at all, such as connection
        /// errors, are rethrown.
        /// </summary>
        public IHttpWebResponse GetResponse()
        {
            WebResponse response;
            try
            {
                response = request.GetResponse();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }
                response = ex.Response;
            }

            // The cast assumes an HTTP request, so the response is an HttpWebResponse.
            return new HttpWebResponseWrap((HttpWebResponse)response);
        }

        /// <summary>
        /// Same handling as GetResponse, but the response is awaited instead of blocking.
        /// </summary>
        public async Task<IHttpWebResponse> GetResponseAsync()
        {
            WebResponse response;
            try
            {
                response = await request.GetResponseAsync();
            }
            catch (WebException ex)
            {
                if (ex.Response == null)
                {
                    throw;
                }

                response = ex.Response;
            }

            return  new HttpWebResponseWrap((HttpWebResponse)response);
        }
    }
}
