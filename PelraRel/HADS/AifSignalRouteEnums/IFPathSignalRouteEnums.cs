namespace HADS
{
    namespace AifSignalRouteEnums
    {
        /// <summary>
        /// Defines AIF signal routing options.
        /// </summary>
        public enum AifSignalRouteSelectEnum
        {
            /// <summary>
            /// NarrowBandSwept1
            /// </summary>
            NarrowBandSwept1 = 0,

            /// <summary>
            /// NarrowBandSwept2
            /// </summary>
            NarrowBandSwept2,

            /// <summary>
            /// NarrowBandSwept3
            /// </summary>
            NarrowBandSwept3,

            /// <summary>
            /// NarrowBandSwept4
            /// </summary>
            NarrowBandSwept4,

            /// <summary>
            /// NarrowBandDemod
            /// </summary>
            NarrowBandDemod,

            /// <summary>
            /// AcprSweptNarrow
            /// </summary>
            AcprSweptNarrow,

            /// <summary>
            /// AcprSwept
            /// </summary>
            AcprSwept,

            /// <summary>
            /// AcprFft
            /// </summary>
            AcprFft,

            /// <summary>
            /// AcprFftWide
            /// </summary>
            AcprFftWide,

            /// <summary>
            /// AcprBypass
            /// </summary>
            AcprBypass,

            /// <summary>
            /// WideBandDemod
            /// </summary>
            WideBandDemod,

            /// <summary>
            /// AifSignalRouteInvalid
            /// </summary>
            AifSignalRouteInvalid
        }

        /// <summary>
        /// Defines IF input signal routing options.
        /// </summary>
        public enum IFInputRouteSelectEnum
        {
            /// <summary>
            /// UserInput
            /// </summary>
            UserInput = 0,

            /// <summary>
            /// IF22pt5MHzCWCal
            /// </summary>
            IF22pt5MHzCWCal,
            
            /// <summary>
            /// IFLCWideCombCal
            /// </summary>
            IFLCWideCombCal,

            /// <summary>
            /// IFLCNarrowCombCal
            /// </summary>
            IFLCNarrowCombCal,

            /// <summary>
            /// IFXtalWideCombCal
            /// </summary>
            IFXtalWideCombCal,

            /// <summary>
            /// IFXtalNarrowCombCal
            /// </summary>
            IFXtalNarrowCombCal,

            /// <summary>
            /// IFXtalWideSymmetryCombCal
            /// </summary>
            IFXtalWideSymmetryCombCal,

            /// <summary>
            /// IFXtalNarrowSymmetryCombCal
            /// </summary>
            IFXtalNarrowSymmetryCombCal,

            /// <summary>
            /// IF50MHzCWCal
            /// </summary>
            IF50MHzCWCal,

            /// <summary>
            /// IFInputRouteInvalid
            /// </summary>
            IFInputRouteInvalid,
            Normal_Result = UserInput, Direct_UnSwitched_Input = 100, Direct_CrusherLO = 101, // SignalPathRole: the normal result is the user input; the direct inputs nothing above means
        }

        /// <summary>
        /// Defines Antialias filter options.
        /// </summary>
        public enum AntiAliasFilterSelectEnum
        {
            /// <summary>
            /// AAFilterWide
            /// </summary>
            AAFilterWide = 0,

            /// <summary>
            /// AAFilterNarrow
            /// </summary>
            AAFilterNarrow
        }

        /// <summary>
        /// Defines Prefilter options.
        /// </summary>
        public enum PrefilterSelectEnum
        {
            /// <summary>
            /// PrefilterLCWide
            /// </summary>
            PrefilterLCWide = 0,
            /// <summary>
            /// PrefilterLCNarrow
            /// </summary>
            PrefilterLCNarrow = 1,
            /// <summary>
            /// PrefilterCrystalWide
            /// </summary>
            PrefilterCrystalWide = 2,
            /// <summary>
            /// PrefilterCrystalNarrow
            /// </summary>
            PrefilterCrystalNarrow = 3,
            /// <summary>
            /// PrefilterBypass
            /// </summary>
            PrefilterBypass = 4        
        }

        /// <summary>
        /// Defines IF filter options used in the IFFilter entity.
        /// </summary>
        public enum IFFilterSelectEnum
        {
            /// <summary>
            /// IFFilterBypass
            /// </summary>
            IFFilterBypass = 0,
            /// <summary>
            /// IFFilterSaw
            /// </summary>
            IFFilterSaw = 1,
            /// <summary>
            /// IFFilterModerateBW
            /// </summary>
            IFFilterModerateBW = 2
        }

        /// <summary>
        /// Defines Step Gain options.
        /// </summary>
        public enum StepGainSelectEnum
        {
            /// <summary>
            /// StepGainDisabled
            /// </summary>
            StepGainDisabled = 0,

            /// <summary>
            /// StepGainEnabled
            /// </summary>
            StepGainEnabled = 1
        }

        /// <summary>
        /// Defines IF Cal signal options.
        /// </summary>
        public enum IFCalSignalLevelSelectEnum
        {
            /// <summary>
            /// IFCalSignalHigh
            /// </summary>
            IFCalSignalHigh = 0,
            /// <summary>
            /// IFCalSignalLow
            /// </summary>
            IFCalSignalLow = 1
        }

        /// <summary>
        /// Defines the cal calibration options.
        /// </summary>
        public enum CalOutputEnum
        {
            /// <summary>
            /// CalOff
            /// </summary>
            CalOff = 0,
            /// <summary>
            /// CalPassthrough
            /// </summary>
            CalPassthrough = 1,
            /// <summary>
            /// CalWidebandAlignment
            /// </summary>
            CalWidebandAlignment = 2
        }
    }
}
