/*
 * Checks and changes whether one local user belongs to a built-in local group, using
 * System.DirectoryServices.AccountManagement against the local machine. The constructor queues a
 * thread-pool lookup of the group by SID and of the user, taking the current user when no name or
 * SID is given. The lookup then sets a ManualResetEvent and raises InternalInitCompleted.
 * AddUserToGroup and CheckIfUserInGroup wait on that event for up to three minutes and return
 * false on timeout or when a lookup failed. A null event handle marks the object disposed.
 */
using System;
using System.DirectoryServices.AccountManagement;
using System.Reflection;
using System.Threading;
using log4net;

namespace Common.Windows.Utils
{
    /// <remarks>A target user should to log off and logon again for successfull validation!
    ///  Ref. https://msdn.microsoft.com/en-us/library/bb534331(VS.85).aspx</remarks>
    public class LocalUserGroupManager : IDisposable
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// The lock is static, so group changes from every instance in the process are serialized,
        /// not only calls on one instance.
        /// </summary>
        private static readonly object syncRoot = new object();
        private readonly TimeSpan internalInitTimeout = TimeSpan.FromMinutes(3);

        private readonly WellKnownGroup wellKnownGroup;
        private GroupPrincipal group;
        /// <summary>
        /// The signal is never reset after init, so every later wait returns at once. Dispose sets
        /// it to null, which CheckDisposed treats as disposed.
        /// </summary>
        private ManualResetEvent internalInitCompleteSignal = new ManualResetEvent(false);
        private PrincipalContext localMachine;
        private UserPrincipal user;
        public event EventHandler InternalInitCompleted;

        public LocalUserGroupManager(WellKnownGroup wellKnownGroup, string userNameOrSidOrNullForCurrentUser = null)
        {
            this.wellKnownGroup = wellKnownGroup;
            InternalInitThroughThreadPool(userNameOrSidOrNullForCurrentUser);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // All four fields are checked, not just the signal, so the init thread's own Dispose
            // call can still release principals it found after an earlier Dispose had nulled the
            // signal.
            if (localMachine == null && group == null && user == null && internalInitCompleteSignal == null)
                return;

            if (disposing)
            {
                user?.Dispose();
                group?.Dispose();
                localMachine?.Dispose();
                internalInitCompleteSignal?.Close();
            }

            internalInitCompleteSignal = null;
            user = null;
            group = null;
            localMachine = null;
        }

        ~LocalUserGroupManager()
        {
            Dispose(false);
        }

        public bool AddUserToGroup()
        {
            CheckDisposed();
            log.Debug(string.Format("Adding the user '{0}' to the '{1}' group...", user, wellKnownGroup.Name));
            // False comes back both when the user is already a member and when init failed or
            // timed out, so false alone does not say which.
            if (!CheckInternalState())
                return false;

            try
            {
                lock (syncRoot)
                {
                    // The membership check and the add share one lock, so two concurrent callers
                    // cannot both try to add the user.
                    if (group.Members.Contains(user))
                    {
                        log.Debug(string.Format("The user '{0}' is already a member of the '{1}' group", user, wellKnownGroup.Name));
                        return false;
                    }
                    group.Members.Add(user);
                    // The change is written to the machine's group here. Any exception from the
                    // add or the save is logged and gives false.
                    group.Save();
                    log.Debug(string.Format("The user '{0}' has been successfully added to the '{1}' group", user, wellKnownGroup.Name));
                    return true;
                }
            }
            catch (Exception ex)
            {
                log.Error("AddUserToGroup error", ex);
                return false;
            }
        }

        public bool CheckIfUserInGroup()
        {
            CheckDisposed();
            log.Debug(string.Format("Checking if the user '{0}' is a member of the '{1}' group...", user, wellKnownGroup.Name));
            if (!CheckInternalState())
                return false;

            try
            {
                // This read is not taken under syncRoot, so it may run at the same time as an add.
                var result = group.Members.Contains(user);
                log.Debug(string.Format("The user '{0}' is a valid member of the '{1}' group: '{2}'", user, wellKnownGroup.Name, result));
                return result;
            }
            catch (Exception ex)
            {
                log.Warn("CheckIfUserInGroup error", ex);
            }
            return false;
        }

        protected void CheckDisposed()
        {
            if (internalInitCompleteSignal == null)
                throw new ObjectDisposedException(nameof(LocalUserGroupManager));

        }

        protected virtual void OnInternalInitCompleted()
        {
            try
            {
                // The signal is set before the event, so handlers that call back into this class
                // do not wait on it. Dispose may close it meanwhile: that error is logged too.
                internalInitCompleteSignal?.Set();
                InternalInitCompleted?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                log.Warn("OnInternalInitCompleted error", ex);
            }
        }

        private bool CheckInternalState()
        {
            try
            {
                // If Dispose runs meanwhile, the signal is closed or null. The resulting exception
                // is caught below and gives false.
                if (!internalInitCompleteSignal.WaitOne(internalInitTimeout))
                {
                    log.Warn(string.Format("The init timeout '{0}' has expired", internalInitTimeout));
                    return false;
                }
                // Init sets the signal even after a failed lookup, so a null group or user here
                // means the lookup threw or found nothing.
                if (group == null || user == null)
                {
                    log.Warn(string.Format("An error occurred while init, the operation cannot be performed, group: '{0}', user: '{1}'", group,
                        user));
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                log.Warn("CheckInternalState error", ex);
            }
            return false;
        }

        private void InternalInitThroughThreadPool(string userNameOrSid)
        {
            try
            {
                // The constructor returns before the group and user are known. If queuing throws,
                // the signal is never set and each caller waits out the full timeout.
                ThreadPool.QueueUserWorkItem(_ =>
                {
                    log.Debug("Initializing the LocalUserGroupManager for the '" + wellKnownGroup.Name + "' group...");
                    try
                    {
                        localMachine = new PrincipalContext(ContextType.Machine);
                        group = GroupPrincipal.FindByIdentity(localMachine, wellKnownGroup.Sid);
                        // An empty string is treated like null and selects UserPrincipal.Current.
                        user = string.IsNullOrEmpty(userNameOrSid) ? UserPrincipal.Current : UserPrincipal.FindByIdentity(localMachine, userNameOrSid);
                        log.Debug(string.Format("{0} complete, user: '{1}'", nameof(InternalInitThroughThreadPool), user));
                    }
                    catch (Exception ex)
                    {
                        log.Error("InternalInitThroughThreadPool init error, user: '" + userNameOrSid + "'", ex);
                    }
                    finally
                    {
                        OnInternalInitCompleted();
                        // A manager disposed during the lookup releases what the lookup found.
                        if (internalInitCompleteSignal == null)
                            Dispose();
                    }
                });
            }
            catch (Exception ex)
            {
                log.Error("InternalInitThroughThreadPool thread pool error", ex);
            }
        }

        public class WellKnownGroup
        {
            /// <summary>
            /// The group is looked up by its SID. Name appears only in log messages.
            /// </summary>
            public static readonly WellKnownGroup HyperVAdmins = new WellKnownGroup("S-1-5-32-578", "Hyper-V Admins");

            /// <summary>
            /// The private constructor limits instances to the static fields declared in this
            /// class.
            /// </summary>
            private WellKnownGroup(string sid, string name)
            {
                Sid = sid;
                Name = name;
            }

            public string Name { get; private set; }
            public string Sid { get; private set; }
        }
    }
}
