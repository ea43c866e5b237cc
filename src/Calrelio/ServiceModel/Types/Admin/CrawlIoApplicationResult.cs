/*
 * Reports one crawled application record: which provider supplied it, which provider is preferred,
 * its timestamps, its crawling status and any error text.
 */
using System;

using System.Runtime.Serialization.Json;
using ServiceStack.Text;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class CrawlIoApplicationResult
  {
    public virtual string Id { get; set; }

    public virtual string Provider { get; set; }

    public virtual string PreferredProvider { get; set; }

    /// <summary>
    /// Unset DateTime values default to DateTime.MinValue rather than null.
    /// </summary>
    public virtual DateTime AddedAt { get; set; }

    public virtual DateTime UpdatedAt { get; set; }

    public virtual string ErrorMessage { get; set; }

    public virtual CrawlingStatus Status { get; set; }

    public virtual bool GamestoreApplicationExists { get; set; }
  }
}
