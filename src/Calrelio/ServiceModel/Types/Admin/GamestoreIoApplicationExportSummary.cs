/*
 * Defines the export row for a GamestoreIoApplication, serialized under the keys given in each
 * DataMember. As a DataContract type, only DataMember properties are written, and every property
 * here carries one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrelio.ServiceModel.Types.Admin
{
  [DataContract]
  public class GamestoreIoApplicationExportSummary
  {
    public GamestoreIoApplicationExportSummary()
    {
      CategoryIds = new List<string>();
    }

    [DataMember(Name = "id")]
    public virtual string Id { get; set; }

    [DataMember(Name = "title")]
    public virtual string Title { get; set; }

    [DataMember(Name = "source_provider")]
    public virtual string SourceProvider { get; set; }

    [DataMember(Name = "developer")]
    public virtual string Developer { get; set; }

    [DataMember(Name = "rating")]
    public virtual decimal Rating { get; set; }

    [DataMember(Name = "categories")]
    public virtual List<string> CategoryIds { get; set; }

    /// <summary>
    /// This key contains a space, and the install key below starts with a hash sign; readers have
    /// to match them exactly.
    /// </summary>
    [DataMember(Name = "graphics customized")]
    public virtual bool IsGraphicsCustomized { get; set; }

    [DataMember(Name = "#install")]
    public virtual long InstallsCount { get; set; }
    
    [DataMember(Name = "application_modified_date")]
    public virtual DateTime ApplicationModifiedDate { get; set; }

    /// <summary>
    /// Both dates are non-nullable, so an unknown date is written as DateTime.MinValue.
    /// </summary>
    [DataMember(Name = "src_updated_date")]
    public virtual DateTime SrcUpdatedDate { get; set; }

    [DataMember(Name = "disabled")]
    public virtual bool IsDisabled { get; set; }
  }
}
