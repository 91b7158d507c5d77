/*
 * Converts one external comb-calibrator correction state between the live CorrectionState object
 * and a flat table row (ICombCalibratorCorrectionStateCalTable), with this class's properties as
 * the form in between. Data enters through one of the two converting constructors and leaves
 * through the matching CopyTo overload: a table row is read in and copied to a state, or a state
 * is read in and copied to a row. In the table, enum arrays are '+'-joined names, Guids are
 * 16-byte arrays, and attenuator ranges are a type name plus start, stop and step values. The
 * mixer setup is stored as BinaryFormatter bytes, and reading them back goes through a binder
 * limited to a fixed type list. Equivalent compares two instances field by field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.Physics;
using PelraRel.SAPhysics.CombCalibration;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class ExternalCombCalibratorCorrectionStateRow
    {
        /// <summary>
        /// Set to true by both converting constructors and to false by the parameterless one; the
        /// property has no setter, so the value is fixed at construction.
        /// </summary>
        bool m_RowFound;
        public bool RowFound
        {
            get
            {
                return m_RowFound;
            }
        }

        public string Name { get; set; }
        public bool UserEnabled { get; set; }
        public Guid ID { get; set; }
        public Guid SetID { get; set; }
        /// <summary>
        /// Scalar is declared first, so it is the zero value left behind when a parse fails or a
        /// switch below matches no case.
        /// </summary>
        public enum CalibrationTypeEnum { Scalar, Vector }
        public CalibrationTypeEnum CalibrationType { get; set; }
        public PelraRel.SAPhysics.CombCalibration.Range Frequencies { get; set; }
        public IFTypes[] IFType { get; set; }
        public LOMode[] LoMode { get; set; }
        public PreAmpMode[] PreAmpMode { get; set; }
        public bool UsePreselector { get; set; }
        public bool UseRFPreselector { get; set; }
        public bool DCCoupled { get; set; }
        public bool LowBandSwitchBypass { get; set; }

        public bool MatchState { get; set; }

        public DateTime LastCalibration { get; set; }

        public AttenuatorRange MechanicalAttenuatorRange { get; set; }
        public AttenuatorRange ElectricalAttenuatorRange { get; set; }
        public IFAttenuatorRange IFAttenuatorRange { get; set; }
        public AttenuatorRange SecondInputAttenuatorRange { get; set; }
        public bool PreFilterEnable { get; set; }
        public double PreFilterBandwidth { get; set; }
        public ImageShiftFrequency[] ImageShiftType { get; set; }

        public double ImageShiftFrequency { get; set; }
        public MixerSetup MixerSetup { get; set; }

        /// <summary>
        /// Every other property stays at its default, so reference-typed ones such as Name, the
        /// arrays and the ranges are null; they must be filled before CopyTo or Equivalent, since
        /// both dereference them.
        /// </summary>
        public ExternalCombCalibratorCorrectionStateRow()
        {
            m_RowFound = false;
        }

       
        /// <summary>
        /// SetID comes from the setId argument rather than from state; every other property is read
        /// from state.
        /// </summary>
        public ExternalCombCalibratorCorrectionStateRow(Guid setId, CorrectionState state)
        {
            m_RowFound = true;
            Name = state.Name;
            UserEnabled = state.UserEnabled;
            ID = state.ID;
            SetID = setId;

            // A CalibrationType value outside these two cases leaves the property at its default,
            // Scalar.
            switch (state.CalibrationType)
            {
                case PelraRel.Physics.CalibrationType.Scalar:
                    CalibrationType = CalibrationTypeEnum.Scalar;
                    break;
                case PelraRel.Physics.CalibrationType.Vector:
                    CalibrationType = CalibrationTypeEnum.Vector;
                    break;
            }

            Frequencies = state.Frequencies;

            // Arrays are reference types, so this row and the state hold the same array objects,
            // and an element changed through one is seen through the other.
            IFType = state.IFTypes;
            LoMode = state.LOModes;
            PreAmpMode = state.PreAmpModes;

            UsePreselector = state.UsePreselector;
            UseRFPreselector = state.UseRfPreselector;
            DCCoupled = state.DCCoupled;
            LowBandSwitchBypass = state.LowBandSwitchBypass;

            MatchState = state.MatchState;
            LastCalibration = state.LastCalibration;

            MechanicalAttenuatorRange = state.MechanicalAttenuator;
            ElectricalAttenuatorRange = state.ElectricalAttenuator;
            IFAttenuatorRange = state.IFAttenuator;
            SecondInputAttenuatorRange = state.SecondInputAttenuator;
            PreFilterEnable = state.PreFilterEnable;
            PreFilterBandwidth = state.PreFilterBandwidth;
            ImageShiftType = state.ImageShiftType;
            ImageShiftFrequency = state.ImageShiftCustomFrequency;

            MixerSetup = state.MixerSetup;
        }

       

        /// <summary>
        /// new Guid(byte[]) needs exactly 16 bytes and throws ArgumentException otherwise;
        /// CopyTo(table) writes the ID and SetID in that form.
        /// </summary>
        public ExternalCombCalibratorCorrectionStateRow(ICombCalibratorCorrectionStateCalTable row)
        {
            m_RowFound = true;
            Name = row.Name;
            UserEnabled = row.UserEnabled;
            ID = new Guid(row.ID);
            SetID = new Guid(row.SetID);

            CalibrationTypeEnum calType;
            // The return value is ignored: on failure TryParse sets calType to the zero value, so
            // an unreadable name becomes Scalar instead of throwing.
            Enum.TryParse(row.CalibrationType, out calType);
            CalibrationType = calType;

            Frequencies = new PelraRel.SAPhysics.CombCalibration.Range(row.FrequencyStart, row.FrequencyStop,
                row.FrequencyStep);

            // The table holds each array as names joined by '+', so "A+B" splits into two parts.
            // An empty string still yields one part, "", which fails to parse and adds a single
            // zero-valued entry. The LO and pre-amp loops below follow the same rule.
            string[] ifTypeParts = row.IFType.Split('+');
            List<IFTypes> ifTypes = new List<IFTypes>();
            foreach (string part in ifTypeParts)
            {
                IFTypes single;
                Enum.TryParse(part, out single);
                ifTypes.Add(single);
            }
            IFType = ifTypes.ToArray();

            string[] loModeParts = row.LOMode.Split('+');
            List<LOMode> loModes = new List<LOMode>();
            foreach (string part in loModeParts)
            {
                LOMode single;
                Enum.TryParse(part, out single);
                loModes.Add(single);
            }
            LoMode = loModes.ToArray();

            string[] preAmpModeParts = row.PreAmpMode.Split('+');
            List<PreAmpMode> preAmpModes = new List<PreAmpMode>();
            foreach (string part in preAmpModeParts)
            {
                PreAmpMode single;
                Enum.TryParse(part, out single);
                preAmpModes.Add(single);
            }
            PreAmpMode = preAmpModes.ToArray();

            UsePreselector = row.UsePreselector;
            UseRFPreselector = row.UseRFPreselector;
            DCCoupled = row.DCCoupled;
            LowBandSwitchBypass = row.LowBandSwitchBypass;

            MatchState = row.MatchState;
            LastCalibration = row.LastCalibration;

            // One variable serves three of the range fields. Each TryParse overwrites it, even on
            // failure, where it gets the zero value, so no type carries over from the previous
            // field.
            AttenRangeType attenType;

            // MechanicalAttenuatorRange
            Enum.TryParse(row.MechanicalAttenuatorRangeType, out attenType);
            // For every type except Dynamic, the stored start, stop and step values are ignored
            // and the range comes from the matching factory method. A type that matches no case
            // leaves the property at its default.
            switch (attenType)
            {
                case AttenRangeType.Dynamic:
                    MechanicalAttenuatorRange = new AttenuatorRange(row.MechanicalAttenuatorRangeStart,
                        row.MechanicalAttenuatorRangeStop, row.MechanicalAttenuatorRangeStep);
                    break;
                case AttenRangeType.All:
                    MechanicalAttenuatorRange = AttenuatorRange.All();
                    break;
                case AttenRangeType.Reference:
                    MechanicalAttenuatorRange = AttenuatorRange.Reference();
                    break;
                case AttenRangeType.Bypass:
                    MechanicalAttenuatorRange = AttenuatorRange.Bypass();
                    break;
            }

            // ElectricalAttenuatorRange
            Enum.TryParse(row.ElectricalAttenuatorRangeType, out attenType);
            switch (attenType)
            {
                case AttenRangeType.Dynamic:
                    ElectricalAttenuatorRange = new AttenuatorRange(row.ElectricalAttenuatorRangeStart,
                        row.ElectricalAttenuatorRangeStop, row.ElectricalAttenuatorRangeStep);
                    break;
                case AttenRangeType.All:
                    ElectricalAttenuatorRange = AttenuatorRange.All();
                    break;
                case AttenRangeType.Reference:
                    ElectricalAttenuatorRange = AttenuatorRange.Reference();
                    break;
                case AttenRangeType.Bypass:
                    ElectricalAttenuatorRange = AttenuatorRange.Bypass();
                    break;
            }

            // IFAttenuatorRange
            IFAttenRangeType ifAttenType;
            Enum.TryParse(row.IFAttenuatorRangeType, out ifAttenType);
            switch (ifAttenType)
            {
                case IFAttenRangeType.Dynamic:
                    IFAttenuatorRange = new IFAttenuatorRange(row.IFAttenuatorRangeStart,
                        row.IFAttenuatorRangeStop, row.IFAttenuatorRangeStep);
                    break;
                case IFAttenRangeType.All:
                    IFAttenuatorRange = IFAttenuatorRange.All();
                    break;
                case IFAttenRangeType.Default:
                    IFAttenuatorRange = IFAttenuatorRange.Default();
                    break;
                case IFAttenRangeType.HighGain:
                    IFAttenuatorRange = IFAttenuatorRange.HighGain();
                    break;
                case IFAttenRangeType.LowGain:
                    IFAttenuatorRange = IFAttenuatorRange.LowGain();
                    break;
            }
            // This must follow the switch, because every case replaces the IFAttenuatorRange
            // object. The stored gain therefore also applies to the preset ranges that come from
            // All, Default, HighGain and LowGain.
            IFAttenuatorRange.StepGain = row.IFStepGain;

            // SecondInputAttenuatorRange
            Enum.TryParse(row.SecondInputAttenuatorRangeType, out attenType);
            switch (attenType)
            {
                case AttenRangeType.Dynamic:
                    SecondInputAttenuatorRange = new AttenuatorRange(row.SecondInputAttenuatorRangeStart,
                        row.SecondInputAttenuatorRangeStop, row.SecondInputAttenuatorRangeStep);
                    break;
                case AttenRangeType.All:
                    SecondInputAttenuatorRange = AttenuatorRange.All();
                    break;
                case AttenRangeType.Reference:
                    SecondInputAttenuatorRange = AttenuatorRange.Reference();
                    break;
                case AttenRangeType.Bypass:
                    SecondInputAttenuatorRange = AttenuatorRange.Bypass();
                    break;
            }

            PreFilterEnable = row.PreFilterEnable;
            PreFilterBandwidth = row.PreFilterBandwidth;
            // This uses the same '+' format and empty-string rule as the arrays above, with the
            // zero value of ImageShiftFrequency standing in for any part that does not parse.
            string[] imageShiftParts = row.ImageShiftType.Split('+');
            List<ImageShiftFrequency> imageShiftFreqs = new List<ImageShiftFrequency>();

            foreach (string part in imageShiftParts)
            {
                ImageShiftFrequency freq;
                Enum.TryParse(part, out freq);
                imageShiftFreqs.Add(freq);
            }

            ImageShiftType = imageShiftFreqs.ToArray();

            ImageShiftFrequency = row.ImageShiftFrequency;

            // The bytes are expected in the form CopyTo(table) writes. If they name any type
            // outside MixerSetupBinder's list, a SerializationException is thrown and construction
            // fails.
            BinaryFormatter formatter = new BinaryFormatter { Binder = new MixerSetupBinder() };
            using (var ms = new MemoryStream(row.MixerSetup))
            {
                MixerSetup = (MixerSetup)formatter.Deserialize(ms);
            }

        }


        /// <summary>
        /// Writes every property in the form the table-row constructor parses back. Enum ToString
        /// gives the member name, or the number for an undefined value, and TryParse accepts both
        /// forms.
        /// </summary>
        public void CopyTo(ICombCalibratorCorrectionStateCalTable tableRow)
        {
            tableRow.Name = Name;
            tableRow.UserEnabled = UserEnabled;
            // ToByteArray returns the 16 bytes in the same layout that the Guid(byte[])
            // constructor reads back.
            tableRow.ID = ID.ToByteArray();
            tableRow.SetID = SetID.ToByteArray();
            tableRow.CalibrationType = CalibrationType.ToString();

            tableRow.FrequencyStart = Frequencies.StartVal;
            tableRow.FrequencyStop = Frequencies.EndVal;
            tableRow.FrequencyStep = Frequencies.StepSize;

            // For example, two values give "A+B", and an empty array gives "", which reads back as
            // one zero-valued element rather than an empty array.
            tableRow.IFType = String.Join("+", IFType.Select(iftype => iftype.ToString()));
            tableRow.LOMode = String.Join("+", LoMode.Select(lomode => lomode.ToString()));
            tableRow.PreAmpMode = String.Join("+", PreAmpMode.Select(preampmode => preampmode.ToString()));

            tableRow.UsePreselector = UsePreselector;
            tableRow.UseRFPreselector = UseRFPreselector;
            tableRow.DCCoupled = DCCoupled;
            tableRow.LowBandSwitchBypass = LowBandSwitchBypass;
            tableRow.MatchState = MatchState;
            tableRow.LastCalibration = LastCalibration;

            // MechanicalAttenuatorRange
            tableRow.MechanicalAttenuatorRangeType = MechanicalAttenuatorRange.AttenRangeType.ToString();
            tableRow.MechanicalAttenuatorRangeStart = MechanicalAttenuatorRange.StartVal;
            tableRow.MechanicalAttenuatorRangeStop = MechanicalAttenuatorRange.EndVal;
            tableRow.MechanicalAttenuatorRangeStep = MechanicalAttenuatorRange.StepSize;
            // ElectricalAttenuatorRange
            tableRow.ElectricalAttenuatorRangeType = ElectricalAttenuatorRange.AttenRangeType.ToString();
            tableRow.ElectricalAttenuatorRangeStart = ElectricalAttenuatorRange.StartVal;
            tableRow.ElectricalAttenuatorRangeStop = ElectricalAttenuatorRange.EndVal;
            tableRow.ElectricalAttenuatorRangeStep = ElectricalAttenuatorRange.StepSize;
            // IFAttenuatorRange
            tableRow.IFAttenuatorRangeType = IFAttenuatorRange.IFAttenRangeType.ToString();
            tableRow.IFAttenuatorRangeStart = IFAttenuatorRange.StartVal;
            tableRow.IFAttenuatorRangeStop = IFAttenuatorRange.EndVal;
            tableRow.IFAttenuatorRangeStep = IFAttenuatorRange.StepSize;
            // StepGain is stored in its own column because the reading constructor reapplies it
            // after choosing the range.
            tableRow.IFStepGain = IFAttenuatorRange.StepGain;
            // SecondInputAttenuatorRange
            tableRow.SecondInputAttenuatorRangeType = SecondInputAttenuatorRange.AttenRangeType.ToString();
            tableRow.SecondInputAttenuatorRangeStart = SecondInputAttenuatorRange.StartVal;
            tableRow.SecondInputAttenuatorRangeStop = SecondInputAttenuatorRange.EndVal;
            tableRow.SecondInputAttenuatorRangeStep = SecondInputAttenuatorRange.StepSize;

            tableRow.PreFilterEnable = PreFilterEnable;
            tableRow.PreFilterBandwidth = PreFilterBandwidth;

            tableRow.ImageShiftType = String.Join("+", ImageShiftType.Select(shiftType => shiftType.ToString()));
            tableRow.ImageShiftFrequency = ImageShiftFrequency;

            // No binder is needed for writing. The reading side, however, accepts only
            // MixerSetupBinder's types, so a MixerSetup holding anything else serializes here but
            // fails to load back.
            BinaryFormatter formatter = new BinaryFormatter();
            using (var ms = new MemoryStream())
            {
                formatter.Serialize(ms, MixerSetup);
                tableRow.MixerSetup = ms.ToArray();
            }
        }

        /// <summary>
        /// Fills a state from this row. Frequencies, the four attenuator ranges and the mixer setup
        /// are cloned into the state, while the enum arrays are assigned directly and so are shared
        /// with it. SetID is not written to the state.
        /// </summary>
        public void CopyTo(CorrectionState state)
        {
            state.Name = Name;
            state.UserEnabled = UserEnabled;
            state.ID = ID;

            // A value outside these two cases leaves state.CalibrationType unchanged.
            switch (CalibrationType)
            {
                case CalibrationTypeEnum.Scalar:
                    state.CalibrationType = PelraRel.Physics.CalibrationType.Scalar;
                    break;
                case CalibrationTypeEnum.Vector:
                    state.CalibrationType = PelraRel.Physics.CalibrationType.Vector;
                    break;
            }

            state.Frequencies = (PelraRel.SAPhysics.CombCalibration.Range)(Frequencies).Clone();

            state.IFTypes = IFType;
            state.LOModes = LoMode;
            state.PreAmpModes = PreAmpMode;

            state.UsePreselector = UsePreselector;
            state.UseRfPreselector = UseRFPreselector;
            state.DCCoupled = DCCoupled;
            state.LowBandSwitchBypass = LowBandSwitchBypass;

            state.MatchState = MatchState;
            state.LastCalibration = LastCalibration;

            state.MechanicalAttenuator = (AttenuatorRange)MechanicalAttenuatorRange.Clone();
            state.ElectricalAttenuator = (AttenuatorRange)ElectricalAttenuatorRange.Clone();
            state.IFAttenuator = (IFAttenuatorRange)IFAttenuatorRange.Clone();
            state.SecondInputAttenuator = (AttenuatorRange)SecondInputAttenuatorRange.Clone();
            state.PreFilterEnable = PreFilterEnable;
            state.PreFilterBandwidth = PreFilterBandwidth;
            state.ImageShiftType = ImageShiftType;
            state.ImageShiftCustomFrequency = ImageShiftFrequency;

            state.MixerSetup = (MixerSetup)MixerSetup.Clone();
        }

        /// <summary>
        /// Returns true when both rows agree on every compared field. SetID, DCCoupled,
        /// LowBandSwitchBypass and LastCalibration are not compared, so rows that differ only in
        /// those count as equivalent. Frequencies and the ranges use ==, whose meaning depends on
        /// those types. Name must not be null.
        /// </summary>
        public bool Equivalent(ExternalCombCalibratorCorrectionStateRow other)
        {
            bool result = Name.Equals(other.Name) &&
               UserEnabled == other.UserEnabled &&
               ID == other.ID &&
               CalibrationType == other.CalibrationType &&
               Frequencies == other.Frequencies &&
               UsePreselector == other.UsePreselector &&
               UseRFPreselector == other.UseRFPreselector &&
               MatchState == other.MatchState &&
               MechanicalAttenuatorRange == other.MechanicalAttenuatorRange &&
               ElectricalAttenuatorRange == other.ElectricalAttenuatorRange &&
               IFAttenuatorRange == other.IFAttenuatorRange &&
               SecondInputAttenuatorRange == other.SecondInputAttenuatorRange &&
               PreFilterEnable == other.PreFilterEnable &&
               PreFilterBandwidth == other.PreFilterBandwidth &&
               ImageShiftFrequency == other.ImageShiftFrequency &&
               Equals(MixerSetup, other.MixerSetup);

            // Lengths are checked before elements. Once result is false, each loop is skipped, so
            // no index runs past the shorter array. Order matters: [A,B] and [B,A] are not
            // equivalent.
            result &= IFType.Length == other.IFType.Length;
            if (result)
                for (int i = 0; i < IFType.Length; i++)
                {
                    result &= IFType[i] == other.IFType[i];
                }
            result &= LoMode.Length == other.LoMode.Length;
            if (result)
                for (int i = 0; i < LoMode.Length; i++)
                {
                    result &= LoMode[i] == other.LoMode[i];
                }
            result &= PreAmpMode.Length == other.PreAmpMode.Length;
            if (result)
                for (int i = 0; i < PreAmpMode.Length; i++)
                {
                    result &= PreAmpMode[i] == other.PreAmpMode[i];
                }
            result &= ImageShiftType.Length == other.ImageShiftType.Length;
            if (result)
                for (int i = 0; i < ImageShiftType.Length; i++)
                {
                    result &= ImageShiftType[i] == other.ImageShiftType[i];
                }

            return result;

        }

        /// <summary>
        /// Lets the stored mixer setup bytes build only the types CopyTo writes there: MixerSetup
        /// and the enum and Guid values it holds (its arrays are of primitives). Any other type
        /// throws before it is built.
        /// </summary>
        private sealed class MixerSetupBinder : SerializationBinder
        {
            /// <summary>
            /// Only the classes listed here can be built from the stored bytes.
            /// </summary>
            private static readonly Type[] s_WrittenTypes = { typeof(MixerSetup), typeof(MixerSelection), typeof(HADS.ExternalMixerIFPath), typeof(Guid) };

            /// <summary>
            /// A requested type passes only when both its full name and its simple assembly name
            /// match a listed type.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The display name is reduced to its simple name, so any version, culture or key
                // parts in it do not affect the match.
                string simpleName = new AssemblyName(assemblyName).Name;
                foreach (Type type in s_WrittenTypes)
                {
                    if (type.FullName == typeName && type.Assembly.GetName().Name == simpleName)
                        return type;
                }
                // Throwing here stops deserialization before any instance of the rejected type is
                // created.
                throw new SerializationException("Type " + typeName + " is not allowed in a mixer setup");
            }
        }
    }
}
