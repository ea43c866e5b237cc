/*
 * Manages the Hyper-V Windows optional features and one user's membership in the Hyper-V Admins
 * group, reporting readiness and whether a reboot is pending. Enabling changes the features
 * through DismFeatureManager and adds the user to the group. Disabling only changes the features.
 * When a change reports a pending reboot, a marker file is created in the temp folder, and
 * HasPendingReboot trusts that marker only while the servicing RebootPending registry key exists.
 * Each change raises RebootRequest with its result. The group manager initializes on a thread-pool
 * thread, and its completion event triggers a one-time state log.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Interfaces;
using log4net;
using Microsoft.Win32;

namespace Common.Windows.Utils
{
    public class HyperVManager : IDisposable, IVirtualMachineManager
    {
        public event EventHandler<RebootRequestEventArgs> RebootRequest;
        private enum SignAction
        {
            Check = 0,
            Raise = 1,
            Reset = 2
        }

        private readonly DismFeatureManager dismFeatureManager = new DismFeatureManager();
        /// <summary>
        /// These names are used both by the DISM enable and disable calls and by the VMReady WMI
        /// query, so both cover the same features.
        /// </summary>
        private readonly string[] hyperVFeatures = new[]
        {
            "HypervisorPlatform",
            "VirtualMachinePlatform",
            "Microsoft-Hyper-V-All",
            "Microsoft-Hyper-V-Hypervisor",
            "Microsoft-Hyper-V-Services"
        };

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly IPlatformUtility platformUtility;
        private LocalUserGroupManager localUserHyperVGroupManager;

        public HyperVManager(IPlatformUtility platformUtility, string userNameOrSidOrNullForCurrentUser = null)
        {
            this.platformUtility = platformUtility;
            localUserHyperVGroupManager =
                new LocalUserGroupManager(LocalUserGroupManager.WellKnownGroup.HyperVAdmins, userNameOrSidOrNullForCurrentUser);
            localUserHyperVGroupManager.InternalInitCompleted += CheckState;
        }

        public bool HasPendingReboot
        {
            get
            {
                CheckDisposed();
                try
                {
                    // Without the RebootPending key, the marker is stale, so it is deleted and
                    // false is returned. When the key exists, the answer is whether the marker
                    // file exists.
                    using (var regKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Component Based Servicing\\RebootPending"))
                    {
                        if (regKey == null)
                        {
                            RebootPendingSignAction(SignAction.Reset);
                            return false;
                        }
                    }

                    return RebootPendingSignAction(SignAction.Check);
                }
                catch (Exception ex)
                {
                    log.Warn("HasPendingReboot error", ex);
                    return false;
                }
            }
        }

        public bool IsRunningUnderVM
        {
            get
            {
                CheckDisposed();
                return platformUtility.IsRunningUnderHyperV();
            }
        }

        public bool VMReady
        {
            get
            {
                CheckDisposed();
                // The query asks Win32_OptionalFeature for the InstallState of the listed names.
                // Any value "2" makes the result false, while a null result skips this check
                // entirely.
                var vmCheckResult = new PowerShellLauncher(PowerShellLauncher.WmiClass.Win32_OptionalFeature)
                    .GetValuesArray("InstallState",
                        "{(" + string.Join(",", hyperVFeatures.Select(f => "'" + f + "'").ToArray()) + ") -like $_.Name}");
                if (vmCheckResult?.Any(f => f == "2") == true)
                {
                    log.Debug("Hyper-V features state (PS): false");
                    return false;
                }

                // After the feature check passes, readiness rests on group membership, which may
                // block for up to the group manager's three-minute init timeout.
                var vmUserReady = localUserHyperVGroupManager.CheckIfUserInGroup();

                log.Debug(string.Format("Hyper-V features state: '{0}'", vmUserReady));
                return vmUserReady;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A null group manager is the disposed flag that CheckDisposed tests, so a second
            // Dispose does nothing.
            if (localUserHyperVGroupManager == null)
                return;

            if (disposing)
            {
                // On the finalizer path the group manager is not touched, since it may already
                // have been finalized itself.
                localUserHyperVGroupManager.Dispose();
            }

            localUserHyperVGroupManager = null;
        }

        ~HyperVManager()
        {
            Dispose(false);
        }

        public bool DisableVMFeatures()
        {
            CheckDisposed();
            log.Debug("Disabling Hyper-V features...");
            return DisableVMFeaturesInternal();
        }

        public void DisableVMFeaturesAsync()
        {
            CheckDisposed();
            log.Debug("Disabling Hyper-V features async...");
            try
            {
                // Only queuing is guarded by this try. The work item's result is dropped, and
                // callers learn the outcome only through RebootRequest.
                ThreadPool.QueueUserWorkItem(_ => DisableVMFeaturesInternal());
            }
            catch (Exception ex)
            {
                log.Warn("DisableVMFeaturesAsync error", ex);
            }
        }

        public bool EnableVMFeatures()
        {
            CheckDisposed();
            log.Debug("Enabling Hyper-V features...");
            return EnableVMFeaturesInternal();
        }

        public void EnableVMFeaturesAsync()
        {
            CheckDisposed();
            log.Debug("Enabling Hyper-V features async...");
            try
            {
                ThreadPool.QueueUserWorkItem(_ => EnableVMFeaturesInternal());
            }
            catch (Exception ex)
            {
                log.Warn("EnableVMFeaturesAsync error", ex);
            }
        }

        public void Reboot()
        {
            CheckDisposed();
            // The marker is removed first so that it does not report a reboot as still pending
            // after this one.
            RebootPendingSignAction(SignAction.Reset);
            log.Debug(string.Format("Reboot will be performed after '{0}' seconds", 10));
            platformUtility.Reboot(10);
        }

        public void ShowFaq(string faqUrl)
        {
            CheckDisposed();
            if (string.IsNullOrEmpty(faqUrl))
            {
                log.Error("ShowFaq error: faqUrl is null or empty");
                return;
            }
            try
            {
                // UseShellExecute lets the shell open the URL with its default handler instead of
                // treating it as an executable.
                Process.Start(new ProcessStartInfo
                {
                    FileName = faqUrl,
                    UseShellExecute = true
                });
            }
            catch (Exception ex)
            {
                log.Error("Open url '" + faqUrl + "' error", ex);
            }
        }

        protected void CheckDisposed()
        {
            if (localUserHyperVGroupManager == null)
                throw new ObjectDisposedException(nameof(HyperVManager));
        }

        /// <summary>
        /// Handler exceptions are logged, so a failing subscriber does not break the enable or
        /// disable flow that raised the event.
        /// </summary>
        protected virtual void OnRebootRequest(RebootRequestEventArgs e)
        {
            try
            {
                RebootRequest?.Invoke(this, e);
            }
            catch (Exception ex)
            {
                log.Warn("OnRebootRequest error", ex);
            }
        }

        /// <summary>
        /// This runs on the group manager's init thread after lookup. Unsubscribing first keeps it
        /// to a single run. VMReady does not block here, because the init signal is set before the
        /// event fires.
        /// </summary>
        private void CheckState(object sender, EventArgs e)
        {
            try
            {
                if (localUserHyperVGroupManager != null)
                {
                    localUserHyperVGroupManager.InternalInitCompleted -= CheckState;
                    log.Debug(string.Format("Hyper-V ready: '{0}'", VMReady));
                    log.Debug(string.Format("Is running under VM: '{0}'", IsRunningUnderVM));
                    log.Debug(string.Format("Has pending reboot: '{0}'", HasPendingReboot));
                }
            }
            catch (Exception ex)
            {
                log.Warn("CheckState error", ex);
            }
        }

        /// <summary>
        /// RebootRequest is raised even when nothing is pending, in which case it carries false.
        /// </summary>
        private bool DisableVMFeaturesInternal()
        {
            var pendingReboot = dismFeatureManager.DisableFeatures(hyperVFeatures);

            log.Debug(string.Format("Hyper-V features is disabled. Pending reboot: '{0}'", pendingReboot));
            if (pendingReboot)
                RebootPendingSignAction(SignAction.Raise);

            OnRebootRequest(new RebootRequestEventArgs(pendingReboot));
            return pendingReboot;
        }

        private bool EnableVMFeaturesInternal()
        {
            // The single | evaluates both sides, so the user is added to the group even when the
            // features report no pending reboot. Either side being true makes the result true.
            var pendingReboot = dismFeatureManager.EnableFeatures(hyperVFeatures) |
                                localUserHyperVGroupManager.AddUserToGroup();

            log.Debug(string.Format("Hyper-V features enabled. Pending reboot: '{0}'", pendingReboot));
            if (pendingReboot)
                RebootPendingSignAction(SignAction.Raise);

            OnRebootRequest(new RebootRequestEventArgs(pendingReboot));

            return pendingReboot;
        }

        private bool RebootPendingSignAction(SignAction action)
        {
            log.Debug(string.Format("{0}: '{1}'", MethodBase.GetCurrentMethod().Name, action));
            try
            {
                // This marker file is the only state that carries a pending reboot from Raise to
                // Check, and it stays until Reset.
                var tmpFile = Path.Combine(Path.GetTempPath(), "FeaturesRequireReboot");
                switch (action)
                {
                    case SignAction.Raise:
                        // The file is created and closed at once, leaving it empty, because its
                        // existence is the whole signal. Raise and Reset both return false.
                        using (var file = File.Create(tmpFile)) { }
                        return false;
                    case SignAction.Reset:
                        if (File.Exists(tmpFile))
                            File.Delete(tmpFile);
                        return false;
                    case SignAction.Check:
                    default:
                        return File.Exists(tmpFile);
                }
            }
            catch (Exception ex)
            {
                log.Warn(string.Format("{0} error, action: '{1}'", MethodBase.GetCurrentMethod().Name,
                    action), ex);
            }
            return false;
        }
    }
}
