namespace Calrelio.ServiceModel.Types.Api30.Application
{
    /// <summary>
    /// Joystick binding centred at X, Y over a Radius, moved by four direction keys.
    /// </summary>
    [System.Serializable]
    public class KeyBindingsJoy
    {
        public virtual string Description { get; set; }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }

        public virtual int Radius { get; set; }

        public virtual string KeyUp { get; set; }

        public virtual string KeyDown { get; set; }

        public virtual string KeyLeft { get; set; }

        public virtual string KeyRight { get; set; }
    }
}
