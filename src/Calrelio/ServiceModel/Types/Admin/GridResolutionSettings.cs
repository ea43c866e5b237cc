/*
 * Lists the columns shown in a grid; the constructor starts VisibleColumns empty, so it is never
 * null on a new instance.
 */
using System.Collections.Generic;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GridResolutionSettings
  {
    public GridResolutionSettings()
    {
      VisibleColumns = new List<string>();
    }

    [Required]
    public virtual List<string> VisibleColumns { get; set; }
  }
}
