/*
 * Hands out a fresh WebClient, wrapped as IWebClient, on each call.
 */
using Common.Interfaces;

namespace Common.Managers
{
    public class WebClientFactory : IWebClientFactory
    {
        public IWebClient CreateWebClient()
        {
            return new WebClientWrap(new System.Net.WebClient());
        }
    }
}
