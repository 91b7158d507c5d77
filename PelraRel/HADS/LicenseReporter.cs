/*
 * Looks up a hardware object by name and files a NoObject construction report under the board name
 * when it is missing. Bind resolves the name, and Init, which must run after Bind, checks the
 * result.
 */
namespace HADS
{

    using PelraRel.Physics;

    public class LicenseReporter : LogicalMeasHW
    {
        private string m_LicenseDependentLHWOName;
        private object m_LicenseDependentLHWO;
        private string m_BoardName;

        public LicenseReporter()
        {
            m_LicenseDependentLHWOName = null;
            m_BoardName = null;
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The key is the name, an underscore, then the inherited Suffix; for name X and suffix
            // 2 it asks for X_2. LicenseDependentLHWO must be set before Bind runs.
            m_LicenseDependentLHWO = hwMgr.GetHardware
                                        (string.Format("{0}_{1}", m_LicenseDependentLHWOName, Suffix));
        }

        public override bool ReBind(HardwareManager hwMgr)
        {
            Bind(hwMgr);
            // Always returns true, whatever the lookup found; only Init reports a missing object.
            return true;
        }

        public override void Init()
        {
            // Report no object error if the item is not in the hardware list
            if (m_LicenseDependentLHWO == null)
            {
                HadsErrorBuilder.Instance.insertConstructionReport(ReportEnumType.NoObject, m_BoardName);
            }
        }

        public override void ReInit()
        {
            Init();
        }

        #region Properties

        /// <summary>
        /// Holds the name used for the lookup, not the object that was found.
        /// </summary>
        public string LicenseDependentLHWO
        {
            get
            {
                return m_LicenseDependentLHWOName;
            }
            set
            {
                m_LicenseDependentLHWOName = value;
            }
        }

        public string BoardName
        {
            get
            {
                return m_BoardName;
            }
            set
            {
                m_BoardName = value;
            }
        }
        #endregion

    }
}
