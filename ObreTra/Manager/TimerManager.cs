using System;
using System.Collections.Generic;

namespace ObreTra.Manager
{
    /// <summary>
    /// Keeps the periodic tasks of the program: each task added gets its own Schedule (one timer,
    /// first run at once), held here so its timer stays alive.
    /// </summary>
    internal class TimerManager
    {
        private static readonly object locker = new object();
        private static TimerManager instance;

        private readonly List<Schedule> m_schedules = new List<Schedule>();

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
            lock (locker)
            {
                m_schedules.Add(new Schedule("Schedule" + (m_schedules.Count + 1), timeSpan, action));
            }
        }
    }
}
