/*
 * Places a video given by VideoUrl at integer LocationX and LocationY with integer Width and
 * Height, all defaulting to 0.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class DownloaderVideo
    {
        public virtual string VideoUrl { get; set; }

        public virtual int LocationX { get; set; }

        public virtual int LocationY { get; set; }

        public virtual int Width { get; set; }

        public virtual int Height { get; set; }
    }
}
