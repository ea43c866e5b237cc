namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Order direction
    /// </summary>
    public enum OrderDirection
    {
        /// <summary>
        /// Ascending
        /// </summary>
        Asc,

        /// <summary>
        /// Descending
        /// </summary>
        Desc
    }
}
