/*
 * Names a grid and holds one GridResolutionSettings per string key in Resolutions; both members
 * are marked Required.
 */
#region

using System.Collections.Generic;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin
{
    public class GridSettings
    {
        public GridSettings()
        {
            // Created empty, so Resolutions is not null on a new instance.
            Resolutions = new Dictionary<string, GridResolutionSettings>();
        }

        [Required]
        public virtual string Name { get; set; }

        [Required]
        public virtual Dictionary<string, GridResolutionSettings> Resolutions { get; set; }
    }
}
