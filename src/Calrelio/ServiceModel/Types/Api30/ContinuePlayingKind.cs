namespace Calrelio.ServiceModel.Types.Api30
{
    /// <summary>
    /// Вид продолжения игры (последние или часто) 
    /// </summary>
    public enum ContinuePlayingKind
    {
        /// <summary>
        /// MostPlayed is first and therefore the default.
        /// </summary>
        MostPlayed,
        RecentlyPlayed
    }
}
