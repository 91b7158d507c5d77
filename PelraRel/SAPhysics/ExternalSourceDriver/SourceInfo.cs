/*
 * Describes one approved signal source in the shape the XML serializer reads and writes: identity
 * strings, the VISA interface names it supports, and its frequency, amplitude, sweep and trigger
 * limits. SourceInfoUtility deserializes an array of these from ApprovedSources.xml and turns each
 * into CompatibleSource and SourceCapability objects. The subclass marks an entry hidden, which
 * keeps it out of the visible source list while it still counts when instruments are matched.
 */
namespace PelraRel.SAPhysics.ExternalSourceDriver
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// XmlInclude lets an element of a SourceInfo array carry the HiddenSourceInfo type. That is
    /// how hiddenness survives XML, because Hidden has no setter and m_Hidden is not public, so
    /// neither is serialized.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(HiddenSourceInfo))]
    public class SourceInfo
    {
        public string Manufacturer;
        public string SourceType;
        public string Model;
        /// <summary>
        /// Each string must equal a VisaInterfaceType member name exactly, since
        /// GetCompatibleSources converts them with Enum.Parse.
        /// </summary>
        public string[] VisaInterfaceTypes;
        public double FreqMin;
        public double FreqMax;
        public double FreqRes;
        public double AmplMin;
        public double AmplMax;
        public double AmplRes;
        public bool StepSweep;
        public int StepSweepPointsMax;
        public bool StepSweepLog;
        public bool SweepReverse;
        public bool ListSweep;
        public int ListSweepPointsMax;
        public bool BusTrigger;
        public bool ExtTrigger;

        protected bool m_Hidden;

        /// <summary>
        /// XmlSerializer needs this constructor; it creates each element through it and then fills
        /// the public fields.
        /// </summary>
        public SourceInfo()
        {
            m_Hidden = false;
        }

        /// <summary>
        /// Model comes before SourceType in the parameter list, unlike the field order, so
        /// positional calls must follow this order.
        /// </summary>
        public SourceInfo(string ManufacturerIn, string ModelIn, string SourceTypeIn, string[] VisaInterfaceTypesIn, double FreqMinIn, double FreqMaxIn, double FreqResIn, double AmplMinIn, double AmplMaxIn, double AmplResIn, bool StepSweepIn, int StepSweepPointsMaxIn, bool StepSweepLogIn, bool SweepReverseIn, bool ListSweepIn, int ListSweepPointsMaxIn, bool BusTriggerIn, bool ExtTriggerIn)
        {
            Manufacturer = ManufacturerIn;
            SourceType = SourceTypeIn;
            Model = ModelIn;
            VisaInterfaceTypes = VisaInterfaceTypesIn;
            FreqMin = FreqMinIn;
            FreqMax = FreqMaxIn;
            FreqRes = FreqResIn;
            AmplMin = AmplMinIn;
            AmplMax = AmplMaxIn;
            AmplRes = AmplResIn;
            StepSweep = StepSweepIn;
            StepSweepPointsMax = StepSweepPointsMaxIn;
            StepSweepLog = StepSweepLogIn;
            SweepReverse = SweepReverseIn;
            ListSweep = ListSweepIn;
            ListSweepPointsMax = ListSweepPointsMaxIn;
            BusTrigger = BusTriggerIn;
            ExtTrigger = ExtTriggerIn;
            m_Hidden = false;
        }

        public bool Hidden
        {
            get
            {
                return m_Hidden;
            }
        }
    }

    public class HiddenSourceInfo : SourceInfo
    {
        public HiddenSourceInfo()
            : base()
        {
            // Runs after the base constructor has set the flag to false, so the flag ends up true.
            m_Hidden = true;
        }

        public HiddenSourceInfo(string ManufacturerIn, string ModelIn, string SourceTypeIn, string[] VisaInterfaceTypesIn, double FreqMinIn, double FreqMaxIn, double FreqResIn, double AmplMinIn, double AmplMaxIn, double AmplResIn, bool StepSweepIn, int StepSweepPointsMaxIn, bool StepSweepLogIn, bool SweepReverseIn, bool ListSweepIn, int ListSweepPointsMaxIn, bool BusTriggerIn, bool ExtTriggerIn)
            : base(ManufacturerIn, ModelIn, SourceTypeIn, VisaInterfaceTypesIn, FreqMinIn, FreqMaxIn, FreqResIn, AmplMinIn, AmplMaxIn, AmplResIn, StepSweepIn, StepSweepPointsMaxIn, StepSweepLogIn, SweepReverseIn, ListSweepIn, ListSweepPointsMaxIn, BusTriggerIn, ExtTriggerIn)
        {
            m_Hidden = true;
        }
    }
}
