#region


using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Types.Admin.PropertyMetadata
{
    /// <summary>
    /// Describes one grid column for the admin grid.
    /// </summary>
    public class PropertyMetadata
    {
        /// <summary>
        /// PropertyName and Label are required.
        /// </summary>
        public virtual PropertyDataType PropertyType { get; set; }

        [Required]
        public virtual string PropertyName { get; set; }

        /// <summary>
        /// Lable appearance in grid
        /// </summary>
        [Required]
        public virtual string Label { get; set; }

        /// <summary>
        /// Validate property as URL: Url, Image, Video
        /// </summary>
        public virtual UrlValidationType? ValidateUrl { get; set; }
    }
}
