/*
 * Browser families; Other is 0, so an unset value reads as Other.
 */
namespace Common.Objects
{
    public enum BrowserBrand
    {
        Other = 0,
        Chrome,
        Edge,
        Firefox,
        Opera
    }
}
