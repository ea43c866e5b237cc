/*
 * Pairs a color string with an optional scheme slot; a null SchemeItem means no slot is set.
 */
namespace Calrelio.ServiceModel.Types.Admin
{
  public class ColorOption
  {
    public virtual ColorSchemeType? SchemeItem { get; set; }
    public virtual string Color { get; set; }
  }
}
