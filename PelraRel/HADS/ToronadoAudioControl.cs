namespace HADS
{
  /// <summary>
  /// Singleton class that encapsulates hardware registers on Toronado audio card
  /// </summary>
	public class ToronadoAudioControl : LogicalMeasHW
	{
		#region data
		private bool m_AudioEnable;
		private bool m_ReconIfEnable;
		private uint m_ReconGain;

		public Latch ml_recon_enable, ml_audio_enable, ml_recon_gain;
		#endregion

		#region public properties
		/// <summary>
		/// Enables / disables audio output
		/// </summary>
		public bool AudioEnable
		{
			get { return m_AudioEnable; }
			set
			{
				m_AudioEnable = value;
				// The field is stored before the latch is written, so the getter reports the
				// requested state even if the latch write throws.
				if (m_AudioEnable) ml_audio_enable.Set(1, false);
				else ml_audio_enable.Set(0, false);
			}
		} // set function

		/// <summary>
		/// Enables / disables reconstructed IF output
		/// </summary>
		public bool ReconstructedIfEnabled
		{
			get
			{
				return m_ReconIfEnable;
			}
			set
			{
				m_ReconIfEnable = value;
				if (m_ReconIfEnable) ml_recon_enable.Set(1, false);
				else ml_recon_enable.Set(0, false);
			}
		} // set function

		public uint ReconGain
		{
			get { return m_ReconGain; }
			set
			{
				m_ReconGain = value;
				// The full uint is passed to the latch unchecked; callers such as ToronadoVideoOut
				// clamp it to 0..255 first.
				ml_recon_gain.Set(value, false);
			}
		}
		#endregion

    #region public methods
    /// <summary>
    /// Binds the latches to the hardware manager.
    /// </summary>
    public override void Bind(HardwareManager hardwareManager)
    {

      // All three latches must be bound before any property setter runs, since each setter writes
      // its latch.
      ml_recon_enable.Bind(hardwareManager);
      ml_audio_enable.Bind(hardwareManager);
      ml_recon_gain.Bind(hardwareManager);
    } // Bind

    /// <summary>
    /// Initialize class data items to default values.
    /// </summary>
    public override void Init()
    {
      // Recon gain is left untouched here; only the two enable latches are driven to off.
      this.AudioEnable = false;
      this.ReconstructedIfEnabled = false;
    } // Init
    #endregion
  }
}
