/*
 * Creates HTTP requests wrapped as IHttpWebRequest; a non-HTTP URL makes the cast throw
 * InvalidCastException.
 */
using System.Net;
using Common.Interfaces;

namespace Common.Managers
{
    public class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        public IHttpWebRequest WebRequestCreate(string requestUriString)
        {
            return new HttpWebRequestWrap((HttpWebRequest)WebRequest.Create(requestUriString));
        }
    }
}
