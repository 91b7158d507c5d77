/*
 * Defines settings objects for an acquisition request: AcquisitionInfo with its per-channel
 * ChannelInfo array, TriggerOutputInfo and PeerToPeerPort, plus a PacketLicenseInfo record. Each
 * of the four classes pairs a delimited ToString with a Parse that reads tokens back strictly by
 * position. Each also has value equality through an overloaded ==, a static Equals and an XOR
 * hash, a Clone built on MemberwiseClone, and a SerializationInfo constructor that matches
 * GetObjectData key for key. AcquisitionInfo nests ChannelInfo: its text embeds each channel's ';'
 * text, joined by '#', inside one ':' field, and its Clone and Equals call into ChannelInfo for
 * each element. Every parser depends on field order, so any change to a ToString must be mirrored
 * in its Parse.
 */
using System;
using System.Linq;
using System.Text;


using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Holds one acquisition request's settings: the mode, a ChannelInfo array and the spectrum
    /// parameters. Every property writes straight to its field with no range check, so values such
    /// as a negative span or a zero average count are kept as given.
    /// </summary>
    [Serializable()]


    public class AcquisitionInfo
    {

        /// <summary>
        /// Protected backing fields, each exposed by a plain get/set property, so derived classes
        /// can also set them directly without going through the properties.
        /// </summary>
        protected AcquisitionMode m_AcquisitionMode;
        protected ChannelInfo[] m_Channels;
        protected FFTAcquisitionLength m_FftLength;
        protected IQUnitsEnum m_IqUnit;
        protected FFTWindowShapeEnum m_FFTWindowShape;
        protected double m_SpectrumSpan;
        protected double m_SpectrumRbw;
        protected double m_SpectrumAvgTime;
        protected int m_SpectrumAvgNum;
        protected double m_SpectrumFftOverlap;
        protected SpectrumAveragesType m_SpectrumAvgType;
        /// <summary>
        /// Channel count kept apart from Channels, and nothing keeps the two in step. Equals and
        /// GetHashCode both use the smaller of NumChannels and Channels.Length as the number of
        /// channels that count.
        /// </summary>
        protected int m_NumChannels;

        #region "--- PROPERTIES ---"

        public AcquisitionMode AcquisitionMode
        {
            get { return m_AcquisitionMode; }
            set { m_AcquisitionMode = value; }
        }

        public int NumChannels
        {
            get { return m_NumChannels; }
            set { m_NumChannels = value; }
        }

        /// <summary>
        /// Returns and replaces the array itself, not a copy, so changing an element through this
        /// property changes this object; use Clone for an independent copy.
        /// </summary>
        public ChannelInfo[] Channels
        {
            get { return m_Channels; }
            set { m_Channels = value; }
        }

        public FFTAcquisitionLength FftLength
        {
            get { return m_FftLength; }
            set { m_FftLength = value; }
        }

        public IQUnitsEnum IqUnits
        {
            get { return m_IqUnit; }
            set { m_IqUnit = value; }
        }

        public FFTWindowShapeEnum FFTWindowShape
        {
            get { return m_FFTWindowShape; }
            set { m_FFTWindowShape = value; }
        }

        public double SpectrumSpan
        {
            get { return m_SpectrumSpan; }
            set { m_SpectrumSpan = value; }
        }

        public double SpectrumRbw
        {
            get { return m_SpectrumRbw; }
            set { m_SpectrumRbw = value; }
        }

        public double SpectrumAvgTime
        {
            get { return m_SpectrumAvgTime; }
            set { m_SpectrumAvgTime = value; }
        }

        public int SpectrumAvgNum
        {
            get { return m_SpectrumAvgNum; }
            set { m_SpectrumAvgNum = value; }
        }

        public double SpectrumFftOverlap
        {
            get { return m_SpectrumFftOverlap; }
            set { m_SpectrumFftOverlap = value; }
        }

        public SpectrumAveragesType SpectrumAvgType
        {
            get { return m_SpectrumAvgType; }
            set { m_SpectrumAvgType = value; }
        }
        #endregion // PROPERTIES


        /// <summary>
        /// Starts from a memberwise copy, which would share the Channels array, then replaces that
        /// array with a new one holding clones of each element, so editing a channel in the copy
        /// leaves the source untouched. NumChannels and the scalar fields come across by value, and
        /// a null Channels stays null in the copy.
        /// </summary>
        public object Clone()
        {
            AcquisitionInfo ai = this.MemberwiseClone() as AcquisitionInfo;
            if (this.Channels != null)
            {
                ai.Channels = new ChannelInfo[this.Channels.Length];
                for (int i = 0; i < this.Channels.Length; i++)
                {
                    // ChannelInfo.Clone returns object, hence the cast; its memberwise copy is
                    // already independent because ChannelInfo holds only doubles and an enum.
                    ai.Channels[i] = this.Channels[i].Clone() as ChannelInfo;
                }
            }

            return ai;
        }


        #region ToString and Parse

        /// <summary>
        /// Writes eleven fields in a fixed order, each followed by ':', so the text ends with ':'
        /// and splits into twelve tokens, the last one empty. NumChannels is not written. With the
        /// constructor defaults and a culture that uses '.' for decimals, the result is
        /// "HardwareFFT:0.1;10000000;0;1000000;None;0.22:FFTAcquisitionLength_512:SquareRootMilliWatts:Gaussian:1000000:1000000:0.1:1:0.9:Off:".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.AcquisitionMode.ToString());
            sb.Append(":");
            // ----

            if (this.Channels != null)
            {
                for (int i = 0; i < this.Channels.Length; i++)
                {
                    sb.Append(this.Channels[i].ToString());
                    // '#' goes only between channels, never after the last, so three channels give
                    // "a#b#c" and Parse's split on '#' yields exactly three parts.
                    if (i < this.Channels.Length - 1)
                        sb.Append("#"); // delimeter between channels
                }
            }
            sb.Append(":");
            // ----

            sb.Append(this.FftLength.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.IqUnits.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.FFTWindowShape.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumSpan.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumRbw.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumAvgTime.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumAvgNum.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumFftOverlap.ToString());
            sb.Append(":");
            // ----

            sb.Append(this.SpectrumAvgType.ToString());
            // This final ':' creates the empty twelfth token, which Parse never reads.
            sb.Append(":");
            // ----

            return sb.ToString();
        }

        /// <summary>
        /// Splits on ':' and reads tokens strictly by position in the order ToString writes them,
        /// so adding or reordering a field needs the same change in both methods. Numbers are read
        /// with the current culture, as ToString formats them, so the text round-trips only under
        /// the same culture. Too few tokens raise IndexOutOfRangeException, and a bad number or
        /// unknown enum name raises the exception of the matching Parse call.
        /// </summary>
        public static AcquisitionInfo Parse(string s)
        {
            // A null s throws NullReferenceException here, before any field is set.
            string[] sTokens = s.Split(new char[] { ':' });

            int i = 0;
            // Starts from the default constructor, so NumChannels, which the text does not carry,
            // keeps its default of 1 however many channels are parsed.
            AcquisitionInfo ai = new AcquisitionInfo();
            // This Enum.Parse overload matches names case-sensitively and also accepts a numeric
            // string.
            ai.AcquisitionMode = (AcquisitionMode)Enum.Parse(typeof(AcquisitionMode), sTokens[i++]);
            string sChannels = sTokens[i++];
            // Whitespace alone counts as empty and gives a null Channels rather than an array.
            if (sChannels.Trim() != String.Empty)
            {
                // Each '#'-separated part becomes a new ChannelInfo filled in place by its own ';'
                // Parse, so the array length equals the part count.
                string[] sCi = sChannels.Split(new char[] { '#' });
                ai.Channels = new ChannelInfo[sCi.Length];
                for (int j = 0; j < sCi.Length; j++)
                {
                    ai.Channels[j] = new ChannelInfo();
                    ai.Channels[j].Parse(sCi[j]);
                }
            }
            else
            {
                ai.Channels = null;
            }
            ai.FftLength = (FFTAcquisitionLength)Enum.Parse(typeof(FFTAcquisitionLength), sTokens[i++]);
            ai.IqUnits = (IQUnitsEnum)Enum.Parse(typeof(IQUnitsEnum), sTokens[i++]);
            ai.FFTWindowShape = (FFTWindowShapeEnum)Enum.Parse(typeof(FFTWindowShapeEnum), sTokens[i++]);
            ai.SpectrumSpan = Double.Parse(sTokens[i++]);
            ai.SpectrumRbw = Double.Parse(sTokens[i++]);
            ai.SpectrumAvgTime = Double.Parse(sTokens[i++]);
            ai.SpectrumAvgNum = Int32.Parse(sTokens[i++]);
            ai.SpectrumFftOverlap = Double.Parse(sTokens[i++]);
            ai.SpectrumAvgType = (SpectrumAveragesType)Enum.Parse(typeof(SpectrumAveragesType), sTokens[i++]);

            return ai;
        }
        #endregion // ToString and Parse


        /// <summary>
        /// Routes through the static Equals below instead of comparing references, so two distinct
        /// objects with the same settings are equal, and two nulls are equal.
        /// </summary>
        public static bool operator ==(AcquisitionInfo obj1, AcquisitionInfo obj2)
        {
            return Equals(obj1, obj2);
        }
        public static bool operator !=(AcquisitionInfo obj1, AcquisitionInfo obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Hides object.Equals(object, object). The null test runs on object-typed parameters, so
        /// it is a reference check and does not recurse into this class's operator ==. When both
        /// arguments are AcquisitionInfo, the instance Equals decides; otherwise o's own virtual
        /// Equals decides, and for an AcquisitionInfo o that returns false against any other type
        /// or null.
        /// </summary>
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return (o2 == null);
            else if ((o is AcquisitionInfo) && (o2 is AcquisitionInfo))
                return (((AcquisitionInfo)o).Equals((AcquisitionInfo)o2));
            else
                return o.Equals(o2);
        }
        /// <summary>
        /// Compares the mode, then the channel arrays, then the nine scalar fields with exact ==,
        /// so doubles that differ only by rounding count as different. Channel mismatches in
        /// null-ness, counted prefix or length return early; after that, results are combined with
        /// &amp;=, so every later comparison still runs.
        /// </summary>
        public override bool Equals(object obj)
        {
            AcquisitionInfo c = obj as AcquisitionInfo;
            // c is null exactly when obj is null or not an AcquisitionInfo, so these two checks
            // guard every later use of c.
            if (obj == null)
                return false;

            if (!(obj is AcquisitionInfo))
                return false;

            bool ret = true;
            ret &= (this.AcquisitionMode == c.AcquisitionMode);

            // One side null and the other not is unequal; both null falls through with zero
            // channels to compare.
            if ((this.Channels != null && c.Channels == null) ||(this.Channels == null && c.Channels != null))
            {
                return false;
            }

            // Only the first min(NumChannels, Channels.Length) channels are compared. For example,
            // with NumChannels 1 and two channels on each side, only Channels[0] is checked and
            // Channels[1] may differ. NumChannels values of 2 and 3 over two-element arrays both
            // give 2, so they do not by themselves make the objects unequal.
            int min1 = this.Channels != null ? Math.Min(this.NumChannels, this.Channels.Length) : 0;
            int min2 = c.Channels != null ? Math.Min(c.NumChannels, c.Channels.Length) : 0;
            if (min2 != min1)
            {
                return false;
            }
            // c.Channels cannot be null here, since a null mismatch already returned; arrays of
            // different length are unequal even when their counted prefixes match.
            if (this.Channels != null && c.Channels.Length != this.Channels.Length)
            {
                return false;
            }

            for (int i = 0; i < min1; i++)
            {
                // A null element on this side is skipped, so it matches whatever sits at the same
                // index in c; a null only on c's side fails through ChannelInfo's equality.
                if (Channels[i] != null)
                {
                    // Uses ChannelInfo's overloaded ==, so channels compare by their six settings,
                    // not by reference.
                    ret &= (this.Channels[i] == c.Channels[i]);
                }
            }


            ret &= (this.FftLength == c.FftLength);
            ret &= (this.IqUnits == c.IqUnits);
            ret &= (this.FFTWindowShape == c.FFTWindowShape);
            ret &= (this.SpectrumSpan == c.SpectrumSpan);
            ret &= (this.SpectrumRbw == c.SpectrumRbw);
            ret &= (this.SpectrumAvgTime == c.SpectrumAvgTime);
            ret &= (this.SpectrumAvgNum == c.SpectrumAvgNum);
            ret &= (this.SpectrumFftOverlap == c.SpectrumFftOverlap);
            ret &= (this.SpectrumAvgType == c.SpectrumAvgType);


            return ret;

        }

        /// <summary>
        /// XORs the hashes of everything Equals compares except the channel contents, so objects
        /// that differ only inside their channels share a hash, which is allowed. Equal values
        /// cancel under XOR. With the defaults, the counted channels (1) and the array length (1)
        /// cancel each other, and SpectrumSpan and SpectrumRbw, both 1e6, cancel too.
        /// </summary>
        public override int GetHashCode()
        {
            int iRet = 0;

            iRet = iRet ^ this.AcquisitionMode.GetHashCode();
            // The same counted-channel figure Equals uses, so equal objects always produce equal
            // hashes.
            iRet = iRet ^ (this.Channels != null ? Math.Min(this.NumChannels, this.Channels.Length) : 0).GetHashCode();
            if (this.Channels != null)
                iRet = iRet ^ this.Channels.Length.GetHashCode();
            iRet = iRet ^ this.FftLength.GetHashCode();
            iRet = iRet ^ this.IqUnits.GetHashCode();
            iRet = iRet ^ this.FFTWindowShape.GetHashCode();
            iRet = iRet ^ this.SpectrumSpan.GetHashCode();
            iRet = iRet ^ this.SpectrumRbw.GetHashCode();
            iRet = iRet ^ this.SpectrumAvgTime.GetHashCode();
            iRet = iRet ^ this.SpectrumAvgNum.GetHashCode();
            iRet = iRet ^ this.SpectrumFftOverlap.GetHashCode();
            iRet = iRet ^ this.SpectrumAvgType.GetHashCode();

            return iRet;
        }


        #region "--- CONSTRUCTORS ---"

        /// <summary>
        /// Builds a usable single-channel setup: one default ChannelInfo, with NumChannels 1 to
        /// match, a 512-point hardware FFT with a Gaussian window, and averaging off.
        /// </summary>
        public AcquisitionInfo()
        {
            this.AcquisitionMode = AcquisitionMode.HardwareFFT;
            this.NumChannels = 1;
            this.Channels = new ChannelInfo[1];
            this.Channels[0] = new ChannelInfo();

            this.FftLength = FFTAcquisitionLength.FFTAcquisitionLength_512;
            this.IqUnits = IQUnitsEnum.SquareRootMilliWatts;
            this.FFTWindowShape = FFTWindowShapeEnum.Gaussian;
            this.SpectrumSpan = 1e6; // 1MHz
            this.SpectrumRbw = 1e6; // 1MHz: RBW = SPAN for Spectrum Analyzer.
            this.SpectrumAvgTime = 0.1; // 100ms
            this.SpectrumAvgNum = 1;
            this.SpectrumFftOverlap = 0.90;
            this.SpectrumAvgType = SpectrumAveragesType.Off;
        }

        /// <summary>
        /// Restores every field, NumChannels included, from the keys GetObjectData writes. Key
        /// strings and types must match exactly on both sides, or GetValue throws
        /// SerializationException for the missing key. Channels comes back as a whole ChannelInfo[]
        /// and is null if it was stored null.
        /// </summary>
        public AcquisitionInfo(SerializationInfo info, StreamingContext context)
        {
            this.AcquisitionMode = (AcquisitionMode)info.GetValue("AcquisitionInfo+AcquisitionMode", typeof(AcquisitionMode));
            this.NumChannels = (int)info.GetValue("AcquisitionInfo+NumChannels", typeof(int));
            this.Channels = (ChannelInfo[])info.GetValue("AcquisitionInfo+Channels", typeof(ChannelInfo[]));
            this.FftLength = (FFTAcquisitionLength)info.GetValue("AcquisitionInfo+FftLength", typeof(FFTAcquisitionLength));
            this.IqUnits = (IQUnitsEnum)info.GetValue("AcquisitionInfo+IqUnits", typeof(IQUnitsEnum));
            this.FFTWindowShape = (FFTWindowShapeEnum)info.GetValue("AcquisitionInfo+FFTWindowShape", typeof(FFTWindowShapeEnum));
            this.SpectrumSpan = (double)info.GetValue("AcquisitionInfo+SpectrumSpan", typeof(double));
            this.SpectrumRbw = (double)info.GetValue("AcquisitionInfo+SpectrumRbw", typeof(double));
            this.SpectrumAvgTime = (double)info.GetValue("AcquisitionInfo+SpectrumAvgTime", typeof(double));
            this.SpectrumAvgNum = (int)info.GetValue("AcquisitionInfo+SpectrumAvgNum", typeof(int));
            this.SpectrumFftOverlap = (double)info.GetValue("AcquisitionInfo+SpectrumFftOverlap", typeof(double));
            this.SpectrumAvgType = (SpectrumAveragesType)info.GetValue("AcquisitionInfo+SpectrumAvgType", typeof(SpectrumAveragesType));
        }
        #endregion // CONSTRUCTORS




        #region "--- Serialization ---"
        /// <summary>
        /// Writes twelve values under keys prefixed "AcquisitionInfo+"; renaming a key stops data
        /// stored under the old name from loading.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("AcquisitionInfo+AcquisitionMode", this.AcquisitionMode);
            info.AddValue("AcquisitionInfo+NumChannels", this.NumChannels);
            info.AddValue("AcquisitionInfo+Channels", this.Channels);
            info.AddValue("AcquisitionInfo+FftLength", this.FftLength);
            info.AddValue("AcquisitionInfo+IqUnits", this.IqUnits);
            info.AddValue("AcquisitionInfo+FFTWindowShape", this.FFTWindowShape);
            info.AddValue("AcquisitionInfo+SpectrumSpan", this.SpectrumSpan);
            info.AddValue("AcquisitionInfo+SpectrumRbw", this.SpectrumRbw);
            info.AddValue("AcquisitionInfo+SpectrumAvgTime", this.SpectrumAvgTime);
            info.AddValue("AcquisitionInfo+SpectrumAvgNum", this.SpectrumAvgNum);
            info.AddValue("AcquisitionInfo+SpectrumFftOverlap", this.SpectrumFftOverlap);
            info.AddValue("AcquisitionInfo+SpectrumAvgType", this.SpectrumAvgType);

        }
        #endregion // Serialization
    }

    /// <summary>
    /// Per-channel settings: AcquistionTime, IFBW, OffsetFrequency, and a filter given by FilterBw,
    /// FilterType and FilterAlpha. Every field is a double or an enum, so copying by value shares
    /// nothing.
    /// </summary>
    [Serializable()]
    public class ChannelInfo
    {

        protected double m_IFBW;
        protected double m_AcquistionTime;
        protected double m_OffsetFrequency;

        protected double m_FilterBw;
        protected ChannelFilterShapeEnum m_FilterType;
        protected double m_FilterAlpha;

        public double AcquistionTime
        {
            get { return m_AcquistionTime; }
            set { m_AcquistionTime = value; }
        }

        public double IFBW
        {
            get { return m_IFBW; }
            set { m_IFBW = value; }
        }

        public double OffsetFrequency
        {
            get { return m_OffsetFrequency; }
            set { m_OffsetFrequency = value; }
        }

        public double FilterBw
        {
            get { return m_FilterBw; }
            set { m_FilterBw = value; }
        }

        public ChannelFilterShapeEnum FilterType
        {
            get { return m_FilterType; }
            set { m_FilterType = value; }
        }

        public double FilterAlpha
        {
            get { return m_FilterAlpha; }
            set { m_FilterAlpha = value; }
        }

        #region --- CONSTRUCTORS ---
        /// <summary>
        /// Defaults give the text "0.1;10000000;0;1000000;None;0.22" under a culture with '.' as
        /// decimal mark, and this is the channel AcquisitionInfo's constructor adds.
        /// </summary>
        public ChannelInfo()
        {
            this.AcquistionTime = 0.1;
            this.IFBW = 10e6;
            this.OffsetFrequency = 0.0;
            this.FilterBw = 1e6;
            this.FilterType = ChannelFilterShapeEnum.None;
            this.FilterAlpha = 0.22;
        }

        /// <summary>
        /// Keys carry the prefix "PowerAccumulationInfo+" rather than the class name; they must
        /// stay identical to the ones GetObjectData writes, or stored data will no longer load.
        /// </summary>
        public ChannelInfo(SerializationInfo info, StreamingContext context)
        {
            this.AcquistionTime = (double)info.GetValue("PowerAccumulationInfo+AcquistionTime", typeof(double));
            this.IFBW = (double)info.GetValue("PowerAccumulationInfo+IFBW", typeof(double));
            this.OffsetFrequency = (double)info.GetValue("PowerAccumulationInfo+OffsetFrequency", typeof(double));
            this.FilterBw = (double)info.GetValue("PowerAccumulationInfo+FilterBw", typeof(double));
            this.FilterType = (ChannelFilterShapeEnum)info.GetValue("PowerAccumulationInfo+FilterType", typeof(ChannelFilterShapeEnum));
            this.FilterAlpha = (double)info.GetValue("PowerAccumulationInfo+FilterAlpha", typeof(double));
        }
        #endregion // CONSTRUCTORS

        #region "--- Serialization ---"
        /// <summary>
        /// Writes the six settings under the same keys the serialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("PowerAccumulationInfo+AcquistionTime", this.AcquistionTime);
            info.AddValue("PowerAccumulationInfo+IFBW", this.IFBW);
            info.AddValue("PowerAccumulationInfo+OffsetFrequency", this.OffsetFrequency);
            info.AddValue("PowerAccumulationInfo+FilterBw", this.FilterBw);
            info.AddValue("PowerAccumulationInfo+FilterType", this.FilterType);
            info.AddValue("PowerAccumulationInfo+FilterAlpha", this.FilterAlpha);

        }
        #endregion // Serialization

        /// <summary>
        /// A memberwise copy is already fully independent here because every field is a double or
        /// an enum.
        /// </summary>
        public object Clone()
        {
            ChannelInfo ai = this.MemberwiseClone() as ChannelInfo;

            return ai;
        }

        #region ToString and Parse

        /// <summary>
        /// Six ';'-separated fields with no trailing separator, using the current culture. The ';'
        /// keeps a channel's text inside a single ':' field of AcquisitionInfo's text, and no '#'
        /// appears to split it further.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.AcquistionTime.ToString());
            sb.Append(";");
            // ----

            sb.Append(this.IFBW.ToString());
            sb.Append(";");
            // ----

            sb.Append(this.OffsetFrequency.ToString());
            sb.Append(";");
            // ----

            sb.Append(this.FilterBw.ToString());
            sb.Append(";");
            // ----

            sb.Append(this.FilterType.ToString());
            sb.Append(";");
            // ----
            sb.Append(this.FilterAlpha.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Fills this instance in place rather than returning a new one, reading six tokens by
        /// position in ToString's order. Fields are assigned one at a time, so a bad token leaves
        /// earlier fields overwritten and later ones unchanged when the exception is thrown. Extra
        /// tokens are ignored.
        /// </summary>
        public void Parse(string s)
        {
            string[] sTokens = s.Split(new char[] { ';' });

            int i = 0;
            this.AcquistionTime = Double.Parse(sTokens[i++]);
            this.IFBW = Double.Parse(sTokens[i++]);
            this.OffsetFrequency = Double.Parse(sTokens[i++]);
            this.FilterBw = Double.Parse(sTokens[i++]);
            this.FilterType = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), sTokens[i++]);
            this.FilterAlpha = Double.Parse(sTokens[i++]);
        }


        #endregion // ToString and Parse
        /// <summary>
        /// Value equality, as in AcquisitionInfo: two nulls are equal, and null against non-null is
        /// not.
        /// </summary>
        public static bool operator ==(ChannelInfo obj1, ChannelInfo obj2)
        {
            return Equals(obj1, obj2);
        }
        public static bool operator !=(ChannelInfo obj1, ChannelInfo obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Reference null check on object parameters, then the instance Equals for two ChannelInfo
        /// values. A non-null ChannelInfo against null reaches obj1.Equals(null), which returns
        /// false.
        /// </summary>
        public static new bool Equals(object obj1, object obj2)
        {
            if (obj1 == null)
            {
                return (obj2 == null);
            }

            if ((obj1 is ChannelInfo) && (obj2 is ChannelInfo))
            {
                return ((ChannelInfo)obj1).Equals((ChannelInfo)obj2);
            }

            return obj1.Equals(obj2);
        }

        /// <summary>
        /// Exact == on all six settings, so values that differ only by floating-point rounding are
        /// unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            ChannelInfo pai = obj as ChannelInfo;

            if (obj == null)
                return false;

            if (!(obj is ChannelInfo))
                return false;

            bool ret = true;
            ret &= (this.AcquistionTime == pai.AcquistionTime);
            ret &= (this.IFBW == pai.IFBW);
            ret &= (this.OffsetFrequency == pai.OffsetFrequency);
            ret &= (this.FilterBw == pai.FilterBw);
            ret &= (this.FilterType == pai.FilterType);
            ret &= (this.FilterAlpha == pai.FilterAlpha);

            return ret;
        }

        /// <summary>
        /// XOR of the six settings' hashes. The default OffsetFrequency of 0.0 adds nothing, and
        /// two settings with equal values cancel; that raises collisions but never breaks agreement
        /// with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            int iRet = 0;

            iRet = iRet ^ this.AcquistionTime.GetHashCode();
            iRet = iRet ^ this.IFBW.GetHashCode();
            iRet = iRet ^ this.OffsetFrequency.GetHashCode();
            iRet = iRet ^ this.FilterBw.GetHashCode();
            iRet = iRet ^ this.FilterType.GetHashCode();
            iRet = iRet ^ this.FilterAlpha.GetHashCode();

            return iRet;
        }

    }
    /// <summary>
    /// Seven trigger output settings held as enums, a bool and a double, so the memberwise Clone
    /// gives a fully independent copy.
    /// </summary>
    [Serializable()]
    
    public class TriggerOutputInfo : ICloneable
    {
        protected SigGenSyncTriggerOut m_TriggerOutSync;
        protected SigGenMarker m_TriggerOutMarkerRouting;
        protected TriggerOutRoute m_TriggerOutRoute;
        protected bool m_TriggerOutEnable;
        protected TriggerOutPolarity m_TriggerOutPolarity;
        protected double m_TriggerOutPulseWidth;
        protected TriggerMode m_TriggerOutMode;

        #region "--- PROPERTIES ---"


        public SigGenSyncTriggerOut TriggerOutSync
        {
            get { return m_TriggerOutSync; }
            set { m_TriggerOutSync = value; }
        }

        public SigGenMarker TriggerOutMarkerRouting
        {
            get { return m_TriggerOutMarkerRouting; }
            set { m_TriggerOutMarkerRouting = value; }
        }

        public TriggerOutRoute TriggerOutRoute
        {
            get { return m_TriggerOutRoute; }
            set { m_TriggerOutRoute = value; }
        }

        public bool TriggerOutEnable
        {
            get { return m_TriggerOutEnable; }
            set { m_TriggerOutEnable = value; }
        }

        public TriggerOutPolarity TriggerOutPolarity
        {
            get { return m_TriggerOutPolarity; }
            set { m_TriggerOutPolarity = value; }
        }

        public double TriggerOutPulseWidth
        {
            get { return m_TriggerOutPulseWidth; }
            set { m_TriggerOutPulseWidth = value; }
        }

        public TriggerMode TriggerOutMode
        {
            get { return m_TriggerOutMode; }
            set { m_TriggerOutMode = value; }
        }
        #endregion // PROPERTIES


        /// <summary>
        /// ICloneable.Clone returns object, so callers cast the result back to TriggerOutputInfo.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }



        #region ToString and Parse

        /// <summary>
        /// Seven ':'-separated fields with no trailing separator, read back by position in Parse.
        /// Booleans appear as "True" or "False"; the pulse width uses the invariant culture, so the
        /// text holds no ',' for a list to split at. Defaults give
        /// "PerArb:DataMarker0:FrontPanel:True:Positive:0.01:Level".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.TriggerOutSync.ToString());
            sb.Append(":");
            sb.Append(this.TriggerOutMarkerRouting.ToString());
            sb.Append(":");
            sb.Append(this.TriggerOutRoute.ToString());
            sb.Append(":");
            sb.Append(this.TriggerOutEnable.ToString());
            sb.Append(":");
            sb.Append(this.TriggerOutPolarity.ToString());
            sb.Append(":");
            sb.Append(this.TriggerOutPulseWidth.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.Append(":");
            sb.Append(this.TriggerOutMode.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Reads the seven tokens in ToString's order and parses the pulse width with the invariant
        /// culture, as ToString writes it, so this text round-trips across cultures. Boolean.Parse
        /// accepts "True" or "False" in any letter case. Like ChannelInfo.Parse, this updates the
        /// instance field by field, so a failing token leaves earlier fields changed.
        /// </summary>
        public void Parse(string s)
        {
            string[] sTokens = s.Split(new char[] { ':' });

            int i = 0;

            this.TriggerOutSync = (SigGenSyncTriggerOut)System.Enum.Parse(typeof(SigGenSyncTriggerOut), sTokens[i++]);
            this.TriggerOutMarkerRouting = (SigGenMarker)System.Enum.Parse(typeof(SigGenMarker), sTokens[i++]);
            this.TriggerOutRoute = (TriggerOutRoute)System.Enum.Parse(typeof(TriggerOutRoute), sTokens[i++]);
            this.TriggerOutEnable = Boolean.Parse(sTokens[i++]);
            this.TriggerOutPolarity = (TriggerOutPolarity)System.Enum.Parse(typeof(TriggerOutPolarity), sTokens[i++]);
            this.TriggerOutPulseWidth = Double.Parse(sTokens[i++], System.Globalization.CultureInfo.InvariantCulture);
            this.TriggerOutMode = (TriggerMode)System.Enum.Parse(typeof(TriggerMode), sTokens[i++]);
        }
        #endregion // ToString and Parse

        /// <summary>
        /// Same value-equality pattern as the other classes, over the seven settings.
        /// </summary>
        public static bool operator ==(TriggerOutputInfo obj1, TriggerOutputInfo obj2)
        {
            return Equals(obj1, obj2);
        }
        public static bool operator !=(TriggerOutputInfo obj1, TriggerOutputInfo obj2)
        {
            return !(obj1 == obj2);
        }
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return (o2 == null);
            else if ((o is TriggerOutputInfo) && (o2 is TriggerOutputInfo))
                return (((TriggerOutputInfo)o).Equals((TriggerOutputInfo)o2));
            else
                return o.Equals(o2);
        }
        /// <summary>
        /// Exact comparison of all seven fields, the double pulse width included.
        /// </summary>
        public override bool Equals(object obj)
        {
            TriggerOutputInfo c = obj as TriggerOutputInfo;
            if (obj == null)
                return false;

            if (!(obj is TriggerOutputInfo))
                return false;

            bool ret = true;
            ret &= (this.TriggerOutSync == c.TriggerOutSync);
            ret &= (this.TriggerOutMarkerRouting == c.TriggerOutMarkerRouting);
            ret &= (this.TriggerOutRoute == c.TriggerOutRoute);
            ret &= (this.TriggerOutEnable == c.TriggerOutEnable);
            ret &= (this.TriggerOutPolarity == c.TriggerOutPolarity);
            ret &= (this.TriggerOutPulseWidth == c.TriggerOutPulseWidth);
            ret &= (this.TriggerOutMode == c.TriggerOutMode);

            return ret;
        }
        /// <summary>
        /// XOR of the seven fields' hashes; every field that Equals compares is included, so equal
        /// objects always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            int iRet = 0;

            iRet = iRet ^ this.TriggerOutSync.GetHashCode();
            iRet = iRet ^ this.TriggerOutMarkerRouting.GetHashCode();
            iRet = iRet ^ this.TriggerOutRoute.GetHashCode();
            iRet = iRet ^ this.TriggerOutEnable.GetHashCode();
            iRet = iRet ^ this.TriggerOutPolarity.GetHashCode();
            iRet = iRet ^ this.TriggerOutPulseWidth.GetHashCode();
            iRet = iRet ^ this.TriggerOutMode.GetHashCode();

            return iRet;
        }

        #region "--- CONSTRUCTOR ---"
        /// <summary>
        /// TriggerOutEnable starts true, so a default instance has output enabled; the pulse width
        /// 0.010 carries no unit anywhere in this code.
        /// </summary>
        public TriggerOutputInfo()
        {
            this.TriggerOutSync = SigGenSyncTriggerOut.PerArb;
            this.TriggerOutMarkerRouting = SigGenMarker.DataMarker0;
            this.TriggerOutRoute = TriggerOutRoute.FrontPanel;
            this.TriggerOutEnable = true;
            this.TriggerOutPolarity = TriggerOutPolarity.Positive;
            this.TriggerOutPulseWidth = .010;
            this.TriggerOutMode = TriggerMode.Level;
        }

        /// <summary>
        /// Reads the keys prefixed "TriggerOutputInfo+" that GetObjectData writes; a missing key
        /// makes GetValue throw SerializationException.
        /// </summary>
        public TriggerOutputInfo(SerializationInfo info, StreamingContext context)
        {
            this.TriggerOutSync = (SigGenSyncTriggerOut)info.GetValue("TriggerOutputInfo+TriggerOutSync", typeof(SigGenSyncTriggerOut));
            this.TriggerOutMarkerRouting = (SigGenMarker)info.GetValue("TriggerOutputInfo+TriggerOutMarkerRouting", typeof(SigGenMarker));
            this.TriggerOutRoute = (TriggerOutRoute)info.GetValue("TriggerOutputInfo+TriggerOutRoute", typeof(TriggerOutRoute));
            this.TriggerOutEnable = (bool)info.GetValue("TriggerOutputInfo+TriggerOutEnable", typeof(bool));
            this.TriggerOutPolarity = (TriggerOutPolarity)info.GetValue("TriggerOutputInfo+TriggerOutPolarity", typeof(TriggerOutPolarity));
            this.TriggerOutPulseWidth = (double)info.GetValue("TriggerOutputInfo+TriggerOutPulseWidth", typeof(double));
            this.TriggerOutMode = (TriggerMode)info.GetValue("TriggerOutputInfo+TriggerOutMode", typeof(TriggerMode));
        }
        #endregion // CONSTRUCTOR

        #region "--- Serialization ---"
        /// <summary>
        /// Writes the seven settings under the same keys the serialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("TriggerOutputInfo+TriggerOutSync", this.TriggerOutSync);
            info.AddValue("TriggerOutputInfo+TriggerOutMarkerRouting", this.TriggerOutMarkerRouting);
            info.AddValue("TriggerOutputInfo+TriggerOutRoute", this.TriggerOutRoute);
            info.AddValue("TriggerOutputInfo+TriggerOutEnable", this.TriggerOutEnable);
            info.AddValue("TriggerOutputInfo+TriggerOutPolarity", this.TriggerOutPolarity);
            info.AddValue("TriggerOutputInfo+TriggerOutPulseWidth", this.TriggerOutPulseWidth);
            info.AddValue("TriggerOutputInfo+TriggerOutMode", this.TriggerOutMode);

        }
        #endregion // Serialization
    }
    /// <summary>
    /// One port's settings: PortID, Role, VisaSessionID, JobID and IsFifo, held as ints, an enum
    /// and a bool, so the memberwise Clone shares nothing with the source.
    /// </summary>
    [Serializable]
    
    public class PeerToPeerPort
    {
        protected int mPortID;
        protected PeerToPeerPortRoleEnum mRole;
        protected int mVisaSessionID;
        protected int mJobID;
        protected bool mIsFifo;

        #region "--- PROPERTIES ---"

        public int PortID
        {
            get { return mPortID; }
            set { mPortID = value; }
        }

        public PeerToPeerPortRoleEnum Role
        {
            get { return mRole; }
            set { mRole = value; }
        }

        public int VisaSessionID
        {
            get { return mVisaSessionID; }
            set { mVisaSessionID = value; }
        }

        public int JobID
        {
            get { return mJobID; }
            set { mJobID = value; }
        }

        public bool IsFifo
        {
            get { return mIsFifo; }
            set { mIsFifo = value; }
        }

        #endregion // PROPERTIES


        public object Clone()
        {
            return this.MemberwiseClone();
        }

        #region ToString and Parse

        /// <summary>
        /// Five ':'-separated fields with no trailing separator, so the defaults give
        /// "0:MasterConsumer:0:0:False". The integers are formatted with the current culture.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(this.PortID.ToString());
            sb.Append(":");
            sb.Append(this.Role.ToString());
            sb.Append(":");
            sb.Append(this.VisaSessionID.ToString());
            sb.Append(":");
            sb.Append(this.JobID.ToString());
            sb.Append(":");
            sb.Append(this.IsFifo.ToString());

            return sb.ToString();
        }

        /// <summary>
        /// Reads the five tokens back by position. Int32.Parse throws OverflowException for values
        /// outside the int range, and a failure partway through leaves earlier fields already
        /// assigned.
        /// </summary>
        public void Parse(string s)
        {
            string[] sTokens = s.Split(new char[] { ':' });

           int i = 0;

            this.PortID = Int32.Parse(sTokens[i++]);
            this.Role = (PeerToPeerPortRoleEnum)Enum.Parse(typeof(PeerToPeerPortRoleEnum), sTokens[i++]);
            this.VisaSessionID = Int32.Parse(sTokens[i++]);
            this.JobID = Int32.Parse(sTokens[i++]);
            this.IsFifo = Boolean.Parse(sTokens[i++]);

        }
        #endregion // ToString and Parse

        /// <summary>
        /// Value equality over the five fields, with nulls handled as in the other classes.
        /// </summary>
        public static bool operator ==(PeerToPeerPort obj1, PeerToPeerPort obj2)
        {
            return Equals(obj1, obj2);
        }
        public static bool operator !=(PeerToPeerPort obj1, PeerToPeerPort obj2)
        {
            return !(obj1 == obj2);
        }
        public static new bool Equals(object o, object o2)
        {
            if (o == null)
                return (o2 == null);
            else if ((o is PeerToPeerPort) && (o2 is PeerToPeerPort))
                return (((PeerToPeerPort)o).Equals((PeerToPeerPort)o2));
            else
                return o.Equals(o2);
        }
        public override bool Equals(object obj)
        {
            PeerToPeerPort c = obj as PeerToPeerPort;
            if (obj == null)
                return false;

            if (!(obj is PeerToPeerPort))
                return false;

            bool ret = true;
            ret &= (this.PortID == c.PortID);
            ret &= (this.Role == c.Role);
            ret &= (this.VisaSessionID == c.VisaSessionID);
            ret &= (this.JobID == c.JobID);
            ret &= (this.IsFifo == c.IsFifo);

            return ret;

        }
        /// <summary>
        /// XOR of the field hashes; the default zero ints each add nothing, so only Role and IsFifo
        /// shape a default port's hash.
        /// </summary>
        public override int GetHashCode()
        {
            int iRet = 0;

            iRet = iRet ^ this.PortID.GetHashCode();
            iRet = iRet ^ this.Role.GetHashCode();
            iRet = iRet ^ this.VisaSessionID.GetHashCode();
            iRet = iRet ^ this.JobID.GetHashCode();
            iRet = iRet ^ this.IsFifo.GetHashCode();

            return iRet;
        }

        #region "--- CONSTRUCTORS ---"
        public PeerToPeerPort()
        {
            this.PortID = 0;
            this.Role = PeerToPeerPortRoleEnum.MasterConsumer;
            this.VisaSessionID = 0;
            this.JobID = 0;
            this.IsFifo = false;
        }

        /// <summary>
        /// Reads the keys prefixed "PeerToPeerPort+" that GetObjectData writes; a missing key makes
        /// GetValue throw SerializationException.
        /// </summary>
        public PeerToPeerPort(SerializationInfo info, StreamingContext context)
        {
            this.PortID = (int)info.GetValue("PeerToPeerPort+PortID", typeof(int));
            this.Role = (PeerToPeerPortRoleEnum)info.GetValue("PeerToPeerPort+Role", typeof(PeerToPeerPortRoleEnum));
            this.VisaSessionID = (int)info.GetValue("PeerToPeerPort+VisaSessionID", typeof(int));
            this.JobID = (int)info.GetValue("PeerToPeerPort+JobID", typeof(int));
            this.IsFifo = (bool)info.GetValue("PeerToPeerPort+IsFifo", typeof(bool));
        }
        #endregion // CONSTRUCTORS

        #region "--- Serialization ---"
        /// <summary>
        /// Writes the five fields under the same keys the serialization constructor reads.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            info.AddValue("PeerToPeerPort+PortID", this.PortID);
            info.AddValue("PeerToPeerPort+Role", this.Role);
            info.AddValue("PeerToPeerPort+VisaSessionID", this.VisaSessionID);
            info.AddValue("PeerToPeerPort+JobID", this.JobID);
            info.AddValue("PeerToPeerPort+IsFifo", this.IsFifo);

        }
        #endregion // Serialization
    }




    /// <summary>
    /// A plain value record for one license entry: a 16-bit slot index and four strings stored as
    /// given. The public fields let callers change any of them directly, and copying the struct
    /// copies the string references.
    /// </summary>
    public struct PacketLicenseInfo
    {
        public UInt16 slotindex;
        public string status;
        public string time;
        public string filename;
        public string waveformidentifier;

        /// <summary>
        /// Sets every field, as a struct constructor must before it returns.
        /// </summary>
        public PacketLicenseInfo(UInt16 slotindex, string status, string time, string filename, string waveformidentifier)
        {
            this.slotindex = slotindex;
            this.status = status;
            this.time = time;
            this.filename = filename;
            this.waveformidentifier = waveformidentifier;
        }

        /// <summary>
        /// Assigns the current struct to the struct being passed as a parameter
        /// </summary>
        /// <param name="rhs">Struct being assigned to</param>
        /// <returns>Current Struct</returns>
        public PacketLicenseInfo Assign(ref PacketLicenseInfo rhs)
        {
            // rhs is passed by ref, so the caller's own variable is overwritten field by field;
            // the returned value is a separate copy of this struct, so later changes to it reach
            // neither this nor rhs.
            rhs.slotindex = this.slotindex;
            rhs.status = this.status;
            rhs.time = this.time;
            rhs.filename = this.filename;
            rhs.waveformidentifier = this.waveformidentifier;

            return this;
        }

    }




}
