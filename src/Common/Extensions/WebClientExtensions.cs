using System.IO;
using System.Net;

namespace Common.Extensions
{
    public static class WebClientExtensions
    {
        /// <summary>
        /// Unlike DownloadFile, the file is opened only once the server answers, and a failed
        /// download leaves what it holds in place.
        /// </summary>
        public static void DownloadFileWithoutRemovingIfFail(this WebClient webClient, string address, string fileName)
        {
            using (var stream = webClient.OpenRead(address))
            using (var file = File.Create(fileName))
            {
                stream.CopyTo(file);
            }
        }
    }
}
