namespace HADS
{
    using PelraRel.Physics;
    using PelraRel.Physics.Logging;

    /// <summary>
    /// LCSAFecDiagnostics class to manage the Downconvert daughtercard HW.
    /// </summary>
    public class LCSAFecDiagnostics : LogicalMeasHW
    {
        /// <summary>
        /// FPGA version of the control code in the SA FEC.
        /// </summary>
        public Latch LCFecFPGAVersion;

        /// <summary>
        /// Pull JTAG IO port on SA FEC low to enable programming of the supporting CPLD.
        /// </summary>
        public EepromLatch LCFecJTAGioPort;

        /// <summary>
        /// SA FEC ITS Bus Interface object to allow programming of the supporting FPGAs.
        /// </summary>
        protected ILBControl m_BusCtrl;

        /// <summary>
        /// Initializes a new instance of the LCSAFecDiagnostics class.
        /// </summary>
        public LCSAFecDiagnostics()
        {
        }

        /// <summary>
        /// Gets the control code version for the Downconvert daughtercard.
        /// </summary>
        public override ushort ControlCodeVersion
        {
            get
            {
                ushort lcFecFPGAVersionMinor = 0;

                // An unbound or missing latch reports version 0 instead of throwing.
                if (LCFecFPGAVersion != null && LCFecFPGAVersion.Bound)
                {
                    LCFecFPGAVersion.Get(ref lcFecFPGAVersionMinor);
                }

                return (lcFecFPGAVersionMinor);
            }
        }

        /// <summary>
        /// Bind latches to underlying control points.
        /// </summary>
        /// <param name="hdwMgr">Hardware Manager.</param>
        public override void Bind(HardwareManager hdwMgr)
        {
            // Bind the Latch objects
            LCFecFPGAVersion.Bind(hdwMgr);
            LCFecJTAGioPort.Bind(hdwMgr);

            // Bind to the appropriate bus control
            m_BusCtrl = hdwMgr.GetIlbController(this.Suffix) as ILBControl;
        }

        /// <summary>
        /// Initialize SA FEC diagnostics object. Currently nothing to do here.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// Check if the SA FEC can be programmed.
        /// </summary>
        /// <returns>TRUE if underlying hardware is programmable FALSE otherwise.</returns>
        public override bool IsProgramable()
        {
            // Programming needs both a JTAG-capable bus controller and a bound JTAG port latch;
            // Bind must have run first, or m_BusCtrl is null.
            return (this.m_BusCtrl.JTAGcapable() && LCFecJTAGioPort.Bound);
        }

        /// <summary>
        /// Update the software based on passed filename and path.
        /// </summary>
        /// <param name="srcFile">File and path to assembly being updated to.</param>
        public override void UpdateAssembly(string srcFile)
        {
            // When the board cannot be reached through JTAG, the base implementation handles the
            // update instead.
            if (IsProgramable())
            {
                // If we can actually reach FPGAs and they have EEPROM update processing the method
                this.m_BusCtrl.AssemblyUpdate(srcFile, LCFecJTAGioPort);
            }
            else
            {
                // Let our parent handle remaining cases (failures)
                base.UpdateAssembly(srcFile);
            }
        }
    }
}
