namespace HADS
{
    namespace TrackingGeneratorEnums
    {
        /// <summary>
        /// Represent tracking generators attenuator bands
        /// </summary>
        public enum AttenuatorBandEnum
        {
            /// <summary>
            /// InvalidBand is declared last but has the explicit value -1, so it does not shift the
            /// numbering of the real bands 0 through 10.
            /// </summary>
            ATTBand0 = 0,
            ATTBand1,
            ATTBand2,
            ATTBand3,
            ATTBand4,
            ATTBand5,
            ATTBand6,
            ATTBand7,
            ATTBand8,
            ATTBand9,
            ATTBand10,
            InvalidBand = -1,
        }

        /// <summary>
        /// Represent the tracking generators bridge input channel
        /// </summary>
        public enum BridgeChannelEnum
        {
            OutputToRFBoard = 0,
            ReflectedToRFBoard = 1,
            InvalidChannel = -1
        }

        /// <summary>
        /// Represent the tracking generators frequency bands
        /// </summary>
        public enum FrequencyBandEnum
        {
            /// <summary>
            /// Band 0 is the only RF band and bands 1 to 4 are UW bands. InvalidBand is -1 and does
            /// not affect that numbering.
            /// </summary>
            RFBand0 = 0,
            UWBand1,
            UWBand2,
            UWBand3,
            UWBand4,
            InvalidBand = -1,
        }

        /// <summary>
        /// Represent the table inflection format
        /// </summary>
        public enum FrequencyPointEnum
        {
            /// <summary>
            /// This is the column index within a two-column table row: frequency, then delta DAC
            /// value. ElementCount is 2.
            /// </summary>
            Frequency = 0,
            DeltaDACValue,
            ElementCount,
        }

        /// <summary>
        /// Represent the table inflection format
        /// </summary>
        public enum InflectionPointEnum
        {
            /// <summary>
            /// This is the column index within a four-column inflection table row; ElementCount is
            /// 4 and must remain last.
            /// </summary>
            Frequency = 0,
            AttValue,
            DACValue,
            Amplitude,
            ElementCount,
        }

        /// <summary>
        /// Represent the tracking generators input channels
        /// </summary>
        public enum OutputChannelEnum
        {
            /// <summary>
            /// InvalidChannel is -1, so the real channels still take the values 0 to 2 in
            /// declaration order.
            /// </summary>
            InvalidChannel = -1,
            BridgeChannel = 0,
            Att25dBChannel,
            DirectChannel,
        }
    }
}
