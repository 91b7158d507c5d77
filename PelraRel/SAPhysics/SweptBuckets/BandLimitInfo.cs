/*
 * Holds a measurement's band limits as five arrays and copies them deeply on Clone. The properties
 * hand out and replace the arrays themselves without copying, so changing a returned array changes
 * this object. Clone is the way to get independent arrays.
 */
using System;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// The class IBandLimitInfoInterface asks to be made from it: the band limits of a
    /// measurement, one entry per band in each array. The arrays start empty.
    /// </summary>
    [Serializable]
    public class BandLimitInfo : IBandLimitInfoInterface, ICloneable
    {
        /// <summary>
        /// A new object reports zero bands. A setter may still store null, which Clone keeps as
        /// null.
        /// </summary>
        private int[] m_BandNumber = new int[0];
        private double[] m_StartFrequency = new double[0];
        private double[] m_StopFrequency = new double[0];
        private double[] m_MinimumFrequency = new double[0];
        private double[] m_MaximumFrequency = new double[0];

        public int[] BandNumber { get { return m_BandNumber; } set { m_BandNumber = value; } }
        public double[] StartFrequency { get { return m_StartFrequency; } set { m_StartFrequency = value; } }
        public double[] StopFrequency { get { return m_StopFrequency; } set { m_StopFrequency = value; } }
        public double[] MinimumFrequency { get { return m_MinimumFrequency; } set { m_MinimumFrequency = value; } }
        public double[] MaximumFrequency { get { return m_MaximumFrequency; } set { m_MaximumFrequency = value; } }

        public object Clone()
        {
            // MemberwiseClone copies only the array references, so each array is cloned below.
            // Without that, the copy and the original would share the same arrays. Because the
            // elements are value types, Array.Clone gives a full copy.
            BandLimitInfo copy = (BandLimitInfo)MemberwiseClone();
            copy.m_BandNumber = m_BandNumber == null ? null : (int[])m_BandNumber.Clone();
            copy.m_StartFrequency = m_StartFrequency == null ? null : (double[])m_StartFrequency.Clone();
            copy.m_StopFrequency = m_StopFrequency == null ? null : (double[])m_StopFrequency.Clone();
            copy.m_MinimumFrequency = m_MinimumFrequency == null ? null : (double[])m_MinimumFrequency.Clone();
            copy.m_MaximumFrequency = m_MaximumFrequency == null ? null : (double[])m_MaximumFrequency.Clone();
            return copy;
        }
    }
}
