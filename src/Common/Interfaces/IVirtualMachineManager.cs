/*
 * Declares virtualization state checks and enable or disable calls, each in blocking and void
 * Async forms, plus a RebootRequest event and Reboot.
 */
using System;

namespace Common.Interfaces
{
    public interface IVirtualMachineManager
    {
        bool HasPendingReboot { get; }
        bool IsRunningUnderVM { get; }
        bool VMReady { get; }
        bool DisableVMFeatures();
        void DisableVMFeaturesAsync();
        bool EnableVMFeatures();
        void EnableVMFeaturesAsync();
        event EventHandler<RebootRequestEventArgs> RebootRequest;
        void Reboot();
        void ShowFaq(string faqUrl);
    }
}
