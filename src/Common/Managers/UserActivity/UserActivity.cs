/*
 * Records the intervals of one user activity type with a stopwatch. SwitchTo stops this activity
 * if it is running, stores the elapsed time as the last interval and keeps the one before it as
 * previous. It then starts the target activity and refreshes the target's last-touched time.
 * MergeLastIntervals joins the previous and last intervals into one span. The IsSent and
 * HasPendingMerge flags let the caller decide when an interval is reported.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using log4net;

namespace Common.Managers.UserActivity
{
    internal class UserActivity
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly TimeSpan loggingThreshold;
        private readonly Stopwatch watcher = new Stopwatch();

        private ActivityTimeSpan previous;
        private ActivityTimeSpan last;

        /// <summary>
        /// A zero threshold still needs a positive interval, so an empty or never-set last interval
        /// is never reported.
        /// </summary>
        public bool ElapsedMoreThanThreshold => TimeSpan.Zero < this.last.Elapsed && this.last.Elapsed >= this.loggingThreshold;

        private DateTime lastTime;

        public bool IsRunning => this.watcher.IsRunning;
        public bool IsSent { get; private set; }
        public ActivityTimeSpan LastActivityTimeSpan => this.last;

        public string Type { get; }

        public bool HasPendingMerge { get; private set; }

        public UserActivity(string type, TimeSpan loggingThreshold)
        {
            this.lastTime = DateTime.UtcNow;
            this.Type = type;
            this.loggingThreshold = loggingThreshold;
        }

        public TimeSpan GetElapsedFromLastTime()
        {
            return DateTime.UtcNow - this.lastTime;
        }

        public void MarkAsPendingMerge()
        {
            this.HasPendingMerge = true;
        }

        public void MarkAsSent()
        {
            this.IsSent = true;
        }

        public ActivityTimeSpan MergeLastIntervals()
        {
            // Merging spans the gap between the two intervals. For example, previous 10:00–10:05
            // and last 10:07–10:09 become 10:00–10:09. If either interval is Zero, last is kept as
            // it is.
            this.last = (this.previous != ActivityTimeSpan.Zero && this.last != ActivityTimeSpan.Zero)
                ? new ActivityTimeSpan(this.previous.Start, this.last.End)
                : this.last;

            this.previous = ActivityTimeSpan.Zero;
            this.HasPendingMerge = false;
            return this.last;
        }

        /// <summary>
        /// Switches from current activity to another one.
        /// </summary>
        /// <param name="activity">The new activity (to activate)</param>
        /// <returns>True if the from state was switched off, otherwise false.</returns>
        public bool SwitchTo(UserActivity activity)
        {
            var switched = false;

            if (this.IsRunning)
            {
                this.watcher.Stop();

                // It shall be before last
                this.previous = this.last;
                // The start is reconstructed as now minus the stopwatch time, because only the
                // duration is measured.
                this.last = new ActivityTimeSpan(DateTime.UtcNow - this.watcher.Elapsed, DateTime.UtcNow);

                this.watcher.Reset();

                this.IsSent = false;
                switched = true;
            }

            if (activity != null)
            {
                // The target's last-touched time is refreshed even if it is already running; the
                // idle watcher measures inactivity from this value.
                activity.lastTime = DateTime.UtcNow;

                if (!activity.IsRunning)
                {
                    activity.watcher.Start();
                    log.Debug($"The user is {activity.Type}");
                }
            }

            return switched;
        }
    }
}
