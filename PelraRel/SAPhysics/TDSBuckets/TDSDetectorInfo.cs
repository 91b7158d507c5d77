/*
 * Holds the settings of one EMI detector (mode, dwell time, buffer size and an enable flag) as a
 * serializable value object. It starts as an enabled Peak detector with a dwell time of 50e-3.
 * Equality, hashing and the line-based text form all cover the same four fields under the same
 * names. Clone gives an independent copy because no field is a reference.
 */
using System;
using System.Globalization;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// The class ITDSDetectorInfoInterface asks to be made from it: one EMI detector of a TDS
    /// measurement. Starting values are the interface's RequestInitString values. ToString writes one
    /// "name=value" line per setting and ParsePropertyFromString reads one such pair back.
    /// </summary>
    [Serializable]
    public class TDSDetectorInfo : ITDSDetectorInfoInterface, ICloneable
    {
        private EMIDetector m_DetectorMode = EMIDetector.Peak;
        private double m_DwellTime = 50e-3;
        /// <summary>
        /// The buffer size is a double, so like DwellTime it is written with "R" and read with
        /// double.Parse. The default dwell time of 50e-3 writes as DwellTime=0.05.
        /// </summary>
        private double m_DetectorBufferSize = 0;
        private bool m_DetectorEnabled = true;

        public TDSDetectorInfo()
        {
        }

        public EMIDetector DetectorMode { get { return m_DetectorMode; } set { m_DetectorMode = value; } }
        public double DwellTime { get { return m_DwellTime; } set { m_DwellTime = value; } }
        public double DetectorBufferSize { get { return m_DetectorBufferSize; } set { m_DetectorBufferSize = value; } }
        public bool DetectorEnabled { get { return m_DetectorEnabled; } set { m_DetectorEnabled = value; } }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            TDSDetectorInfo other = obj as TDSDetectorInfo;
            if (other == null)
                return false;
            // The two doubles are compared with exact ==, so a NaN dwell time or buffer size makes
            // the object unequal even to itself.
            return m_DetectorMode == other.m_DetectorMode
                && m_DwellTime == other.m_DwellTime
                && m_DetectorBufferSize == other.m_DetectorBufferSize
                && m_DetectorEnabled == other.m_DetectorEnabled;
        }

        public override int GetHashCode()
        {
            // Folds the four fields in the order Equals checks them, so equal detectors hash
            // alike. With the detector enabled, the last step adds 1, since true hashes to 1.
            int hash = 0;
            hash = hash * 31 + m_DetectorMode.GetHashCode();
            hash = hash * 31 + m_DwellTime.GetHashCode();
            hash = hash * 31 + m_DetectorBufferSize.GetHashCode();
            hash = hash * 31 + m_DetectorEnabled.GetHashCode();
            return hash;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("DetectorMode=" + m_DetectorMode.ToString());
            sb.AppendLine("DwellTime=" + m_DwellTime.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("DetectorBufferSize=" + m_DetectorBufferSize.ToString("R", CultureInfo.InvariantCulture));
            sb.AppendLine("DetectorEnabled=" + m_DetectorEnabled.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Sets the named setting from its ToString text. Unknown names are ignored.
        /// </summary>
        public void ParsePropertyFromString(string name, string val)
        {
            switch (name)
            {
                // Enum.Parse needs the exact-case name that ToString writes, or a number, while
                // bool.Parse ignores case. Bad text or a null val throws, and the field keeps its
                // old value.
                case "DetectorMode": m_DetectorMode = (EMIDetector)Enum.Parse(typeof(EMIDetector), val); break;
                case "DwellTime": m_DwellTime = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "DetectorBufferSize": m_DetectorBufferSize = double.Parse(val, CultureInfo.InvariantCulture); break;
                case "DetectorEnabled": m_DetectorEnabled = bool.Parse(val); break;
            }
        }
    }
}
