namespace Calrelio.ServiceModel.Admin
{
    /// <summary>
    /// Explicit values keep the column selection stable.
    /// </summary>
    public enum ProductVersionInfoListDataType
    {
        /// <summary>
        /// Id
        /// </summary>
        Id = 0,

        /// <summary>
        /// Version
        /// </summary>
        Version = 1,

        /// <summary>
        /// Enabled
        /// </summary>
        Enabled = 2,

        /// <summary>
        /// Mandatory
        /// </summary>
        Mandatory = 3
    }
}
