using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Antic
{
	/// <summary>
	/// Instance of orchestration class that will manage the platform.
	/// </summary>
	public class Orchestrator : System.IDisposable
	{
		#region Readonly fields

		/// <summary>
		/// Setup Delegate that can be provided to do any configuration of the platform that 
		/// should be called on every setup call.
		/// </summary>
		private readonly ConfiguePlatformSegmentDelegate _configureSegmentDel;
		
		/// <summary>
		/// The platform that is being controlled
		/// </summary>
		private readonly IPlatform _platform;

		#endregion

		#region private variables

		/// <summary>
		/// The last <see cref="UserConfig"/> that was passed to <see cref="Setup"/>
		/// </summary>
		private UserConfig _config;

		/// <summary>
		/// The list containing each <see cref="FftDirective"/> that will be used in a <see cref="Setup"/> call.
		/// </summary>
		private List<FftDirective> _directives;

		/// <summary>
		/// List of platform objects passed to the directives to control that routes the calls to the passed platform.
		/// </summary>
		private List<ShimPlatform> _platforms;

		/// <summary>
		/// Number of acqIndex that are valid in the <see cref="_directives"/> list
		/// </summary>
		private int _activeDirectives;

		/// <summary>
		/// Chunk that is expected to be executes next
		/// </summary>
		private int _currentChunk;

		/// <summary>
		/// The detector policies that are configured to use the FFT data being generated
		/// </summary>
		private FftDetectorPolicy[] _detPolicy;

		#endregion

		#region public properties

		/// <summary>
		/// The directive
		/// </summary>
		public FftDirective Directive
		{
			get;
			private set;
		}

		/// <summary>
		/// Processor that runs the FFT sweep on the acquired data.
		/// </summary>
		public FftSweepProcessor Processor
		{
			get;
			private set;
		}

		/// <summary>
		/// Results that all of the Fft runs are storing
		/// </summary>
		public FftSweepResults Results
		{
			get;
		}

		/// <summary>
		/// The Directives that are used in the current configuration.
		/// </summary>
		public IEnumerable<FftDirective> ActiveDirectives
		{
			get { return _directives.Take(_activeDirectives); }
		}

		/// <summary>
		/// Total number of FFTs that will be generated from this configuration
		/// </summary>
		public int NumFfts
		{
			get;
			private set;
		}

		/// <summary>
		/// Total number of averages that will occur
		/// </summary>
		public int NumAverages
		{
			get;
			private set;
		}

		/// <summary>
		/// Chunk that the processor is currently expecting to be run.
		/// </summary>
		public int CurrentChunk
		{
			get { return _currentChunk; }
		}

		#endregion

		/// <summary>
		/// Creates a new instance of <see cref="Orchestrator"/> using the given platform.
		/// </summary>
		/// <param name="platform">Platform to be controlled</param>
		/// <param name="configureDel">(optional) <see cref="ConfiguePlatformSegmentDelegate"/></param>
		/// <param name="manualForcedTimeAllowed"></param>
		public Orchestrator(IPlatform platform, ConfiguePlatformSegmentDelegate configureDel = null, bool manualForcedTimeAllowed = false)
		{
			_platform = platform;
			_activeDirectives = 0;
			// int.MaxValue marks that no chunk has been selected yet, until Setup calls
			// SetChunk(1).
			_currentChunk = int.MaxValue;

			_directives = new List<FftDirective>();
			_platforms = new List<ShimPlatform>();
			_config = null;

			// Three detector policies and three result traces are fixed here, matching Detector1
			// to Detector3 in UserConfig.
			_detPolicy = new FftDetectorPolicy[3];
			for (int i = 0; i < _detPolicy.Length; i++)
			{
				_detPolicy[i] = new FftDetectorPolicy();
			}

			Processor = new FftSweepProcessor(manualForcedTimeAllowed, _detPolicy);
			Results = new FftSweepResults(3);
			_configureSegmentDel = configureDel;
		}

		/// <summary>
		/// Method that will call the initial setups of all of the <see cref="FftDirective"/>s 
		/// as well as setting everything that is needed for them.
		/// </summary>
		/// <param name="config">User config to use for this setup.</param>
		/// <param name="minAcqTime">Minimum acq time that needs to occur.</param>
		/// <param name="minIfbw">Minimum IFBW that is allowed.</param>
		public void Setup(UserConfig config, double minAcqTime, double minIfbw)
		{
			//	initialize variables
			int ffts = 0, avgs = -1;

			_config = config;
			// Each entry pairs a sub-configuration with the hardware band it must stay inside; a
			// null band means no limit.
			var bands = SegmentBuilder.Create(_platform, config);

			//	call setup on each directive object
			for (int i = 0; i < bands.Length; i++)
			{
				FftDirective d;
				ShimPlatform s;

				//	if we don't have enough directives to handle the 
				//	segmentation then add more
				if (i >= _directives.Count)
				{
					s = new ShimPlatform(_platform, bands[i].Item2);
					d = new FftDirective(s, FftConfigType.StandardSweep, true, false);

					//	add the objects to their appropriate lists and
					//	prepare the memory for the directive object.
					_platforms.Add(s);
					_directives.Add(d);
					d.PrepareResources();
				}
				else
				{
					s = _platforms[i];
					d = _directives[i];
				}

				//	set all of the fields that the directive will need
				s.Band = bands[i].Item2;
				if (_configureSegmentDel != null)
				{
					_configureSegmentDel(s.Platform, d);
				}
				d.Configure(bands[i].Item1, minAcqTime, minIfbw);
				ffts += d.FftPerSpan;
				// avgs starts at -1 so the first directive always sets the maximum.
				avgs = System.Math.Max(d.Spec.averagePasses, avgs);
			}

			//	cache the number of directives we will be using
			_activeDirectives = bands.Length;
			NumFfts = ffts;
			NumAverages = avgs;

			//	set the number of averages across all the directives to make sure 
			//	we get the full number of FFT averages in
			foreach (var d in ActiveDirectives)
			{
				d.Spec.averagePasses = NumAverages;
			}

			//	grab all the specs we need to configure the detector policy with
			var specs = ActiveDirectives.Select(d => d.Spec).ToList();

			_detPolicy[0].Setup(_config, _config.Detector1, specs);
			// NumDetectors decides which policies are set up; unused ones keep their earlier
			// state.
			if (_config.NumDetectors > 1)
			{
				_detPolicy[1].Setup(_config, _config.Detector2, specs);
			}

			if (_config.NumDetectors > 2)
			{
				_detPolicy[2].Setup(_config, _config.Detector3, specs);
			}

			//	we will always start with the first chunk, so configure the processor to use the specification
			//	from the first one
			SetChunk(1);
		}

		/// <summary>
		/// Preforms an action on all the <see cref="FftDirective"/> objects that are being used.
		/// </summary>
		/// <param name="action">Action that will be preformed on each directive</param>
		public void ConfigureDirective(System.Action<FftDirective> action)
		{
			foreach (var d in ActiveDirectives)
			{
				action(d);
			}
		}

		/// <summary>
		/// Sets up the processor to be expected the specified chunk. This method loads 
		/// chunks if the UserConfig is set for an overlap.
		/// </summary>
		/// <param name="chunk">The (1-based) raw chunk number to be acquired</param>
		public void SetChunk(int chunk)
		{
			Debug.Assert(_config != null, "Orchestrator.SetChunk was called without calling Orchestrator.Setup first");

			int chunkIndex, dirIndex;
			var newDirective = GetDirective(chunk, out chunkIndex, out dirIndex);

			_currentChunk = chunk;

			//	if we are on the first chunk (after a setup always the first chunk), just set the processor to 
			//	the first directive 
			if (_currentChunk == 1)
			{
				Directive = newDirective;
				Processor.Setup(_config, Directive.Spec, Results, 0);
			}
			else
			{
				//	otherwise see if it should be the next directive, in that case set the processor appropriately
				if (newDirective != Directive)
				{
					// Adds up the buckets of all earlier directives and subtracts dirIndex (0
					// here, as only the first directive is at index 0), giving the processor's
					// starting result index. Example: earlier directives with 50 and 30 buckets,
					// current at index 1, give 79.
					var trimmed = ActiveDirectives
							.TakeWhile(d => newDirective != d)                      // stop at the first match
							.Select(d => d.Spec.nbuckets)                           // select the num buckets
							.Sum() - dirIndex;                                      // get the sum, minus the index of the first run of this chunk
					Directive = newDirective;
					Processor.Setup(_config, Directive.Spec, Results, trimmed);
				}
			}
		}

		/// <summary>
		/// Given an array of I and Q, process it for the given spanY acqIndex and averaging number.
		/// </summary>
		/// <param name="iqBuffer">Buffer to be processed</param>
		/// <param name="offset">Offset within the buffer that the method should start at.</param>
		/// <param name="length">Total length that the method should process.</param>
		/// <param name="chunkNum">1-based chunk number to process.</param>
		/// <param name="avgNum">1-based average number to process</param>
		/// <param name="stopThreshold">The amount of time at the beginning of the FFT chunk that 
		/// will cause the data to be zero </param>
		/// <param name="specInvert">Whether the data should be used with a spectrum inverted centerFreq.</param>
		/// <returns>
		/// <c>true</c>if all averages have been complete.
		/// </returns>
		public bool ProcessData(float[] iqBuffer, int offset, int length, int chunkNum, int avgNum, double stopThreshold, bool specInvert = false)
		{
			//	convert to a platform based chunk number and the directive it belongs to
			int pchunk, directiveIndex;
			VChunkToPChunk(chunkNum, out pchunk, out directiveIndex);

			//	find the directive of the next chunk
			int nextChunk, nextDirective;
			// For the final chunk nextDirective comes back as -1, so nothing is trimmed after the
			// last segment.
			VChunkToPChunk(chunkNum + 1, out nextChunk, out nextDirective);

			//	finally process the data run
			var rv = Processor.Execute(iqBuffer, offset, length, pchunk, avgNum, stopThreshold, specInvert);

			//	finally, if we know that this is the last chunk of a directive, we need to remove some
			//	"trimmed" data because it will be replaced by the next 
			if (nextDirective != -1 && nextDirective != directiveIndex && avgNum == NumAverages)
			{
				Results.NumValid--;
			}

			return rv;
		}

		/// <summary>
		/// Uses <see cref="GetDirective(int,out int)"/> to find the 
		/// <see cref="FftDirective"/> that represents the virtual chunk passed.
		/// </summary>
		/// <param name="segment">Virtual chunk number to find.</param>
		/// <returns><see cref="FftDirective"/> that represents the virtual chunk.</returns>
		private FftDirective GetDirective(int segment)
		{
			int ignored;
			return GetDirective(segment, out ignored);
		}

		/// <summary>
		/// Gets a directive object and calculates what the platform chunk that should 
		/// be run is.  Platform chunks are 0-based and represent the chunk based on 
		/// how the Fft Spec performs each buck FFT.
		/// </summary>
		/// <param name="vchunk">The virtual 1-based chunk to convert.</param>
		/// <param name="chunkIndex">The platform 0-based chunk number to execute</param>
		/// <returns>The Directive object that represents the given virtual chunk.</returns>
		private FftDirective GetDirective(int vchunk, out int chunkIndex)
		{
			int directiveIndex;
			FftDirective directive;
			if (VChunkToPChunk(vchunk, out chunkIndex, out directiveIndex))
				directive = _directives[directiveIndex];
			else
				directive = null; 
			
			return directive;
		}

		/// <summary>
		/// Gets a directive object and calculates what the platform chunk that should 
		/// be run is.  Platform chunks are 0-based and represent the chunk based on 
		/// how the Fft Spec performs each buck FFT.
		/// </summary>
		/// <param name="vchunk">The virtual 1-based chunk to convert.</param>
		/// <param name="chunkIndex">The platform 0-based chunk number to execute</param>
		/// <param name="directiveIndex">The Index into the directive array that was used.</param>
		/// <returns>The Directive object that represents the given virtual chunk.</returns>
		private FftDirective GetDirective(int vchunk, out int chunkIndex, out int directiveIndex)
		{
			if (VChunkToPChunk(vchunk, out chunkIndex, out directiveIndex))
				return _directives[directiveIndex];
			else
				return null;
		}

		/// <summary>
		/// Converts from a chunk that is virtual and can be unallocated over multiple bands into
		/// a real chunk that represents a platform chunk and the directive that represents it.
		/// Platform chunks are 0-based and represent the chunk based on how the Fft Spec performs each buck FFT.
		/// </summary>
		/// <param name="vchunk">The virtual 1-based chunk to be used</param>
		/// <param name="pchunk">The real 0-based chunk to use for the number.</param>
		/// <param name="directive">The index into the list of <see cref="FftDirective"/> objects 
		/// for the spec that will be needed to use the <paramref name="pchunk"/> number.</param>
		private bool VChunkToPChunk(int vchunk, out int pchunk, out int directive)
		{
			// Walks the directives adding up FftPerSpan. Example: with counts 4 and 3, vchunk 6
			// maps to directive 1 and pchunk 2, which is 1-based even though the docs say 0-based.
			Debug.Assert(vchunk > 0, "a chunk of index of 0 was given, chunks are 1-based");
			var sum = 0;
			pchunk = -1;
			directive = -1;
			for (var i = 0; i < _activeDirectives; i++)
			{
				var next = vchunk - sum;
				sum += _directives[i].FftPerSpan;
				if (vchunk <= sum)
				{
					directive = i;
					pchunk = next;
					return true;
				}
			}
			// Chunks past the total return false with both outputs set to -1.
			pchunk = -1;
			directive = -1;
			return false;
		}

		/// <summary>
		/// Get the FFT Spec that represents the segment being represented. Note, this is 
		/// the specification for the FFT being ran, not for the overall sweep.
		/// </summary>
		/// <param name="chunk">Any chunk number that is wanting to be converted.</param>
		/// <returns>FftSpec stored in the <see cref="FftDirective"/> that represents 
		/// the segment given.</returns>
		public FftSweepSpec GetChunkSpec(int chunk)
		{
			// Returns null for a chunk outside the active range, and this then throws on .Spec.
			return GetDirective(chunk).Spec;
		}

		/// <summary>
		/// Gets the CenterFreq of the given chunk.
		/// </summary>
		/// <param name="vchunk">The 1-based virtual chunk to calculate the centerFreq for.</param>
		/// <returns>The centerFreq that the chunk represents.</returns>
		public double GetChunkCf(int vchunk)
		{
			FftDirective d;
			int chunkIndex;

			d = GetDirective(vchunk, out chunkIndex);
			return d.Spec.GetCfForChunk(chunkIndex);
		}

		/// <summary>
		/// Tells the orchestrators collections to prepare memory to be able to be used.
		/// </summary>
		public void PrepareResources()
		{
			foreach (var d in _directives)
			{
				d.PrepareResources();
			}
			Processor.PrepareResources();
		}

		/// <summary>
		/// Tells the orchestrators collections to free all memory that is being used.
		/// </summary>
		public void ReleaseResources()
		{
			foreach (var d in _directives)
			{
				d.ReleaseResources();
			}
			Processor.ReleaseResources();
		}

		/// <summary>
		/// Cleans up all the native memory for the orchestrator instance.
		/// </summary>
		public void Dispose()
		{
			// Also disposes directives beyond the active count; Results are not disposed here.
			foreach (var d in _directives)
			{
				d.Dispose();
			}
			_directives.Clear();
			Processor?.Dispose();
			Processor = null;
		}
	}
}
