namespace Antic
{
	/// <summary>
	/// Instance of a class that provides a <see cref="IPlatform"/> like object that 
	/// optionally implements <see cref="IPlatform2"/> and <see cref="IPlatform3"/>.
	/// </summary>
	internal class ShimPlatform : IPlatform3
	{
		/// <summary>
		/// Inner <see cref="IPlatform"/> implementing framework.
		/// </summary>
		public IPlatform Platform { get; }

		/// <summary>
		/// Inner <see cref="IPlatform3"/> or <c>null</c> if the platform doesnt implement <see cref="IPlatform3"/>.
		/// </summary>
		public IPlatform3 Platform3 { get; }

		/// <summary>
		/// The band that this shim is forcing. If this shim doesn't have a forced band
		/// then <c>null</c>.
		/// </summary>
		public FilterSegment Band { get; set; }

		/// <summary>
		/// Creates a new instance by setting the platform pointer and the optionally supported
		/// other interface pointers.
		/// </summary>
		/// <param name="platform">Platform object.</param>
		/// <param name="band">The band that the shim is forcing.  Use <c>null</c> to default back to
		/// the platform's GetMaxIFBW() implementation.</param>
		public ShimPlatform(IPlatform platform, FilterSegment band = null)
		{
			Platform = platform;
			Platform3 = platform as IPlatform3;
			Band = band;
		}

		#region interface definition implementation

		/// <summary>
		/// Implementation of base <see cref="IPlatform"/>.  Always calls the 
		/// base class implementation.
		/// </summary>
		/// <param name="centerFreq">Proposed centerFreq</param>
		/// <param name="acqPoints">The number of points expected to be 
		/// acquired at once.</param>
		/// <param name="ifbw">Proposed IFBW</param>
		/// <returns>(base's) GetSampleRate(..)</returns>
		public double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw)
		{
			return Platform.GetSampleRate(centerFreq, acqPoints, ref ifbw);
		}

		/// <summary>
		/// Gets the max IFBW supported.
		/// </summary>
		/// <returns>(base's) if no filter is given, the filter's max bandwidth if supported</returns>
		public double GetMaxIFBW()
		{
			// The forced band's MaxWidth replaces the platform's own limit, which is how each
			// sweep segment keeps inside its hardware filter.
			return (Band != null) ? Band.MaxWidth : Platform.GetMaxIFBW();
		}

		/// <summary>
		/// Implementation of the <see cref="IPlatform2"/> interface.
		/// </summary>
		/// <param name="config">User requested configuration.</param>
		/// <returns><c>NULL</c> if the platform doesnt implement <see cref="IPlatform2"/>, otherwise
		/// the inner platform's bands.</returns>
		public FilterSegment[] GetFrequencyBands(UserConfig config)
		{
			// The IPlatform2 query goes to the wrapped object only when it implements IPlatform2;
			// otherwise null is returned.
			return (Platform as IPlatform2)?.GetFrequencyBands(config);
		}

		/// <summary>
		/// Implementation of the <see cref="IPlatform3"/> interface.
		/// </summary>
		/// <param name="centerFreq">Proposed centerFreq</param>
		/// <param name="acqPoints">The number of points expected to be 
		/// acquired at once.</param>
		/// <param name="ifbw">Proposed IFBW</param>
		/// <param name="allowArbitrarySampleRate">Does the algorithm allow sample rates that are 
		/// not powers of 2.</param>
		/// <returns>if <see cref="Platform3"/> is not <c>null</c>, <c>P3(d, a, ref f, g)</c>
		/// else <c>Platform(d, a, f)</c>.</returns>
		public double GetSampleRate(double centerFreq, int acqPoints, ref double ifbw, bool allowArbitrarySampleRate)
		{
			// Without IPlatform3 the arbitrary-sample-rate flag is ignored.
			if (Platform3 != null)
				return Platform3.GetSampleRate(centerFreq, acqPoints, ref ifbw, allowArbitrarySampleRate);
			else
				return Platform.GetSampleRate(centerFreq, acqPoints, ref ifbw);
		}
		#endregion
	}
}
