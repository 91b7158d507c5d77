using System;
using System.Collections.Generic;
using HADS;
using PelraRel.Physics;
using PelraRel.Physics.Roles;

namespace PelraRel.SAPhysics.Alignment
{
    /// <summary>
    /// Base of the alignment algorithms. The physics server runs one through Execute(parameters)
    /// between PreExecute and PostExecute; the derived alignment does its work in Execute(),
    /// bracketed by RunBegin and RunEnd, which fire the Begin and End events of the request. Its
    /// group, name and when it runs (align all now, power up, scheduled) come from its attributes.
    /// </summary>
    public abstract class AlignmentAlgorithm : PhysicsAlgorithm, IPhysicsAlignmentAlgorithm, IAlignmentEventsAlgorithm
    {
        protected HADS.HardwareManager m_hwMgr;
        protected global::StatusReporter m_StatusReporter;

        /// <summary>The parameters of the run in progress.</summary>
        protected IPhysicsParameters m_Parameters;

        /// <summary>The Guid of the last run's parameters; Complete goes to its handler.</summary>
        private Guid m_RunGuid = Guid.Empty;

        private TimeTemperatureSetStamp m_DateTimeAndTempOfLastAlignment = new TimeTemperatureSetStamp();

        private Dictionary<Guid, EventHandler> m_BeginHandlers = new Dictionary<Guid, EventHandler>();
        private Dictionary<Guid, EventHandler> m_EndHandlers = new Dictionary<Guid, EventHandler>();
        private Dictionary<Guid, CompleteEventHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteEventHandler>();

        protected AlignmentAlgorithm(PhysicsServer server)
            : base(server)
        {
            m_hwMgr = HardwareFactory.Instance.HardwareManager;
            m_StatusReporter = global::StatusReporter.Instance;
        }

        /// <summary>
        /// Time and temperatures of the last successful run of this alignment; Time stays
        /// DateTime.MinValue while it has never run.
        /// </summary>
        public TimeTemperatureSetStamp DateTimeAndTempOfLastAlignment
        {
            get { return m_DateTimeAndTempOfLastAlignment; }
            protected set { m_DateTimeAndTempOfLastAlignment = value; }
        }

        #region Execution

        public override void Execute(IPhysicsParameters parameters)
        {
            m_Parameters = parameters;
            m_RunGuid = parameters.Guid;
            try
            {
                Execute();
            }
            finally
            {
                m_Parameters = null;
            }
        }

        /// <summary>
        /// The alignment itself.
        /// </summary>
        public abstract void Execute();

        /// <summary>
        /// Starts the alignment run: fires Begin. Returns false when the run was aborted, in which
        /// case the caller skips the work (and still calls RunEnd).
        /// </summary>
        protected bool RunBegin()
        {
            FireHandler(m_BeginHandlers);
            return !m_currentAbortHandler.abortRequested();
        }

        /// <summary>
        /// Ends the alignment run: fires End.
        /// </summary>
        protected void RunEnd()
        {
            FireHandler(m_EndHandlers);
        }

        /// <summary>
        /// Records now as the time of the last alignment and lets the alignment store it.
        /// </summary>
        protected void UpdateDateTimeAndTempOfLastAlignment()
        {
            m_DateTimeAndTempOfLastAlignment.Time = DateTime.Now;
            SetCurrentDateTimeAndTemperature();
        }

        /// <summary>
        /// Stores the time (and temperature) of the alignment just done where the alignment keeps
        /// it, e.g. its cal file. Nothing by default.
        /// </summary>
        protected virtual void SetCurrentDateTimeAndTemperature()
        {
        }

        public override void FireComplete()
        {
            CompleteEventArgs args = new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteEventHandler handler = null;
            lock (m_CompleteHandlers)
            {
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        private void FireHandler(Dictionary<Guid, EventHandler> handlers)
        {
            if (m_Parameters == null)
                return;
            EventHandler handler = null;
            lock (handlers)
            {
                handlers.TryGetValue(m_Parameters.Guid, out handler);
            }
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region IPhysicsAlignmentAlgorithm

        public string AlignmentGroup()
        {
            AlignmentGroupAttribute group = (AlignmentGroupAttribute)Attribute.GetCustomAttribute(GetType(), typeof(AlignmentGroupAttribute));
            return group != null ? group.Group : string.Empty;
        }

        public string AlignmentName()
        {
            AlignmentNameAttribute name = (AlignmentNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(AlignmentNameAttribute));
            return name != null ? name.Name : GetType().Name;
        }

        public bool IsAlignAllNow()
        {
            AlignAllNowAttribute attribute = (AlignAllNowAttribute)Attribute.GetCustomAttribute(GetType(), typeof(AlignAllNowAttribute));
            return attribute != null && attribute.Enabled;
        }

        public bool IsPowerUpAlign()
        {
            PowerUpAlignAttribute attribute = (PowerUpAlignAttribute)Attribute.GetCustomAttribute(GetType(), typeof(PowerUpAlignAttribute));
            return attribute != null && attribute.Enabled;
        }

        public bool IsScheduledAlignment()
        {
            ScheduledAlignmentAttribute attribute = (ScheduledAlignmentAttribute)Attribute.GetCustomAttribute(GetType(), typeof(ScheduledAlignmentAttribute));
            return attribute != null && attribute.Enabled;
        }

        public bool AlignmentRequired(ITimeTemperatureStamp stamp)
        {
            return CheckAlignmentRequirements(new TimeTemperatureSetStamp(stamp));
        }

        /// <summary>
        /// True when this alignment must run at the time and temperatures of ttStamp: by default
        /// when it has never run.
        /// </summary>
        public virtual bool CheckAlignmentRequirements(TimeTemperatureSetStamp ttStamp)
        {
            return m_DateTimeAndTempOfLastAlignment.Time == DateTime.MinValue;
        }

        /// <summary>
        /// Names of the alignments that must run with this one; none by default.
        /// </summary>
        public virtual string CoupledAlignments()
        {
            return string.Empty;
        }

        #endregion

        #region IAlignmentEventsAlgorithm

        public void AddBeginEventHandler(EventHandler d, Guid guid)
        {
            lock (m_BeginHandlers) { m_BeginHandlers[guid] = d; }
        }

        public void RemoveBeginEventHandler(EventHandler d, Guid guid)
        {
            lock (m_BeginHandlers) { m_BeginHandlers.Remove(guid); }
        }

        public void AddEndEventHandler(EventHandler d, Guid guid)
        {
            lock (m_EndHandlers) { m_EndHandlers[guid] = d; }
        }

        public void RemoveEndEventHandler(EventHandler d, Guid guid)
        {
            lock (m_EndHandlers) { m_EndHandlers.Remove(guid); }
        }

        public void AddCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid)
        {
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
