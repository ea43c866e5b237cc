namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Offset is nullable, so a request may leave it unset.
    /// </summary>
    public interface ILimitedRequest
    {
        /// <summary>
        /// Limit
        /// </summary>
        int Limit { get; set; }

        /// <summary>
        /// Offset
        /// </summary>
        int? Offset { get; set; }
    }
}
