/*
 * Landscape is 0 and therefore the value any unset ScreenOrientationType field takes.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public enum ScreenOrientationType
  {
    Landscape,
    Portrait,
    /// <summary>
    /// Автоматически
    /// </summary>
    Auto
  }
}
