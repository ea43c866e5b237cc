/*
 * Lists crawler sources; values count from 0 in declaration order, so Aptoide is 0 and ApkParser
 * is 3.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum CrawlerProvider
  {
    Aptoide,
    ApkPure,
    AppInformer, 
    ApkParser
  }
}
