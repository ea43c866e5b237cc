/*
 * Describes a GET request to /api364/getAppJson. ServiceStack binds Language and AppId from the
 * path and the remaining properties from the query string.
 */
#region

using Calrelio.ServiceModel.Types;
using ServiceStack;
using ServiceStack.DataAnnotations;

#endregion

namespace Calrelio.ServiceModel.Api364
{
    [Route("/api364/getAppJson/{Language}/{AppId}", "GET")]
    public class GetAppJson364 : IGet
    {
        public virtual string AppId { get; set; }

        public virtual string Language { get; set; }

        public virtual string Source { get; set; }

        public virtual string Hwid { get; set; }

        /// <summary>
        /// Nullable like ImgHeight, so an omitted size stays null instead of becoming 0.
        /// </summary>
        public virtual int? ImgWidth { get; set; }

        public virtual int? ImgHeight { get; set; }

        public virtual ApkPlatform Platform { get; set; }
    }
}
