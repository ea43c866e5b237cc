/*
 * Which URL forms a check accepts; RelativeOrAbsolute is 0, the default value.
 */
namespace Calrelio.ServiceModel.Types.Admin.PropertyMetadata
{
    public enum UrlValidationType
    {
        RelativeOrAbsolute,
        Absolute,
        Relative
    }
}
