using System;
using PelraRel.Physics;
using HADS.SigAcq;


namespace HADS
{
    /// <summary>
    /// The capabilities of the swept (bucket) DIF path. Beyond the plain DIF values it gives
    /// the resolution bandwidths the digital IF offers for each filter shape.
    /// </summary>
    public class SweptDifCapabilitiesContainer : DifCapabilitiesContainer
    {
        public SweptDifCapabilitiesContainer(HWCapabilitiesContainer owner)
            : base(owner)
        {
        }

        /// <summary>
        /// The digital IF whose bandwidth tables give the RBW values.
        /// </summary>
        public ToronadoDigitalIf ToronadoDif { get; set; }

        public double MinVbw { get { return GetValue<double>("MinVbw"); } set { SetValue("MinVbw", value); } }

        public double MaxVbw { get { return GetValue<double>("MaxVbw"); } set { SetValue("MaxVbw", value); } }

        /// <summary>
        /// The RBW values, ascending, the digital IF offers for the filter shape; null without
        /// a digital IF.
        /// </summary>
        public double[] getRbwValues(RBWType type)
        {
            if (ToronadoDif == null)
                return null;

            IfBwTypeSELECT select;
            switch (type)
            {
                case RBWType.FlatTop:
                    select = IfBwTypeSELECT.ifbwFLATTOP;
                    break;
                case RBWType.Custom:
                    select = IfBwTypeSELECT.ifbwCUSTOM;
                    break;
                default:
                    select = IfBwTypeSELECT.ifbwGAUSSIAN;
                    break;
            }
            return ToronadoDif.GetIfBandwidths(select);
        }
    }
}
