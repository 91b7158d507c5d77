/*
 * Runs one assembly update request in two steps that share state. Execute records the request's
 * Guid and builds the result: if the parameters are of the right type, it may program one target
 * first and then lists the targets. FireComplete later hands that stored result to the Complete
 * handler registered under the same Guid. Both target searches go through UpdateObjects, which
 * picks the FPGA update objects out of the hardware manager's logical hardware. Execute must run
 * before FireComplete, or the handler sees only an empty result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using HADS;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AssemblyUpdate
{
    /// <summary>
    /// Finds and updates the instrument's programmable assemblies, the FPGA update objects of the
    /// hardware manager. FindTargets lists each with its assembly name, FPGA code revision,
    /// hardware id and name; UpdateTarget loads DataFileName into the target named by
    /// TargetLocation, through the bus controller's JTAG port, and reports plainly when that
    /// target cannot be programmed. Complete carries the target list.
    /// </summary>
    public class AssemblyUpdateAlgorithm : PhysicsAlgorithm, IAssemblyUpdateEventsAlgorithm
    {
        /// <summary>
        /// Holds one Complete handler per request Guid; it is read and written under a lock on the
        /// dictionary itself.
        /// </summary>
        private readonly Dictionary<Guid, CompleteHandler> m_CompleteHandlers = new Dictionary<Guid, CompleteHandler>();

        /// <summary>
        /// Guid and result of the latest Execute. FireComplete reads both, so a second Execute
        /// before FireComplete replaces the first run's result.
        /// </summary>
        private Guid m_RunGuid = Guid.Empty;
        private CompleteEventArgs m_CompleteArgs;

        public AssemblyUpdateAlgorithm(PhysicsServer server)
            : base(server)
        {
        }

        public override void Execute(IPhysicsParameters parameters)
        {
            m_RunGuid = parameters.Guid;
            // A fresh result is made for each run. When the parameters are of another type it
            // stays empty, and FireComplete still sends it.
            m_CompleteArgs = new CompleteEventArgs();

            AssemblyUpdateParameters updateParameters = parameters as AssemblyUpdateParameters;
            if (updateParameters == null)
                return;

            m_CompleteArgs.CommandExecuted = updateParameters.Command;
            if (updateParameters.Command == CommandEnum.UpdateTarget)
                UpdateTarget(updateParameters);

            // The list is taken after any update attempt, whether it failed or not, so a client
            // gets the list for every command.
            m_CompleteArgs.TargetAssemblies = FindTargets();
        }

        /// <summary>
        /// Returns an empty list, not null, when there is no hardware manager, so callers can loop
        /// without a check.
        /// </summary>
        private static List<FPGAUpdate> UpdateObjects()
        {
            List<FPGAUpdate> targets = new List<FPGAUpdate>();
            HADS.HardwareManager hwMgr = HardwareFactory.Instance.HardwareManager;
            if (hwMgr == null)
                return targets;
            foreach (LogicalMeasHW hardware in hwMgr.LogicalHardwareObjects)
            {
                FPGAUpdate target = hardware as FPGAUpdate;
                if (target != null)
                    targets.Add(target);
            }
            return targets;
        }

        /// <summary>
        /// The 16-bit FPGA code version goes out as "00.00.HH.LL" (its two bytes in hex, the form
        /// the program reads; the two leading fields are always 00).
        /// </summary>
        private static ArrayList FindTargets()
        {
            ArrayList targets = new ArrayList();
            foreach (FPGAUpdate hardware in UpdateObjects())
            {
                ushort version = hardware.ControlCodeVersion;
                TargetAssembly target = new TargetAssembly();
                target.TargetHw = hardware.Name;
                target.TargetDescription = hardware.AssemblyName;
                target.TargetRevision = string.Format("00.00.{0:X2}.{1:X2}", version >> 8, version & 0xFF);
                target.TargetHardwareIdRev = hardware.HardwareId;
                // UpdateTarget matches on TargetSpecifier, so an entry from this list can be
                // passed back as TargetLocation.
                target.TargetSpecifier = hardware.Name;
                target.UpdateFormat = hardware.UpdateFormat();
                targets.Add(target);
            }
            return targets;
        }

        /// <summary>
        /// The checks run in order (target found, programmable, file present), and each failure
        /// reports one error and stops before anything is written. The first object whose Name
        /// equals the specifier is the one used.
        /// </summary>
        private void UpdateTarget(AssemblyUpdateParameters updateParameters)
        {
            TargetAssembly location = updateParameters.TargetLocation;
            FPGAUpdate hardware = null;
            if (location != null)
            {
                foreach (FPGAUpdate candidate in UpdateObjects())
                {
                    if (candidate.Name == location.TargetSpecifier)
                    {
                        hardware = candidate;
                        break;
                    }
                }
            }

            if (hardware == null)
            {
                insertError(ReportEnumType.eRequiredHardwareUnavailable, "AssemblyUpdateAlgorithm: no programmable assembly " + (location == null ? "" : location.TargetSpecifier));
                return;
            }
            if (!hardware.IsProgramable())
            {
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "AssemblyUpdateAlgorithm: " + hardware.Name + " cannot be programmed (no JTAG capable bus controller)");
                return;
            }
            if (string.IsNullOrEmpty(updateParameters.DataFileName) || !System.IO.File.Exists(updateParameters.DataFileName))
            {
                insertError(ReportEnumType.PE_INVALID_PARAMETER, "AssemblyUpdateAlgorithm: update file not found: " + updateParameters.DataFileName);
                return;
            }

            // An exception from programming becomes a reported error instead of ending Execute, so
            // the target list is still built afterwards.
            try
            {
                hardware.UpdateAssembly(updateParameters.DataFileName);
            }
            catch (Exception e)
            {
                insertError(ReportEnumType.HARDWARE_SETUP_ERROR, "AssemblyUpdateAlgorithm: " + hardware.Name + ": " + e.Message);
            }
        }

        public override void FireComplete()
        {
            // Falls back to an empty result when Execute has not run.
            CompleteEventArgs args = m_CompleteArgs ?? new CompleteEventArgs();
            args.setInformation(HadsErrorBuilder.Instance.PhysicsInformation);
            CompleteHandler handler;
            lock (m_CompleteHandlers)
            {
                // The handler is fetched under the lock but called outside it, so other threads
                // can add or remove handlers while it runs.
                m_CompleteHandlers.TryGetValue(m_RunGuid, out handler);
            }
            if (handler != null)
                handler(this, args);
        }

        #region IAssemblyUpdateEventsAlgorithm

        public void AddCompleteEventHandler(CompleteHandler d, Guid guid)
        {
            // Replaces any handler already stored for this Guid.
            lock (m_CompleteHandlers) { m_CompleteHandlers[guid] = d; }
        }

        public void RemoveCompleteEventHandler(CompleteHandler d, Guid guid)
        {
            // Removes by Guid alone; d is not compared.
            lock (m_CompleteHandlers) { m_CompleteHandlers.Remove(guid); }
        }

        #endregion
    }
}
