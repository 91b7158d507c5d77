/*
 * Checks that channel filter taps written as text read back unchanged while the current culture
 * uses a decimal comma. This shows that writing and parsing taps do not follow the thread's
 * culture.
 */
using System;
using System.Globalization;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using Xunit;

namespace Tests.SAPhysics
{
    public class TapsFindTests40
    {
        /// <summary>
        /// The culture is restored in finally, so a failing assertion does not leave de-DE on the
        /// thread for later tests.
        /// </summary>
        static void UnderDecimalComma(Action action)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { action(); }
            finally { Thread.CurrentThread.CurrentCulture = saved; }
        }

        [Fact]
        public void IQPairsParametersTapsReadBackUnderADecimalCommaCulture()
        {
            UnderDecimalComma(() =>
            {
                IQPairsParameters parameters = new IQPairsParameters();
                parameters.ChannelFilterTaps = new double[] { 0.25, -1.5, 3.0 };
                // Splitting on both CRLF and LF handles either line ending. If no line starts with
                // the key, Find returns null, and the Substring call below throws.
                string line = Array.Find(parameters.ToString().Split(new[] { "\r\n", "\n" }, StringSplitOptions.None),
                    l => l.StartsWith("ChannelFilterTaps="));

                IQPairsParameters copy = new IQPairsParameters();
                copy.ParsePropertyFromString("ChannelFilterTaps", line.Substring("ChannelFilterTaps=".Length));

                Assert.Equal(new double[] { 0.25, -1.5, 3.0 }, copy.ChannelFilterTaps);
            });
        }

        [Fact]
        public void ListSequenceAcquisitionInfoTapsReadBackUnderADecimalCommaCulture()
        {
            UnderDecimalComma(() =>
            {
                ListSequenceAcquisitionInfo info = new ListSequenceAcquisitionInfo();
                info.ChannelFilterTaps = new double[] { 0.25, -1.5, 3.0 };

                ListSequenceAcquisitionInfo copy = new ListSequenceAcquisitionInfo();
                // The whole ToString output is parsed, so any other field in it must also survive
                // the comma culture.
                copy.Parse(info.ToString());

                Assert.Equal(new double[] { 0.25, -1.5, 3.0 }, copy.ChannelFilterTaps);
            });
        }
    }
}
