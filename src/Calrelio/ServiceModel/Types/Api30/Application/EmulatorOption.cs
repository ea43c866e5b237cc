/*
 * Groups key-binding lists, one per binding class, plus optional binding sizes and a
 * PinchToZoomEnabled flag. The constructor creates all six lists empty, so a fresh instance holds
 * no null list until a setter replaces one.
 */
namespace Calrelio.ServiceModel.Types.Api30.Application
{
    using System.Collections.Generic;

    [System.Serializable]
    public class EmulatorOption
    {
        public EmulatorOption()
        {
            KeyBindingSwipes = new List<KeyBindingSwipe>();
            KeyBindingTaps = new List<KeyBindingTap>();
            KeyBindingsJoy = new List<KeyBindingsJoy>();
            KeyBindingsTilt = new List<KeyBindingsTilt>();
            KeyBindingsMultiTouch = new List<KeyBindingsMultiTouch>();
            KeyBindingCameraControls = new List<KeyBindingCameraControls>();
        }

        public virtual List<KeyBindingSwipe> KeyBindingSwipes { get; set; }

        public virtual List<KeyBindingTap> KeyBindingTaps { get; set; }

        public virtual List<KeyBindingsJoy> KeyBindingsJoy { get; set; }

        public virtual List<KeyBindingsTilt> KeyBindingsTilt { get; set; }

        public virtual List<KeyBindingsMultiTouch> KeyBindingsMultiTouch { get; set; }

        public virtual List<KeyBindingCameraControls> KeyBindingCameraControls { get; set; }

        /// <summary>
        /// Nullable, unlike the int coordinates in the binding classes, so an absent size can be
        /// told apart from 0.
        /// </summary>
        public virtual int? KeyBindingsSizeH { get; set; }

        public virtual int? KeyBindingsSizeW { get; set; }

        /// <summary>
        /// The only property here not marked virtual, so a derived class cannot override it.
        /// </summary>
        public bool PinchToZoomEnabled { get; set; }
    }
}
