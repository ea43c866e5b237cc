/*
 * Groups frontend grid layouts with dashboard settings.
 */
using System.Collections.Generic;
using Calrelio.ServiceModel.Types.Widgets;
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class FrontendSettings
  {
    /// <summary>
    /// Only Grids is created here; DashboardSettings stays null on a new instance despite being
    /// Required, so callers have to assign it.
    /// </summary>
    public FrontendSettings()
    {
      Grids = new List<GridSettings>();
    }

    [Required]
    public virtual List<GridSettings> Grids { get; set; }

    [Required]
    public virtual DashboardSettings DashboardSettings { get; set; }
  }
}
