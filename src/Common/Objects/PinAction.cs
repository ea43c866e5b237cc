/*
 * Pin operations; every member except None carries a Description attribute holding a slash switch,
 * for example PinToTaskbar has /pintb.
 */
using System.ComponentModel;

namespace Common.Objects
{
	public enum PinAction
	{
        None, 
        [Description("/pintb")]
        PinToTaskbar, 
        [Description("/unpintb")]
        UnpinFromTaskbar,
        [Description("/pinsm")]
        PinToStartMenu, 
        [Description("/unpinsm")]
        UnpinFromStartMenu,
        [Description("/sync")]
		Sync,
        [Description("/pinall")]
        PinAll,
        [Description("/unpinall")]
        UnpinAll,
        [Description("/reglgp")]
        RegPolicy,
        [Description("/unreglgp")]
        UnregPolicy
	}
}
