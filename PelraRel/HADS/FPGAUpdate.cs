using System;


namespace HADS
{
	/// <summary>
	/// Logical hardware for updating FPGA assemblies through the bus controller's JTAG port
	/// </summary>
	
	public class FPGAUpdate : LogicalMeasHW
	{
		public EepromLatch m_JTAGPort;

		public Latch m_FPGAVersion;

		// Use AssemblyName to find the FPGA assembly hardware
		public String AssemblyName;

		// Use AssemblyIdentifier for not FPGA assemblies to look for their former place in
		// the m_EEpromAssemVersions
		public String AssemblyIdentifier;

		public String HardwareId;

		protected bool m_IsProgramable;

		// bus controller hardware bound
		protected ILBControl m_BusCtrl = null;

		public FPGAUpdate()
		{
			m_BusCtrl = null;
			m_IsProgramable = false;
		}

		// retrieve FPGA controll code version
		public override System.UInt16 ControlCodeVersion
		{
			get { 
				ushort readback = 0;

				if (m_FPGAVersion != null && m_FPGAVersion.Bound)
					m_FPGAVersion.Get(ref readback);
				return readback;
			}
		}

		public override void Bind(HardwareManager hardwareManager)
		{

			if (m_JTAGPort != null) 
			{
				m_JTAGPort.Bind(hardwareManager);
			}
			if (m_FPGAVersion != null)
				m_FPGAVersion.Bind(hardwareManager);

			// bus controller binding
			m_BusCtrl = hardwareManager.GetIlbController(Suffix) as ILBControl;
		}

		public override void Init()
		{
			if ((m_BusCtrl != null) && (m_JTAGPort != null))
			{
				// is the bus controller JTAG capable and bound with JTAG
				m_IsProgramable = (m_BusCtrl.JTAGcapable() && m_JTAGPort.Bound);
			}
		}

		public override bool IsProgramable()
		{
			return m_IsProgramable;
		}

		public override void UpdateAssembly(string sourceFile)
		{
			if (m_IsProgramable)
			{
				m_BusCtrl.AssemblyUpdate(sourceFile, m_JTAGPort);
			}
			else
			{
				base.UpdateAssembly(sourceFile);
			}
		}
	}
}
