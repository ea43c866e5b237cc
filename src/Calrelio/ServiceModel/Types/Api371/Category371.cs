using Calrelio.ServiceModel.Types.Api30;

namespace Calrelio.ServiceModel.Types.Api371
{
    /// <summary>
    /// Adds HasGoogleApps to everything in Category30.
    /// </summary>
    public class Category371 : Category30
    {
        public virtual bool HasGoogleApps { get; set; }
    }
}
