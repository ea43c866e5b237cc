namespace Calrelio.ServiceModel.Types.Api30.Application
{
    /// <summary>
    /// Binds Key to a swipe from X, Y to X2, Y2.
    /// </summary>
    [System.Serializable]
    public class KeyBindingSwipe
    {
        public virtual string Key { get; set; }

        public virtual string Description { get; set; }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }

        public virtual int X2 { get; set; }

        public virtual int Y2 { get; set; }
    }
}
