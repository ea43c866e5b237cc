namespace Calrelio.ServiceModel.Types.Api30.Application
{
    /// <summary>
    /// Tilt binding: four direction keys tilt the device by up to Sensitivity.
    /// </summary>
    [System.Serializable]
    public class KeyBindingsTilt
    {
        public virtual string Description { get; set; }

        public virtual string KeyUp { get; set; }

        public virtual string KeyDown { get; set; }

        public virtual string KeyLeft { get; set; }

        public virtual string KeyRight { get; set; }

        public virtual double Sensitivity { get; set; }
    }
}
