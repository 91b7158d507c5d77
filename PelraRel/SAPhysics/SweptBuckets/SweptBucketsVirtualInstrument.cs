/*
 * Generates synthetic trace data for a swept-bucket instrument: a square-wave pulse, a sine-shaped
 * CW tone, uniform noise, or values read from a text file with optional added noise. Every
 * generator writes into one reusable buffer owned by the instance and returns that buffer. The
 * segment returned by one call can therefore be overwritten by the next call, so callers should
 * use or copy the data before calling again. A missing file, or any exception while reading or
 * parsing it, makes the file generator fall back to noise.
 */
using System;
using PelraRel.Physics.Logging;
using System.IO;

namespace PelraRel.SAPhysics.SweptBuckets
{
    public class SweptBucketsVirtualInstrument
    {
        /// <summary>
        /// The one output buffer shared by every Simulate method; ResizeDataBuffers sets it before
        /// each fill.
        /// </summary>
        Common.MemoryManager.ArraySegmentEx<double> m_SimulationData = null;
        System.Random m_RandomNumberGenerator = null;

        public SweptBucketsVirtualInstrument()
        {
            m_RandomNumberGenerator = new System.Random();
        }

        public Common.MemoryManager.ArraySegmentEx<double> SimulatePulse(int dataAmount, double span, double sweepTime)
        {
            int pulseLength = 0;

            ResizeDataBuffers(dataAmount);

            double[] data = m_SimulationData.InnerArray();
            int offset = m_SimulationData.InnerLowerBound;

            // In zero span, one pulse length corresponds to 10 microseconds of sweep time. For
            // example, 0.001 s gives 100 samples. A sweep time under 10 microseconds is given
            // the floor of 1.
            if (span == 0)
            {
                pulseLength = (int)(sweepTime / 1e-5);
                if (pulseLength < 1)
                    pulseLength = 1;
            }
            else
            {
                // In nonzero span there is one pulse sample per 10 MHz of span, so a 1e9 Hz span
                // gives 100. Spans under 10 MHz get 1.
                pulseLength = (int)(span / 1e7);
                if (pulseLength < 1)
                    pulseLength = 1;
            }

            // A random starting count shifts where the pulse pattern begins.
            int counter = m_RandomNumberGenerator.Next() % pulseLength;

            for (int i = 0; i < dataAmount; i++)
            {
                // Once running, the counter cycles through 1 to 2*pulseLength. The first half of
                // each cycle gives -60 and the second half gives -10. With pulseLength 1, the
                // output alternates -60 and -10.
                data[offset + i] = counter > pulseLength ? -10 : -60;

                if (counter >= pulseLength * 2)
                    counter = 0;
                counter++;
            }

            return m_SimulationData;
        }

        public Common.MemoryManager.ArraySegmentEx<double> SimulateCW(int dataAmount, double span, double sweepTime)
        {
            double phase = 0;
            // An approximation of 2π, so each unit of the scaled sweep time or span below adds one
            // full sine cycle across the buffer.
            double spins = 2 * 3.14159;
            ResizeDataBuffers(dataAmount);

            double[] data = m_SimulationData.InnerArray();
            int offset = m_SimulationData.InnerLowerBound;

            if (span == 0)
            {
                // The buffer holds sweepTime/0.01 cycles; for example, 0.02 s gives 2 cycles over
                // dataAmount samples.
                phase = sweepTime / 0.01 * spins / dataAmount;
            }
            else
            {
                phase = span / 1e7 * spins / dataAmount;
            }

            // A random start angle from 0.00 to 6.99 radians, in steps of 0.01.
            double randomNumber = (m_RandomNumberGenerator.Next() % 700) / (double)100;

            for (int i = 0; i < dataAmount; i++)
            {
                // The tone oscillates between -60 and -40.
                data[offset + i] = -50.0 + 10.0 * Math.Sin(randomNumber);
                randomNumber += phase;
            }

            return m_SimulationData;
        }

        public Common.MemoryManager.ArraySegmentEx<double> SimulateNoise(int dataAmount)
        {
            ResizeDataBuffers(dataAmount);

            double[] data = m_SimulationData.InnerArray();
            int offset = m_SimulationData.InnerLowerBound;

            for (int i = 0; i < dataAmount; i++)
                data[offset + i] = (-60 + m_RandomNumberGenerator.Next() % 10);

            return m_SimulationData;
        }

        public Common.MemoryManager.ArraySegmentEx<double> SimulateFromFile(string filePath, int dataAmount, double rbw, Boolean addNoise, int detectorNumber)
        {
            if (File.Exists(filePath))
            {
                try
                {
                    int amountToRead = dataAmount;
                    int lineAmount = 0;
                    double currValue = 0;
                    ResizeDataBuffers(dataAmount);
                    double[] data = m_SimulationData.InnerArray();
                    int offset = m_SimulationData.InnerLowerBound;

                    using (StreamReader objReader = new StreamReader(filePath))
                    {
                        string full = objReader.ReadToEnd();
                        // Lines are split on the platform newline, and blank lines are dropped. At
                        // most dataAmount lines are used.
                        string[] slices = full.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

                        while (lineAmount < amountToRead && lineAmount < slices.Length)
                        {
                            char[] splitChars = { };
                            // An empty separator array makes Split break on whitespace.
                            string[] values = slices[lineAmount].Split(splitChars, StringSplitOptions.RemoveEmptyEntries);
                            string val = "";
                            // detectorNumber is a 1-based column index; a line with a single value
                            // uses it whatever the detector. An out-of-range column throws, which
                            // leads to the noise fallback.
                            if (values.Length > 1)
                                val = values[detectorNumber - 1];
                            else
                                val = values[0];
                            currValue = Double.Parse(val);
                            if (addNoise)
                            {
                                double randomNoise = 0;
                                double truncData = 0;
                                double NsDbHzwith10MhzBw = 0.00000003;
                                int noiseSteps = 100;
                                double sqrtbw = Math.Sqrt(rbw);

                                NsDbHzwith10MhzBw = NsDbHzwith10MhzBw / noiseSteps;
                                // The noise is a random step from 0 to 99, times 3e-10, times the
                                // square root of rbw.
                                randomNoise = m_RandomNumberGenerator.Next() % noiseSteps * NsDbHzwith10MhzBw * sqrtbw;

                                // This converts dB to linear amplitude with a 10 dB offset, adds
                                // the noise, and converts back. For example, -90 becomes 1e-5
                                // before the noise is added.
                                truncData = Math.Pow(10, ((currValue - 10) / 20));
                                truncData += randomNoise;
                                currValue = 20 * Math.Log10(truncData) + 10;
                            }

                            data[offset + lineAmount] = currValue;
                            lineAmount++;
                        }
                    }
                }
                catch (Exception error)
                {
                    PhysicsTrace.TraceException("SweptBucketsVirtualInstrument.SimulateFromFile()", error);
                    m_SimulationData = SimulateNoise(dataAmount);
                }
            }
            else
            {
                m_SimulationData = SimulateNoise(dataAmount);
            }

            return m_SimulationData;
        }

        void ResizeDataBuffers( int size )
        {
            // The buffer is reallocated only when absent or too small. Otherwise the same segment
            // is resized in place, which is why earlier results get overwritten.
            if( m_SimulationData == null || m_SimulationData.MaxLength < size ) {
                m_SimulationData = Physics.MemoryManager.GetSegmentDouble( size );
            } else {
                m_SimulationData.Resize( size );
            }
        }

    }
}
