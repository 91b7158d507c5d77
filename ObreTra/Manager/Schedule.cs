/*
 * Runs a list of actions on a repeating thread-pool timer that fires immediately and then every
 * interval. Each action's exception is caught on its own, so one failure does not stop the rest.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace ObreTra.Manager
{
    internal class Schedule
    {
        public Schedule(string name, TimeSpan timeSpan, Action action)
        {
            Name = name;
            // The interval is truncated to whole milliseconds, so a 1.5-second span gives 1500.
            Interval = (int)(timeSpan.TotalMilliseconds);
            Actions = new List<Action> { action };
            // The timer is kept in a property, so it stays reachable for as long as the Schedule
            // is.
            Timer = new Timer(ExecuteActions, null, 0, Interval);
        }

        public string Name { get; set; }

        public Timer Timer { get; private set; }

        public int Interval { get; private set; }

        public List<Action> Actions { get; private set; }

        private void ExecuteActions(object state)
        {
            Actions.ForEach(i =>
            {
                try
                {
                    i();
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                }
            });
        }
    }
}
