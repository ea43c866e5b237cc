using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using Common.Interfaces;
using log4net;

namespace Common.Managers.UserActivity
{
    /// <summary>
    /// An immutable closed interval. Zero (default, with both ends DateTime.MinValue) serves as the
    /// "no interval" marker.
    /// </summary>
    internal struct ActivityTimeSpan
    {
        public static readonly ActivityTimeSpan Zero;
        public DateTime Start { get; }
        public DateTime End { get; }
        public TimeSpan Elapsed => End - Start;

        public ActivityTimeSpan(DateTime start, DateTime end)
        {
            this.Start = start;
            this.End = end;
        }

        public static bool operator ==(ActivityTimeSpan a1, ActivityTimeSpan a2)
        {
            return a1.Start == a2.Start && a1.End == a2.End;
        }

        public static bool operator !=(ActivityTimeSpan a1, ActivityTimeSpan a2)
        {
            return !(a1 == a2);
        }

        public override bool Equals(object obj)
        {
            if (obj is ActivityTimeSpan ats)
                return this == ats;

            return false;
        }

        public override int GetHashCode()
        {
            // Spans that are equal have equal hashes, as == and Equals need.
            return Start.GetHashCode() ^ End.GetHashCode();
        }
    }

    /// <summary>
    /// UserActivityManager provides the user activity sending via IStatistics interface.
    /// </summary>
    public class UserActivityManager : IDisposable, IUserActivityManager
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly string activityName;
        private readonly IStatistics stats;

        /// <summary>
        /// At most one of the two is running at a time, because every switch goes through
        /// SwitchActivity.
        /// </summary>
        private readonly UserActivity active;
        private readonly UserActivity idle;

        private Timer watchIdleTimer;
        private TimeSpan watchIdleTimeout;

        /// <summary>
        /// The timer's callback runs on a pool thread: the states and the timer change under this lock.
        /// </summary>
        private readonly object syncRoot = new object();

        /// <summary>
        /// Constructs UserActivityManager.
        /// </summary>
        public UserActivityManager(IStatistics statistics, 
                                   string activityName, 
                                   TimeSpan? minLoggingThresholdOfUserActivity = null,
                                   TimeSpan? minLoggingThresholdOfUserIdle = null)
        {
            this.stats = statistics;
            this.activityName = activityName;

            // A null threshold means zero, so any interval longer than zero is reported.
            this.active = new UserActivity("active", minLoggingThresholdOfUserActivity ?? TimeSpan.Zero); 
            this.idle = new UserActivity("idle", minLoggingThresholdOfUserIdle ?? TimeSpan.Zero);
        }

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns early when no idle watch was started, so then Stop and its final send do not run
        /// from Dispose. The finalizer path only clears the field.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (this.watchIdleTimer == null) return; 
            if (disposing)
            {
                this.Stop();
            }

            this.watchIdleTimer = null;
        }

        ~UserActivityManager()
        {
            this.Dispose(false);
        }

        #endregion

        /// <summary>
        /// Report that the user is activate.
        /// </summary>
        public void Activate()
        {
            // SwitchActivity returns true only when idle was running. So the timer is re-armed on
            // leaving idle, while during activity the callback reschedules itself.
            lock (this.syncRoot)
            {
                if (this.SwitchActivity(this.active) && this.watchIdleTimer != null)
                {
                    this.watchIdleTimer.Change(this.watchIdleTimeout, Timeout.InfiniteTimeSpan);
                }
            }
        }

        /// <summary>
        /// Report that the user is idle.
        /// </summary>
        public void Idle()
        {
            lock (this.syncRoot)
            {
                this.SwitchActivity(this.idle);
            }
        }

        /// <summary>
        /// Stop the active user activity.
        /// </summary>
        public void Stop()
        {
            log.Debug("Stopping the UserActivityManager");

            lock (this.syncRoot)
            {
                // No new active state
                this.SwitchActivity(null);

                // The timer is disposed after the final send.
                this.watchIdleTimer?.Dispose();
                this.watchIdleTimer = null;
            }

            log.Debug("The UserActivityManager was stopped");
        }

        /// <summary>
        /// Rejects negative, zero and over-Int32.MaxValue ms timeouts, the range a Timer accepts.
        /// Returns false if already watching, and the new timeout is then ignored.
        /// </summary>
        public bool WatchIdle(TimeSpan idleTimeout)
        {
            var ms = (long)idleTimeout.TotalMilliseconds;
            if (ms < 0 || ms > Int32.MaxValue || idleTimeout == TimeSpan.Zero)
            {
                log.Error($"Call {nameof(WatchIdle)} with invalid timeout: {idleTimeout}.");
                throw new ArgumentOutOfRangeException(nameof(idleTimeout), "The value of timeout is negative or zero or is greater than Int32.MaxValue milliseconds.");
            }

            lock (this.syncRoot)
            {
                if (this.watchIdleTimer != null)
                    return false;

                // One-shot timer with an infinite period. The callback re-arms it itself.
                this.watchIdleTimer = new Timer(WatchIdleCallback, null, idleTimeout, Timeout.InfiniteTimeSpan);
                this.watchIdleTimeout = idleTimeout;
                return true;
            }

            void WatchIdleCallback(object _)
            {
                lock (this.syncRoot)
                {
                    // A callback already due when Stop ran finds the watch over.
                    if (this.watchIdleTimer == null)
                        return;

                    // The active state's lastTime is refreshed on every Activate call, so this
                    // measures the time since the last Activate, or since construction if there was
                    // none.
                    var elapsed = this.active.GetElapsedFromLastTime();
                    if (elapsed >= idleTimeout) // when the user is idle
                    {
                        if (!this.idle.IsRunning) // if the idle state is not switched
                        {
                            this.SwitchActivity(this.idle, true);
                        }
                    }
                    else
                    {
                        // Fires again when the rest of the timeout is used up, e.g. a 60 s timeout
                        // with 45 s elapsed re-arms for 15 s.
                        this.watchIdleTimer.Change(idleTimeout - elapsed, Timeout.InfiniteTimeSpan);
                    }
                }
            }
        }

        /// <summary>
        /// Sends each closed interval at most once, because SwitchTo clears IsSent when it closes a
        /// new one. Intervals under the threshold or of zero length are not sent.
        /// </summary>
        private void SendActivity(UserActivity activity)
        {
            if (activity.IsSent)
                return;

            if (activity.ElapsedMoreThanThreshold)
            {
                var ats = activity.LastActivityTimeSpan;
                log.Debug($"Sending activity [type: {activity.Type}, elapsed: {ats.Elapsed}]");
                this.stats.SendActivity(this.activityName, this.activityName, ats.Start, ats.End, activity.Type);
                activity.MarkAsSent();
            }
        }

        /// <summary>
        /// Switches the active state if needed.
        /// </summary>
        /// <param name="to">The state to switch to. Null for send only, if other states are not running.</param>
        /// <returns>True if the state was switched.</returns>
        private bool SwitchActivity(UserActivity to, bool byTimer = false)
        {
            if (to == null)
            {
                // Closes both states, merges a pending interval and sends whatever each one holds.
                this.active.SwitchTo(null);
                this.idle.SwitchTo(null);
                if (this.active.HasPendingMerge)
                    this.active.MergeLastIntervals();
                if (this.idle.HasPendingMerge)
                    this.idle.MergeLastIntervals();

                this.SendActivity(this.active);
                this.SendActivity(this.idle);
                return false;
            }

            if (byTimer)
            {
                // Forced transition to idle. Idle needs no merge, because it is already fixed;
                // active merges a pending interval before it is reported.
                this.active.SwitchTo(this.idle);
                if (this.active.HasPendingMerge)
                    this.active.MergeLastIntervals();
                this.SendActivity(this.active); // Report active, because active state is fixed
                return true;
            }

            // The state being left is always the other one.
            var from = to == this.active ? this.idle : this.active;

            // True only when the state being left was running, i.e. an interval was just closed.
            if (from.SwitchTo(to))
            {
                // If we change the current state the from is in due state, then we shall merge its last intervals.
                // Because the several intervals of from state can be presents.
                if (from.HasPendingMerge)
                {
                    from.MergeLastIntervals();
                }

                if (to.ElapsedMoreThanThreshold)
                {
                    // If we need sending from state, then we send them both.
                    if (from.ElapsedMoreThanThreshold)
                    {
                        this.SendActivity(to);
                    }
                    else
                    {
                        // We need merge the last intervals, so we wait for it
                        to.MarkAsPendingMerge();
                    }
                }

                return true;
            }

            return false;
        }
    }
}
