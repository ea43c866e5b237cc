namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Determines CSV import strategy
    /// </summary>
    public enum ImportStrategy
    {
        /// <summary>
        /// Add and update
        /// </summary>
        AddAndUpdate,

        /// <summary>
        /// Add only
        /// </summary>
        AddOnly,

        /// <summary>
        /// Update only
        /// </summary>
        UpdateOnly
    }
}
