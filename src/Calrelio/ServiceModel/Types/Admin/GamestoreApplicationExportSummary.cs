/*
 * Flattens a gamestore application into an export row whose keys come from the DataMember names.
 * Because the class is a DataContract, only DataMember properties are serialized, and each
 * property here carries one, so every field appears under its given key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrelio.ServiceModel.Types.Admin
{
  [DataContract]
  public class GamestoreApplicationExportSummary
  {
    public GamestoreApplicationExportSummary()
    {
      CategoryIds = new List<string>();
    }

    [DataMember(Name = "id")]
    public virtual string Id { get; set; }

    [DataMember(Name = "title")]
    public virtual string Title { get; set; }

    [DataMember(Name = "publisher")]
    public virtual string Publisher { get; set; }

    /// <summary>
    /// Non-nullable here, so an absent rating can only appear as 0.
    /// </summary>
    [DataMember(Name = "rating")]
    public virtual decimal Rating { get; set; }

    [DataMember(Name = "categories")]
    public virtual List<string> CategoryIds { get; set; }

    /// <summary>
    /// The key is literally "#install" with the hash sign, and "#review" below has the same form;
    /// readers of the export must match these exact strings.
    /// </summary>
    [DataMember(Name = "#install")]
    public virtual long InstallsCount { get; set; }

    [DataMember(Name = "#review")]
    public virtual long? ReviewsCount { get; set; }

    [DataMember(Name = "updated_on")]
    public virtual DateTime? UpdatedOn { get; set; }

    [DataMember(Name = "featured")]
    public virtual bool IsFeatured { get; set; }

    /// <summary>
    /// This key contains a space rather than an underscore, unlike the other keys.
    /// </summary>
    [DataMember(Name = "graphics customized")]
    public virtual bool IsGraphicsCustomized { get; set; }

    [DataMember(Name = "version_32")]
    public virtual string Version32 { get; set; }

    [DataMember(Name = "version_64")]
    public virtual string Version64 { get; set; }

    [DataMember(Name = "application_modified_date")]
    public virtual DateTime ApplicationModifiedDate { get; set; }

    /// <summary>
    /// DateTimeOffset, unlike the DateTime fields above, so it keeps an offset from UTC; its key
    /// also differs from the property name.
    /// </summary>
    [DataMember(Name = "google_app_updated_at")]
    public virtual DateTimeOffset ApkUpdatedDate { get; set; }

    [DataMember(Name = "disabled")]
    public virtual bool IsDisabled { get; set; }

    [DataMember(Name = "need_google_account")]
    public virtual bool NeedGoogleAccount { get; set; }
  }
}
