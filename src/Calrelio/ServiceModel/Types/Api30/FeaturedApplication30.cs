namespace Calrelio.ServiceModel.Types.Api30
{
    /// <summary>
    /// A featured title in the asked language.
    /// </summary>
    public class FeaturedApplication30
    {
        public virtual string Id { get; set; }

        public virtual long Order { get; set; }

        public virtual string Description { get; set; }

        public virtual string BannerUrl { get; set; }

        public virtual string LogoUrl { get; set; }
    }
}
