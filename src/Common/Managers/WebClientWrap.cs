/*
 * Forwards IWebClient downloads to the wrapped WebClient, which either returns the bytes or writes
 * them to a file. Disposal comes from the shared wrapper base.
 */
using System.Net;
using Common.Helpers;
using Common.Interfaces;

namespace Common.Managers
{
    public class WebClientWrap : DisposableObjectWrapBase<WebClient>, IWebClient
    {
        public WebClientWrap(WebClient webClient) : base(webClient)
        {
        }

        public byte[] DownloadData(string address)
        {
            return WrappedObject.DownloadData(address);
        }

        public void DownloadFile(string address, string fileName)
        {
            WrappedObject.DownloadFile(address, fileName);
        }
    }
}
