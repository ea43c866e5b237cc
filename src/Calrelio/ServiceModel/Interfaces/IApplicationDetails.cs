namespace Calrelio.ServiceModel.Interfaces
{
    /// <summary>
    /// Fields shared by the application detail types.
    /// </summary>
    public interface IApplicationDetails
    {
        /// <summary>
        /// Identifier
        /// </summary>
        string Id { get; set; }

        /// <summary>
        /// Rating
        /// </summary>
        decimal Rating { get; set; }

        /// <summary>
        /// IsGraphicsCustomized
        /// </summary>
        bool IsGraphicsCustomized { get; set; }

        /// <summary>
        /// IsDisabled
        /// </summary>
        bool IsDisabled { get; set; }
    }
}
