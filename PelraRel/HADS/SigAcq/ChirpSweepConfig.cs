using System;


namespace HADS.SigAcq
{
    /// <summary>
    /// Whether swept acquisitions use the chirp filter. The setting comes from the hardware
    /// description (UseChirpFilter) and can be changed at run time. SuspendChirpFiltering
    /// turns the filter off until the returned object is disposed; suspensions nest, and the
    /// setting reads false while any is open.
    /// </summary>
    public class ChirpSweepConfig : LogicalMeasHW
    {
        private bool m_UseChirpFilter;
        private int m_Suspensions;
        private double m_DecimationRatio = 1.0;
        private readonly object m_Lock = new object();

        public ChirpSweepConfig() : base() { }

        /// <summary>
        /// The setting comes from the hardware description; there is nothing to bind.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
        }

        public bool UseChirpFilter
        {
            get { lock (m_Lock) { return m_UseChirpFilter && m_Suspensions == 0; } }
            set { lock (m_Lock) { m_UseChirpFilter = value; } }
        }

        /// <summary>
        /// Decimation ratio of the chirp filter path (ADC clock over the decimated clock), from the
        /// hardware description like UseChirpFilter; 1 (no decimation) when not given.
        /// </summary>
        public double DecimationRatio
        {
            get { lock (m_Lock) { return m_DecimationRatio; } }
            set { lock (m_Lock) { m_DecimationRatio = value; } }
        }

        /// <summary>
        /// Sample rate the chirp filter path runs at for a resolution bandwidth (used to preview
        /// chirp sweep times): the undecimated digital IF rate divided by the largest whole
        /// decimation that still oversamples the RBW by the digital IF's oversample ratio, kept
        /// within the digital IF's sample rate limits. The filter type does not change the rate.
        /// </summary>
        public static double PreviewFeldsparSampleRate_Hz(double rbw_Hz, IfBwTypeSELECT ifbwType)
        {
            double needed = ToronadoDigitalIf.OverSampleRatio * Math.Max(rbw_Hz, 1.0);
            double undecimated = ToronadoDigitalIf.UndecimatedSampleClockRate;
            int decimation = Math.Max(1, (int)Math.Floor(undecimated / needed));
            double rate = undecimated / decimation;
            return Math.Min(Math.Max(rate, ToronadoDigitalIf.MinSampleRate), ToronadoDigitalIf.MaxSampleRate);
        }

        public IDisposable SuspendChirpFiltering()
        {
            lock (m_Lock) { m_Suspensions++; }
            return new Suspension(this);
        }

        private void Resume()
        {
            lock (m_Lock)
            {
                if (m_Suspensions > 0)
                    m_Suspensions--;
            }
        }

        private sealed class Suspension : IDisposable
        {
            private ChirpSweepConfig m_Owner;

            public Suspension(ChirpSweepConfig owner)
            {
                m_Owner = owner;
            }

            public void Dispose()
            {
                // a second Dispose does nothing
                ChirpSweepConfig owner = m_Owner;
                m_Owner = null;
                if (owner != null)
                    owner.Resume();
            }
        }
    }
}
