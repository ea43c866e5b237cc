/*
 * Pairs an application Id and category Id with a list of per-platform version codes.
 */
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GoogleAppVersionInfo
  {
    /// <summary>
    /// VersionInfo starts empty even though it is not Required.
    /// </summary>
    public GoogleAppVersionInfo()
    {
      VersionInfo = new List<GoogleVersionInfo>();
    }

    [Required]
    public virtual string Id { get; set; }
    
    public virtual List<GoogleVersionInfo> VersionInfo { get; set; }

    public virtual string CategoryId { get; set; }
  }
}
