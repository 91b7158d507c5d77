// Stand-in for the VISA COM library (Ivi.Visa.Interop): IEEE 488.2 formatted I/O over a
// message session: strings out, strings, numbers and number lists in.
using System;
using System.Globalization;

namespace Ivi.Visa.Interop
{
    public class FormattedIO488
    {
        public IMessage IO { get; set; }

        /// <summary>
        /// The flushAndEND argument is ignored in this stub, which passes the text to the session
        /// at once; in the VISA COM library it decides whether the buffer is flushed and END sent.
        /// </summary>
        public void WriteString(string data, bool flushAndEND = true)
        {
            IO.WriteString(data);
        }

        /// <summary>One reply, without its line terminator.</summary>
        public string ReadString()
        {
            return IO.ReadString(int.MaxValue).TrimEnd('\n', '\r');
        }

        /// <summary>
        /// flushToEND is ignored here; in the VISA COM library it discards what is left of the
        /// reply up to END.
        /// </summary>
        public object ReadNumber(IEEEASCIIType type = IEEEASCIIType.ASCIIType_Any, bool flushToEND = true)
        {
            return ToNumber(ReadString().Trim(), type);
        }

        /// <summary>A reply of numbers split at any of the separator characters, as a typed array.</summary>
        public object ReadList(IEEEASCIIType type = IEEEASCIIType.ASCIIType_Any, string listSeparator = ",;")
        {
            string[] items = ReadString().Split(listSeparator.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            switch (type)
            {
                case IEEEASCIIType.ASCIIType_I2:
                case IEEEASCIIType.ASCIIType_I4:
                    int[] ints = new int[items.Length];
                    for (int i = 0; i < items.Length; i++) ints[i] = (int)ToNumber(items[i].Trim(), IEEEASCIIType.ASCIIType_I4);
                    return ints;
                case IEEEASCIIType.ASCIIType_R4:
                    float[] floats = new float[items.Length];
                    for (int i = 0; i < items.Length; i++) floats[i] = (float)ToNumber(items[i].Trim(), type);
                    return floats;
                default:
                    double[] doubles = new double[items.Length];
                    for (int i = 0; i < items.Length; i++) doubles[i] = (double)ToNumber(items[i].Trim(), IEEEASCIIType.ASCIIType_R8);
                    return doubles;
            }
        }

        private static object ToNumber(string text, IEEEASCIIType type)
        {
            double value = double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
            switch (type)
            {
                case IEEEASCIIType.ASCIIType_I2: return (short)Math.Round(value);
                case IEEEASCIIType.ASCIIType_I4: return (int)Math.Round(value);
                case IEEEASCIIType.ASCIIType_R4: return (float)value;
                default: return value;
            }
        }
    }
}
