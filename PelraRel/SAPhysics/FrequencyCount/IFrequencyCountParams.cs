using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.ExternalMixing;

namespace PelraRel.SAPhysics.FrequencyCount
{
	#region interface IFrequencyCountParams Declaration
	/// <summary> Defines the interface for FrequencyCount measurement.</summary>
	public interface IFrequencyCountParams
	{
        /// <summary>
        /// Gets / Sets the center frequency of the measurement.
        /// </summary>
        [RequestInitString("1.0e9")]
        double CenterFrequency
        {
            // This value is in Hz. 1.0e9 is 1 GHz.
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the Local Oscillator mode.
        /// </summary>
        [RequestInitString("LOMode.SLN")]
        LOMode LOMode
        { 
            get; 
            set;
        }

        /// <summary>
        /// Gets/Sets the location type of the data server where the 
        /// source will be located.  
        /// </summary>
        /// <remarks>
        /// This is because a given Physics Layer measurement may be 
        /// implemented on (and therefore pass traffic through) both the 
        /// hardware server (on the instrument resource) and the hardware 
        /// driver (on the PC), and toggling this switch allows us to target 
        /// waveforms to either of these servers with no impact on user 
        /// programmability, and with just one switch needed to toggle 
        /// between the two, for all waveform usage.
        /// </remarks>
        [RequestInitString("LocationType.Local")]
        [RequestCategory("Data Source")]
        LocationType DataSourceLocationType
        {
            // The default is Local. Changing this one switch moves all waveform traffic between
            // the two servers described above.
            get; 
            set;
        }


		/// <summary>
		/// Gets / Sets the trigger source of the measurement.
		///  <para> 
        ///  valid trigger sources are as follows:
        ///	  <list>
        ///	  <item>TriggerSource.Rf  </item>
        ///	  <item>TriggerSource.Video </item>
        ///	  <item>TriggerSource.Line </item>
        ///	  <item>TriggerSource.Ext1</item>
        ///	  <item>TriggerSource.Ext2</item>
        ///   <item>TriggerSource.Softkey</item>
        ///   <item>TriggerSource.Button </item>
        ///   <item>TriggerSource.IfDigital </item>
        ///	  </list>
        ///	</para>
		/// </summary>
        [RequestInitString("TriggerSource.Free")]
		TriggerSource TriggerSource
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets the trigger level of the measurement .</summary>
        /// <remarks>Use dBm or Volts for RF and Video trigger sources, respectively.
        /// </remarks>
        [RequestInitString("1.0")]
        double TriggerLevel
        { 
            // The units depend on TriggerSource. The default of 1.0 means 1 dBm for an RF trigger
            // and 1 V for a video trigger.
            get; 
            set;
        }

        /// <summary>Gets / Sets slope polarity for external trigger.</summary>
        [RequestInitString("TriggerSlope.Positive")]
        TriggerSlope TriggerSlope
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets based on trigger delay being enabled or disabled. </summary>
        [RequestInitString("false")]
        bool TriggerDelayMode
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets the amount of trigger delay.</summary>
        [RequestInitString("1.0")]
        double TriggerDelay
        { 
            // This is only applied when TriggerDelayMode is true. The default of false leaves this
            // 1.0 unused.
            get; 
            set;
        }

        /// <summary>Gets / Sets the Glitch mask high.</summary>
        [RequestInitString("0.0")]
        double TriggerGlitchMaskHigh
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets the glitch mask low.</summary>
        [RequestInitString("0.0")]
        double TriggerGlitchMaskLow
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets the triggerholdoff state .</summary>
        [RequestInitString("false")]
        bool TriggerHoldoffMode
        { 
            get; 
            set;
        }

        /// <summary>Gets / Sets the triggerholdoff time .</summary>
        [RequestInitString("0.0")]
        double TriggerHoldoff
        { 
            // This is only applied when TriggerHoldoffMode is true.
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets auto trigger mode on and off
        /// <para>
        /// Determines what to do when insufficient data is received for
        /// the specified trigger condition.  When ON, the trigger condition
        /// is automatically forfeited after waiting for the amount of time
        /// specified by AutoTriggerTime. When false, depending on the
        /// specific data server, you could continually stall on the data read
        /// operation.
        /// </para>
        /// </summary>
        [RequestInitString("false")]
        bool AutoTriggerMode
        { 
            get; 
            set;
        }

        /// <summary>Gets /  Sets timeout used for auto trigger forfeiture.</summary>
        [RequestInitString("10.0")]
        double AutoTriggerTime
        { 
            // This timeout is only used when AutoTriggerMode is true. The default is 10.0.
            get; 
            set;
        }


		/// <summary>Gets / Sets frame trigger offset in seconds once.</summary>
        [RequestInitString("0.0")]
		double FrameTrigOffsetOnce  
        { 
            // This value is in seconds. FrameTrigOffsetOnce and FrameTrigPeriod both default to
            // 0.0.
            get; 
            set;
        }

		/// <summary>Gets / Sets the period of frame trigger.</summary>
        [RequestInitString("0.0")]
		double FrameTrigPeriod  
        { 
            get; 
            set;
        }

		/// <summary>Gets / Sets the FrameTrigSync.</summary>
        [RequestInitString("PelraRel.Physics.PeriodTrigSyncSource.None")]
		PeriodTrigSyncSource FrameTrigSync
        { 
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the television line number to synchronize to.
        /// </summary>
        [RequestInitString("0")]
        int TVTriggerLine
        {
            // The default line is 0. It is read together with TVTriggerField and
            // TVTriggerStandard.
            get;
            set;
        }


        /// <summary>
        /// Gets / Sets the television field to synchronize to.
        /// </summary>
        [RequestInitString("TVTriggerField.EntireFrame")]
        TVTriggerField TVTriggerField
        {
            get; 
            set;
        }


		/// <summary>
        /// Gets / Sets the television standard.
        /// </summary>
        [RequestInitString("TVTriggerStandard.NTSC_M")]
        TVTriggerStandard TVTriggerStandard
        {
            get; 
            set;
        }

		/// <summary>
        /// Gets / Sets the TVTriggerSource.
        /// </summary>
        [RequestInitString("TVTriggerSource.SpectrumAnalyzer")]
        TVTriggerSource TVTriggerSource
        {
            get; 
            set;
        }

		/// <summary>
        /// Gets / Sets first TriggerOutType.
        /// </summary>
        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger1Output
        {
            get; 
            set;
        }

		/// <summary>
        /// Gets / Sets polarity of first trigger output.
        /// </summary>
        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity
        {
            get; 
            set;
        }

		/// <summary>
        /// Gets / Sets second TriggerOutType.
        /// </summary>
        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger2Output
        {
            get; 
            set;
        }

		/// <summary>
        /// Gets / Sets polarity of second trigger output.
        /// </summary>
        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger2OutputPolarity
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the GateSource.
        /// </summary>
        [RequestInitString("GateSource.CPU")]
        GateSource GateSource
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the GateLevel.
        /// </summary>
        [RequestInitString("0.0")]
        double GateLevel
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the GateSlope.
        /// </summary>
        [RequestInitString("GateSlope.Positive")]
        GateSlope GateSlope
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the GateDelay.
        /// </summary>
        [RequestInitString("0.0")]
        double GateDelay
        {
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the GateDuration.
        /// </summary>
        [RequestInitString("0")]
        double GateDuration
        {
            // The default is written as "0" even though the type is double.
            get; 
            set;
        }

        /// <summary>
        /// Gets / Sets the ResolutionBW.
        /// </summary>
        [RequestInitString("1.0e6")]
        double ResolutionBW
        {
            // 1.0e6 is a 1 MHz resolution bandwidth.
            get; 
            set;
        }
        
    
        /// <summary> Gets/Sets an additional attenuation in the mechanical input attenuator in dB.</summary>
        [RequestInitString("10.0")]
        double MechAttenuation
        {
            // This value is in dB. The default is 10 dB of mechanical attenuation, while
            // electronic attenuation defaults to 0.
            get; 
            set;
        }

        /// <summary>Gets/Sets electronic input attenuation .</summary>
        [RequestInitString("0.0")]
        double ElecAttenuation
        {
            get; 
            set;
        }

        /// <summary> Gets / Sets input coupling for the test. </summary>
        [RequestInitString("false")]
        bool DCCoupled
        {
            get; 
            // The default of false means AC coupling.
            set;
        }

        /// <summary>Gets / Sets the input to Analyzer. </summary>
        [RequestInitString("SignalInput.FpMainRf")]
        SignalInput SignalInput
        {
            get; 
            set;
        }

        /// <summary>Gets / Sets the preamplifier mode. </summary>
        [RequestInitString("PreAmpMode.Off")]
        PreAmpMode PreAmpMode
        {
            get; 
            set;
        }

        /// <summary>Gets / Sets the IF gain. </summary>
        [RequestInitString("0.0")]
        double IFGain
        {
            get; 
            set;
        }

        /// <summary>Gets / Sets frequency reference source.</summary>
        [RequestInitString("FrequencyReferenceType.InternalFrequencyReference")]
        FrequencyReferenceType FrequencyReferenceSource
        {
            get; 
            set;
        }

        /// <summary>Gets / Sets frequency of external reference.</summary>
        [RequestInitString("10000000.0")]
        double ExternalReferenceFrequency
        {
            // This matches the 10e6 default in FastBurstCount: both are 10 MHz.
            get; 
            set;
        }
    } // interface IFrequencyCountParams Declaration    
    #endregion     // interface IFrequencyCountParams Declaration    
}
