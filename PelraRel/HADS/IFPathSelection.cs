/*
 * Holds the first-IF frequency for an analog IF route, as either one fixed frequency or a list
 * indexed by a current selection, along with the switched IF filter path that goes with that
 * selection. SetCurrentIfFrequency checks and stores the index, and FirstIFFrequency and
 * SwitchedIFFilterPath then read it. DirectIFPathSelection builds the single-frequency form with a
 * Bypass path and returns a user-set frequency instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
	public partial class IFPathSelection		// For PerfDev CL in 2013
	{
		public IFPathSelection( AifSignalRoute aifSignalRoute, double firstIfFrequency, double[] firstIfFrequencyList, IList<SwitchedIFFilterPaths> switchedIFFilterPathIn )
		{
			m_AifSignalRoute = aifSignalRoute;
			m_FirstIFFrequency = firstIfFrequency;
			m_FirstIFFrequencyList = firstIfFrequencyList;
			m_CurrentIFFrequency = 0;
			m_SwitchedIFFilterPath = switchedIFFilterPathIn;
		}

        /// <summary>
        /// Returns the largest list entry, so the list {3.1e9, 5.1e9, 322.5e6} gives 5.1e9. An
        /// empty list gives 0, and without a list it returns the single frequency.
        /// </summary>
        public double HighestFirstIFFrequency
        {
            get
            {
                double result = 0;
                if (m_FirstIFFrequencyList != null)
                {
                    if (m_FirstIFFrequencyList.Length > 0)
                    {
                        result = m_FirstIFFrequencyList[0];
                        foreach (double candidate in m_FirstIFFrequencyList)
                        {
                            if (candidate > result)
                            { result = candidate; }
                        }
                    }
                }
                else
                { result = m_FirstIFFrequency; }
                return result;
            }
        }

		public AifSignalRoute AnalogIFSignalRoute
		{
			get { return m_AifSignalRoute; }
		}

        public virtual double FirstIFFrequency
		{
			get 
			{       
                if (m_FirstIFFrequencyList == null)
                    return m_FirstIFFrequency;
                else
                    return m_FirstIFFrequencyList[(int)m_CurrentIFFrequency];
            }
		}

		public enum SwitchedIFFilterPaths
		{
			Narrow = 0,
			Wide = 1,
			Bypass = 2
		}

		public SwitchedIFFilterPaths SwitchedIFFilterPath
		{
			get 
			{
				if (m_FirstIFFrequencyList == null)
					return m_SwitchedIFFilterPath[0];
				else
				{
					// The filter path list can be shorter than the frequency list, and an index
					// past its end falls back to entry 0.
					if (m_CurrentIFFrequency < m_SwitchedIFFilterPath.Count)
						return m_SwitchedIFFilterPath[(int)m_CurrentIFFrequency];
					else
						return m_SwitchedIFFilterPath[0];
				}
			}
		}


        public void SetCurrentIfFrequency(uint which)
        {
            // Without a list only index 0 is accepted, and with a list of three, 0 to 2 are. An
            // out-of-range value throws and leaves the stored index unchanged.
            if ((m_FirstIFFrequencyList == null && which > 0)
                || (m_FirstIFFrequencyList != null && which >= m_FirstIFFrequencyList.Length))
                throw new System.ArgumentException("Current IF out of range");

            m_CurrentIFFrequency = which;
        }

		private AifSignalRoute m_AifSignalRoute;
		private IList<SwitchedIFFilterPaths> m_SwitchedIFFilterPath;
        private double m_FirstIFFrequency;
        private double[] m_FirstIFFrequencyList;
		private uint m_CurrentIFFrequency;
	}

	/// <summary>
	/// Similar to IF Path class 'IFPathSelection' above, except that unlike PerfDevs and CLs, MCA PCBAs do not have MUXes.
	/// </summary>
	public class DirectIFPathSelection : IFPathSelection
	{
		/// <summary>
		/// The null list makes SetCurrentIfFrequency accept only 0 and makes SwitchedIFFilterPath
		/// always return Bypass.
		/// </summary>
		public DirectIFPathSelection( AifSignalRoute aifSignalRoute ) : base( aifSignalRoute, 0, null, new List<IFPathSelection.SwitchedIFFilterPaths>(){SwitchedIFFilterPaths.Bypass})
		{}

		private double m_UserFrequency;

        /// <summary>
        /// Ignores the base frequency of 0 passed by the constructor and returns UserFrequency,
        /// which is 0 until set.
        /// </summary>
        public override double FirstIFFrequency
        {
            get { return m_UserFrequency; }
        }

		public double UserFrequency
		{
			get { return m_UserFrequency; }
			set {m_UserFrequency = value;}
		}
	}
}
