/*
 * A reduced application record whose properties each match a same-named, same-typed property of
 * ApplicationDetails30. It implements IApplicationDetails, as GamestoreApplicationDetails371 and
 * IoApplicationDetails371 also do, so code written against that interface can take any of the
 * three. Categories, its only collection, is created empty by the constructor.
 */
using Calrelio.ServiceModel.Interfaces;

namespace Calrelio.ServiceModel.Types.Api30
{
    using System;
    using System.Collections.Generic;

    public class ApplicationShortDetails30 : IApplicationDetails
    {
        public ApplicationShortDetails30()
        {
            Categories = new List<Category30>();
        }

        public virtual string Id { get; set; }
        public virtual decimal Rating { get; set; }
        public virtual string Title { get; set; }
        public virtual string Publisher { get; set; }
        public virtual long InstallCount { get; set; }
        public virtual long? ReviewsCount { get; set; }
        public virtual DateTime? UpdatedOn { get; set; }
        public virtual List<Category30> Categories { get; set; }
        public virtual string IconUrl { get; set; }
        public virtual string ThumbnailUrl { get; set; }
        public virtual bool IsDisabled { get; set; }
        public virtual bool IsGraphicsCustomized { get; set; }
    }
}
