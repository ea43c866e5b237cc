/*
 * Fetches ad campaigns and browser extensions from a ServiceStack JSON API on the first call to
 * either getter, and keeps both lists for the life of the instance. Both getters go through
 * EnsureDataLoaded, which loads the two lists together under a lock. ReplaceTargetUrlPlaceholders
 * uses none of that data, only the hwid given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Common.Interfaces;
using log4net;
using Calrelio.ServiceModel.Api30;
using Calrelio.ServiceModel.Types.Api30;
using ServiceStack;
using ServiceStack.Text;

namespace Common.Managers
{
    public class AdCampaignDataProvider : IAdCampaignDataProvider
    {
        private readonly string apiUrl;
        private readonly object syncRoot = new object();
        private readonly string source;
        private readonly string hwid;
        /// <summary>
        /// Set only after both requests succeed, so a failed load is tried again on the next getter
        /// call.
        /// </summary>
        private bool isLoaded;
        private List<AdCampaign31> campaigns;
        private List<AdBrowserExtension30> extensions;
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly Regex TargetUrlPlaceholdersRegex = new Regex(
            "(?<appId>\\{appId\\})" +
            "|" +
            "(?<hwid>\\{hwid\\})",
            RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// JsConfig is static, so the runtime-type rule set below applies to the whole process, not
        /// just this instance.
        /// </summary>
        public AdCampaignDataProvider(string apiUrl, string source, string hwid)
        {
            this.apiUrl = apiUrl;
            this.source = source;
            this.hwid = hwid;
            // ServiceStack.Text reads the units' subclasses by __type only for allowed types.
            JsConfig.AllowRuntimeType = type => type.Namespace?.StartsWith("Calrelio.ServiceModel") == true;
        }

        /// <summary>
        /// Returns the cached list itself, so all callers share one instance.
        /// </summary>
        public List<AdCampaign31> GetAdCampaigns()
        {
            EnsureDataLoaded();
            return campaigns;
        }

        public List<AdBrowserExtension30> GetAdBrowserExtensions()
        {
            EnsureDataLoaded();
            return extensions;
        }

        public string ReplaceTargetUrlPlaceholders(string targetUrl, string appId)
        {
            // Example: "/go/{APPID}?h={hwid}" with appId "a1" and hwid "h9" gives "/go/a1?h=h9"; a
            // null targetUrl stays null.
            return targetUrl == null ? null : TargetUrlPlaceholdersRegex.Replace(
                targetUrl, m =>
                {
                    // Skips group "0", which is the whole match; the named group whose capture
                    // equals the match is the alternative that fired, since the other group
                    // captured nothing.
                    var matchedGroupName = TargetUrlPlaceholdersRegex.GetGroupNames()
                        .Skip(1)
                        .Where(g => m.Value == m.Groups[TargetUrlPlaceholdersRegex.GroupNumberFromName(g)].Value)
                        .FirstOrDefault();
                    switch (matchedGroupName)
                    {
                        case "appId":
                            return appId;
                        case "hwid":
                            return hwid;
                        default:
                            return "";
                    }
                });
        }

        private void EnsureDataLoaded()
        {
            // Checked again inside the lock so that a thread which waited there does not load a
            // second time.
            if (isLoaded)
            {
                return;
            }
            lock (syncRoot)
            {
                if (isLoaded)
                {
                    return;
                }
                using (var client = new JsonServiceClient(apiUrl))
                {
                    // Disables the Expect: 100-continue handshake on the connection's service
                    // point.
                    client.RequestFilter = req =>
                    {
                        req.ServicePoint.Expect100Continue = false;
                    };

                    try
                    {
                        campaigns = client.Get(new GetAdCampaigns31 { Source = source });
                        extensions = client.Get(new GetAdBrowserExtensions30());
                        isLoaded = true;
                    }
                    catch (Exception e)
                    {
                        // Logged and rethrown, so the caller sees the original error and nothing
                        // is marked loaded.
                        log.Debug("Unable to get Ad Campaigns data. " + e.Message);
                        throw;
                    }
                }
            }
        }
    }
}
