/*
 * Stores one calibration row as plain values: a frequency, an integer band, a DAC value, one entry
 * named for preamp on at 30dB, and 36 entries named for preamp off from 0dB to 70dB in steps of 2.
 * Nothing here computes, checks or relates the values; each property reads or writes only its own
 * backing field. A new instance starts with every number at zero, so an unfilled row cannot be
 * told apart from one holding real zeros.
 */
namespace HADS
{
    public class PAACalibrationDataInformation
    {
        /// <summary>
        /// The only fractional key field; Band and DACValue are held as int.
        /// </summary>
        private double m_Frequency;
        private int m_Band;
        private int m_DACValue;
        /// <summary>
        /// The only field with the PreampOn prefix; every other step exists only in the PreampOff
        /// set below.
        /// </summary>
        private double m_PreampOn_30dB;
        /// <summary>
        /// The PreampOff series starts at 0dB and rises by 2 per field up to 70dB, so odd steps
        /// have no field.
        /// </summary>
        private double m_PreampOff_0dB;
        private double m_PreampOff_2dB;
        private double m_PreampOff_4dB;
        private double m_PreampOff_6dB;
        private double m_PreampOff_8dB;
        private double m_PreampOff_10dB;
        private double m_PreampOff_12dB;
        private double m_PreampOff_14dB;
        private double m_PreampOff_16dB;
        private double m_PreampOff_18dB;
        private double m_PreampOff_20dB;
        private double m_PreampOff_22dB;
        private double m_PreampOff_24dB;
        private double m_PreampOff_26dB;
        private double m_PreampOff_28dB;
        /// <summary>
        /// Shares its 30dB suffix with m_PreampOn_30dB, but the two are separate fields with
        /// separate properties.
        /// </summary>
        private double m_PreampOff_30dB;
        private double m_PreampOff_32dB;
        private double m_PreampOff_34dB;
        private double m_PreampOff_36dB;
        private double m_PreampOff_38dB;
        private double m_PreampOff_40dB;
        private double m_PreampOff_42dB;
        private double m_PreampOff_44dB;
        private double m_PreampOff_46dB;
        private double m_PreampOff_48dB;
        private double m_PreampOff_50dB;
        private double m_PreampOff_52dB;
        private double m_PreampOff_54dB;
        private double m_PreampOff_56dB;
        private double m_PreampOff_58dB;
        private double m_PreampOff_60dB;
        private double m_PreampOff_62dB;
        private double m_PreampOff_64dB;
        private double m_PreampOff_66dB;
        private double m_PreampOff_68dB;
        /// <summary>
        /// Last field of the series; nothing is stored for any step above 70dB.
        /// </summary>
        private double m_PreampOff_70dB;

        /// <summary>
        /// Assigns zero to all 40 fields, so every getter returns 0 until the matching setter is
        /// called.
        /// </summary>
        public PAACalibrationDataInformation()
        {
            // The 0.0f literals convert to double 0.0 exactly, so the double fields start at true
            // zero.
            m_Frequency = 0.0f;
            m_Band = 0;

            m_DACValue = 0;
            m_PreampOn_30dB = 0.0f;
            m_PreampOff_0dB = 0.0f;
            m_PreampOff_2dB = 0.0f;
            m_PreampOff_4dB = 0.0f;
            m_PreampOff_6dB = 0.0f;
            m_PreampOff_8dB = 0.0f;
            m_PreampOff_10dB = 0.0f;
            m_PreampOff_12dB = 0.0f;
            m_PreampOff_14dB = 0.0f;
            m_PreampOff_16dB = 0.0f;
            m_PreampOff_18dB = 0.0f;
            m_PreampOff_20dB = 0.0f;
            m_PreampOff_22dB = 0.0f;
            m_PreampOff_24dB = 0.0f;
            m_PreampOff_26dB = 0.0f;
            m_PreampOff_28dB = 0.0f;
            m_PreampOff_30dB = 0.0f;
            m_PreampOff_32dB = 0.0f;
            m_PreampOff_34dB = 0.0f;
            m_PreampOff_36dB = 0.0f;
            m_PreampOff_38dB = 0.0f;
            m_PreampOff_40dB = 0.0f;
            m_PreampOff_42dB = 0.0f;
            m_PreampOff_44dB = 0.0f;
            m_PreampOff_46dB = 0.0f;
            m_PreampOff_48dB = 0.0f;
            m_PreampOff_50dB = 0.0f;
            m_PreampOff_52dB = 0.0f;
            m_PreampOff_54dB = 0.0f;
            m_PreampOff_56dB = 0.0f;
            m_PreampOff_58dB = 0.0f;
            m_PreampOff_60dB = 0.0f;
            m_PreampOff_62dB = 0.0f;
            m_PreampOff_64dB = 0.0f;
            m_PreampOff_66dB = 0.0f;
            m_PreampOff_68dB = 0.0f;
            m_PreampOff_70dB = 0.0f;
        }
        /// <summary>
        /// No property in this class validates its input, so negative, NaN or out-of-range values
        /// are stored as given.
        /// </summary>
        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }
        /// <summary>
        /// A plain int; nothing in this class ties it to any enumeration, so any integer is
        /// accepted.
        /// </summary>
        public int Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }
        /// <summary>
        /// Held as int with no range limit applied here.
        /// </summary>
        public int DACValue
        {
            get { return m_DACValue; }
            set { m_DACValue = value; }
        }
        /// <summary>
        /// Writing this property leaves PreampOff_30dB unchanged, and the reverse also holds.
        /// </summary>
        public double PreampOn_30dB
        {
            get { return m_PreampOn_30dB; }
            set { m_PreampOn_30dB = value; }
        }
        /// <summary>
        /// Each PreampOff property maps one-to-one to the field with the same suffix, and reading
        /// one never touches another.
        /// </summary>
        public double PreampOff_0dB
        {
            get { return m_PreampOff_0dB; }
            set { m_PreampOff_0dB = value; }
        }
        public double PreampOff_2dB
        {
            get { return m_PreampOff_2dB; }
            set { m_PreampOff_2dB = value; }
        }
        public double PreampOff_4dB
        {
            get { return m_PreampOff_4dB; }
            set { m_PreampOff_4dB = value; }
        }
        public double PreampOff_6dB
        {
            get { return m_PreampOff_6dB; }
            set { m_PreampOff_6dB = value; }
        }
        public double PreampOff_8dB
        {
            get { return m_PreampOff_8dB; }
            set { m_PreampOff_8dB = value; }
        }
        public double PreampOff_10dB
        {
            get { return m_PreampOff_10dB; }
            set { m_PreampOff_10dB = value; }
        }
        public double PreampOff_12dB
        {
            get { return m_PreampOff_12dB; }
            set { m_PreampOff_12dB = value; }
        }
        public double PreampOff_14dB
        {
            get { return m_PreampOff_14dB; }
            set { m_PreampOff_14dB = value; }
        }
        public double PreampOff_16dB
        {
            get { return m_PreampOff_16dB; }
            set { m_PreampOff_16dB = value; }
        }
        public double PreampOff_18dB
        {
            get { return m_PreampOff_18dB; }
            set { m_PreampOff_18dB = value; }
        }
        public double PreampOff_20dB
        {
            get { return m_PreampOff_20dB; }
            set { m_PreampOff_20dB = value; }
        }
        public double PreampOff_22dB
        {
            get { return m_PreampOff_22dB; }
            set { m_PreampOff_22dB = value; }
        }
        public double PreampOff_24dB
        {
            get { return m_PreampOff_24dB; }
            set { m_PreampOff_24dB = value; }
        }
        public double PreampOff_26dB
        {
            get { return m_PreampOff_26dB; }
            set { m_PreampOff_26dB = value; }
        }
        public double PreampOff_28dB
        {
            get { return m_PreampOff_28dB; }
            set { m_PreampOff_28dB = value; }
        }
        /// <summary>
        /// The preamp-off entry that shares its suffix with PreampOn_30dB.
        /// </summary>
        public double PreampOff_30dB
        {
            get { return m_PreampOff_30dB; }
            set { m_PreampOff_30dB = value; }
        }
        public double PreampOff_32dB
        {
            get { return m_PreampOff_32dB; }
            set { m_PreampOff_32dB = value; }
        }
        public double PreampOff_34dB
        {
            get { return m_PreampOff_34dB; }
            set { m_PreampOff_34dB = value; }
        }
        public double PreampOff_36dB
        {
            get { return m_PreampOff_36dB; }
            set { m_PreampOff_36dB = value; }
        }
        public double PreampOff_38dB
        {
            get { return m_PreampOff_38dB; }
            set { m_PreampOff_38dB = value; }
        }
        public double PreampOff_40dB
        {
            get { return m_PreampOff_40dB; }
            set { m_PreampOff_40dB = value; }
        }
        public double PreampOff_42dB
        {
            get { return m_PreampOff_42dB; }
            set { m_PreampOff_42dB = value; }
        }
        public double PreampOff_44dB
        {
            get { return m_PreampOff_44dB; }
            set { m_PreampOff_44dB = value; }
        }
        public double PreampOff_46dB
        {
            get { return m_PreampOff_46dB; }
            set { m_PreampOff_46dB = value; }
        }
        public double PreampOff_48dB
        {
            get { return m_PreampOff_48dB; }
            set { m_PreampOff_48dB = value; }
        }
        public double PreampOff_50dB
        {
            get { return m_PreampOff_50dB; }
            set { m_PreampOff_50dB = value; }
        }
        public double PreampOff_52dB
        {
            get { return m_PreampOff_52dB; }
            set { m_PreampOff_52dB = value; }
        }
        public double PreampOff_54dB
        {
            get { return m_PreampOff_54dB; }
            set { m_PreampOff_54dB = value; }
        }
        public double PreampOff_56dB
        {
            get { return m_PreampOff_56dB; }
            set { m_PreampOff_56dB = value; }
        }
        public double PreampOff_58dB
        {
            get { return m_PreampOff_58dB; }
            set { m_PreampOff_58dB = value; }
        }
        public double PreampOff_60dB
        {
            get { return m_PreampOff_60dB; }
            set { m_PreampOff_60dB = value; }
        }
        public double PreampOff_62dB
        {
            get { return m_PreampOff_62dB; }
            set { m_PreampOff_62dB = value; }
        }
        public double PreampOff_64dB
        {
            get { return m_PreampOff_64dB; }
            set { m_PreampOff_64dB = value; }
        }
        public double PreampOff_66dB
        {
            get { return m_PreampOff_66dB; }
            set { m_PreampOff_66dB = value; }
        }
        public double PreampOff_68dB
        {
            get { return m_PreampOff_68dB; }
            set { m_PreampOff_68dB = value; }
        }
        /// <summary>
        /// Last property of the series; as with the fields, none exists above 70dB.
        /// </summary>
        public double PreampOff_70dB
        {
            get { return m_PreampOff_70dB; }
            set { m_PreampOff_70dB = value; }
        }
    }
}
