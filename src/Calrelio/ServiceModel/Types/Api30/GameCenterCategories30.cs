/*
 * Holds two [Required] lists of Category30, GameCategories and DiscoveryCategories, each created
 * empty by the constructor.
 */
using ServiceStack.DataAnnotations;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System.Collections.Generic;

    public class GameCenterCategories30
    {
        public GameCenterCategories30()
        {
            GameCategories = new List<Category30>();
            DiscoveryCategories = new List<Category30>();
        }

        [Required]
        public virtual List<Category30> GameCategories { get; set; }
        [Required]
        public virtual List<Category30> DiscoveryCategories { get; set; }
    }
}
