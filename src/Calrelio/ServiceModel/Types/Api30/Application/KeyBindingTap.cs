/*
 * Binds a string Key and Description to integer X and Y, both defaulting to 0.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class KeyBindingTap
    {
        public virtual string Key { get; set; }

        public virtual string Description { get; set; }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }
    }
}
