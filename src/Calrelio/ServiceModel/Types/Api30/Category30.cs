namespace Calrelio.ServiceModel.Types.Api30
{
    /// <summary>
    /// A store category as the Api30 routes return it.
    /// </summary>
    public class Category30 : Category
    {
    }
}
