/*
 * Exposes WebClient data and file downloads behind a wrapper, with a factory to create one.
 */
using System.Net;

namespace Common.Interfaces
{
    public interface IWebClient : IDisposableObjectWrap<WebClient>
    {
        byte[] DownloadData(string address);
        void DownloadFile(string address, string fileName);
    }

    public interface IWebClientFactory
    {
        IWebClient CreateWebClient();
    }
}
