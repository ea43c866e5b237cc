/*
 * Holds four strings; HoldType and MultiTouchType are free text, not enums, so any value passes at
 * this level.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class KeyBindingsMultiTouch
    {
        public virtual string Description { get; set; }

        public virtual string HoldType { get; set; }

        public virtual string Key { get; set; }

        public virtual string MultiTouchType { get; set; }
    }
}
