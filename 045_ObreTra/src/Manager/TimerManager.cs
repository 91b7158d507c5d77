using System;
using System.Collections.Generic;

namespace ObreTra.Manager
{
    /// <summary>
    /// Keeps the periodic tasks of the program: each interval has one Schedule (one timer), and
    /// tasks added with an interval that already has a Schedule join its action list.
    /// </summary>
    internal class TimerManager
    {
        private static readonly object locker = new object();
        private static TimerManager instance;

        private readonly Dictionary<int, Schedule> m_schedules = new Dictionary<int, Schedule>();

        private TimerManager()
        {
        }

        public static TimerManager Instance
        {
            get
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new TimerManager();
                    }
                    return instance;
                }
            }
        }

        /// <summary>
        /// Runs action every timeSpan, starting at once.
        /// </summary>
        public void AddSchedule(Action action, TimeSpan timeSpan)
        {
            int interval = (int)timeSpan.TotalMilliseconds;
            lock (locker)
            {
                Schedule schedule;
                if (m_schedules.TryGetValue(interval, out schedule))
                {
                    lock (schedule.Actions)
                    {
                        schedule.Actions.Add(action);
                    }
                }
                else
                {
                    m_schedules.Add(interval, new Schedule(interval + "ms", timeSpan, action));
                }
            }
        }
    }
}
