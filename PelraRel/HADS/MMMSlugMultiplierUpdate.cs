using System;
using System.IO;


namespace HADS
{
	/// <summary>
	/// Programs the slug multiplier FPGA over JTAG and writes the multiboot header and default
	/// image to EEPROM.
	/// </summary>
	public class MMMSlugMultiplierUpdate : FPGAUpdate
	{
        #region Hardware

        public EepromLatch m_MultibootHeaderConfig;
        public EepromLatch m_DefaultImage;
        #endregion

        #region Public

        public override void Bind(HardwareManager hardwareManager)
		{
            m_JTAGPort.Bind(hardwareManager);
            m_FPGAVersion.Bind(hardwareManager);

            m_MultibootHeaderConfig.Bind(hardwareManager);
            m_DefaultImage.Bind(hardwareManager);

        }

		public override bool IsProgramable()
		{
			bool val = false;
			if (m_JTAGPort != null && m_JTAGPort.Bound)
			{
				val = true;
			}
			return val;
		}

		public override UInt16 ControlCodeVersion
		{
			get
			{
				UInt16 valControlCodeVersion = 0;
				if (m_FPGAVersion != null && m_FPGAVersion.Bound)
				{
					m_FPGAVersion.Get(ref valControlCodeVersion);
				}
				return valControlCodeVersion;
			}
		}

		/// <summary>
		/// Does nothing when JTAG is unbound. Failures of the JTAG write are passed on to the
		/// caller. A missing source file still throws from ReadAllBytes,
		/// because the read is outside the try.
		/// </summary>
		public override void UpdateAssembly(string srcFile)
		{
			if (IsProgramable())
			{
				byte[] jicFile = File.ReadAllBytes(srcFile);    // Read byte image
				int jicLen = jicFile.Length;
				// Write to HAL to perform SlugFPGA upgrade
				try
				{
                    if (!m_JTAGPort.Set(jicLen, jicFile, 0))
                        throw new Exception("Could not write to JTAG");
                }
				catch (Exception ex)
				{
					// Catch any error from SlugFPGA upgrade...
					string s = ex.Message;
					throw;
                }
				
			}
		}

        /// <summary>
        /// The whole file is written at offset 0 in one Set call. Write errors are passed on to the
        /// caller.
        /// </summary>
        public void UpdateMultibootHeader(string srcFile)
        {
            if (m_MultibootHeaderConfig != null && m_MultibootHeaderConfig.Bound)
                {
                    byte[] eepromFile = File.ReadAllBytes(srcFile);    // Read byte image
                    int eepromLen = eepromFile.Length;
                
                try
                {
                    m_MultibootHeaderConfig.Set(eepromLen, eepromFile, 0);
                }
                catch (Exception ex)
                {
                    // Catch any error ...
                    string s = ex.Message;
                    throw;
                }
            }
        }

        public void UpdateDefaultImage(string srcFile)
        {
            if (m_DefaultImage != null && m_DefaultImage.Bound)
            {
                byte[] eepromFile = File.ReadAllBytes(srcFile);    // Read byte image
                int eepromLen = eepromFile.Length;

                try
                {
                    m_DefaultImage.Set(eepromLen, eepromFile, 0);
                }
                catch (Exception ex)
                {
                    // Catch any error ...
                    string s = ex.Message;
                    throw;
                }
            }
        }
        public override string UpdateFormat()
		{
			return "bit";
		}
		#endregion
	}
}
