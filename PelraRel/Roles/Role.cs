using System.Runtime.Serialization;

namespace Roles
{
    /// <summary>
    /// A role gathers the hardware objects one job needs (Bind looks them up by name in the
    /// hardware manager) and can save its settings to RoleState and recall them later.
    /// </summary>
    public abstract class Role
    {
        /// <summary>True when Bind found the hardware the role needs.</summary>
        public bool ValidHardware { get; protected set; }

        /// <summary>The settings SaveRoleState stored, read back by RecallRoleState.</summary>
        protected SerializationInfo RoleState { get; set; }

        public abstract void Bind(HADS.HardwareManager hwMgr);

        public abstract void Init();

        public abstract void Shutdown();

        public abstract void SaveRoleState();

        public abstract void RecallRoleState();

        /// <summary>
        /// Reports that hardware a role method needs was not bound: method names the caller,
        /// hardware the missing part.
        /// </summary>
        protected void ReportMissingHardware(string method, string hardware)
        {
            PelraRel.Physics.HadsErrorBuilder.Instance.insertReport(PelraRel.Physics.ReportEnumType.eRequiredHardwareUnavailable,
                method + ": " + hardware + " is not available");
        }
    }
}
