/*
 * Shares Key, Description, X and Y with KeyBindingTap without a common base, and adds double
 * SensitivityX and SensitivityY, allowing values like 0.5, plus integer AreaWidth and AreaHeight.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    [System.Serializable]
    public class KeyBindingCameraControls
    {
        public virtual string Key { get; set; }

        public virtual string Description { get; set; }

        public virtual int X { get; set; }

        public virtual int Y { get; set; }

        public virtual double SensitivityX { get; set; }

        public virtual double SensitivityY { get; set; }

        public virtual int AreaWidth { get; set; }

        public virtual int AreaHeight { get; set; }
    }
}
