namespace Calrelio.ServiceModel.Types
{
    /// <summary>
    /// Import form of a category; BackgroundImage here matches BackgroundImageUrl on Category.
    /// </summary>
    public class ImportCategoryData
    {
        public virtual string CategoryId { get; set; }

        public virtual string ParentId { get; set; }

        public virtual string Name { get; set; }

        public virtual string Description { get; set; }

        public virtual string BackgroundImage { get; set; }

        /// <summary>
        /// int here, while Category.Order is long, so very large orders do not fit on import.
        /// </summary>
        public virtual int Order { get; set; }

        public virtual bool IsActive { get; set; }
    }
}
