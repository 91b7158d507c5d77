/*
 * Maps family names to model strings and back, and reads a serial number from flash, all through a
 * lazily created shared instance. The two maps are not inverses of each other: several models fall
 * into one family, and models such as N9020B have no entry in the family-to-model direction. The
 * HardwareManagerFlash is created only inside GetModelSerialNumber, so IsReadDataFromFlashSuccess
 * must come after a call to it.
 */
namespace PelraRel.Physics
{
	using System.IO.Ports;

	public class PhysicsModelFamilyConverter
	{
		private static PhysicsModelFamilyConverter m_Instance;
		private HardwareManagerFlash                 _hardwareManager = null;

		private PhysicsModelFamilyConverter()
		{
		}

		/// <summary>
		/// The instance is created on the first read of this property and reused afterwards.
		/// </summary>
		public static PhysicsModelFamilyConverter Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = new PhysicsModelFamilyConverter();
				}
				return m_Instance;
			}
		}

		/// <summary>
		/// Works as an exact-match chain. A null or unknown family returns null; for example, "PXA"
		/// gives "N9030A".
		/// </summary>
		public string GetModelFromFamily(string family)
		{
			string model = null;
			if (family != null)
			{
				if (family.CompareTo("MXA") == 0)
				{
					model = "N9020A";
				}
				else if (family.CompareTo("EXA") == 0)
				{
					model = "N9010A";
				}
				else if (family.CompareTo("PXA") == 0)
				{
					model = "N9030A";
				}
				else if (family.CompareTo("UXA") == 0)
				{
					model = "N9040B";
				}
				else if (family.CompareTo("CXA") == 0)
				{
					model = "N9000A";
				}
				else if (family.CompareTo("CXA_m") == 0) // new for some CXA models
				{
					model = "M9290A";
				}
				else if (family.CompareTo("MXE") == 0)
				{
					model = "N9038A";
				}
				else if (family.CompareTo("EXT") == 0)
				{
					model = "E6607A";
				}
				else if (family.CompareTo("XA") == 0)
				{
					model = "N90X0A";
				}
				else if (family.CompareTo("PXE") == 0)
				{
					model = "N9048B";
				}
			}
			return model;
		}

		public string GetFamilyFromModel(string model)
		{
			string family = null;
			if (model != null)
			{
				// A model not listed here leaves family null. Several models share one family; for
				// example, N9020A, N9020B and CPA all give MXA.
				switch (model)
				{
					case "N9010A":
					case "N9010B":
					case "SPN9003A":
					case "SPN9026A":
					case "N8973B":
					case "N8974B":
					case "N8975B":
					case "N8976B":
						family = "EXA";
						break;

					case "N9020A":
					case "N9020B":
					case "N9020N":
					case "N9021B":
					// The program's own model (ConstructHadsConfig's CPA): CPAAnalyzer.CreatePhysics
					// builds the same hardware under this family's model number.
					case "CPA":
						family = "MXA";
						break;

					case "N9030A":
					case "N9030B":
						family = "PXA";
						break;

					case "N9040B":
					case "N9041B":
						family = "UXA";
						break;

					case "N9000A":
					case "N9000B":
						family = "CXA";
						break;

					case "M9290A":
						family = "CXA_m"; // new for some CXA models
						break;

					case "E6607A":
					case "E6607B":
					case "E6607C":
					case "E66XXA":     // this will be used for EXT Mock
						family = "EXT";
						break;

					case "N9038A":
					case "N9038B":
						family = "MXE";
						break;

					case "N90X0A":
						family = "XA";
						break;

					case "N9048B":
						family = "PXE";
						break;
				}
			}

			return family;
		}

		public string GetModelSerialNumber()
		{
			if (_hardwareManager == null)
				_hardwareManager = new HardwareManagerFlash();
			// A null result from the flash read is returned as an empty string.
			return _hardwareManager.ReadSerialNumber() ?? string.Empty;
		}

		public string GetVersion()
		{
			// Returns a fixed value; it is not read from hardware.
			return 3637.ToString();
		}

        public bool IsReadDataFromFlashSuccess()
        {
            return _hardwareManager.IsReadDataFromFlashSuccess();
        }
	}
}
