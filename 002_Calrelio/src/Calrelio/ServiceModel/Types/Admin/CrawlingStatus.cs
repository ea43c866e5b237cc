namespace Calrelio.ServiceModel.Types.Admin
{
  /// <summary>
  /// Crawl progress; Completed and Error are end states.
  /// </summary>
  public enum CrawlingStatus
  {
      Pending,
      Verifying,
      Completed,
      Error
  }
}
