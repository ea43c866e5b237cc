/*
 * Creates a request wrapper from a URL given as a string.
 */
namespace Common.Interfaces
{
  public interface IHttpWebRequestFactory
  {
    IHttpWebRequest WebRequestCreate(string requestUriString);
  }
}
