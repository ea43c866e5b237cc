/*
 * Tracks user activity: activate, idle, stop, and idle watching with a timeout.
 */
using System;

namespace Common.Interfaces
{
    public interface IUserActivityManager
    {
        void Activate();
        void Idle();
        void Stop();
        bool WatchIdle(TimeSpan idleTimeout);
    }
}
