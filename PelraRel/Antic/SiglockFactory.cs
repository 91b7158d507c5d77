using PelraRel.NativeMemory.Arrays;
using System.Collections.Generic;

namespace Antic
{
	/// <summary>
	/// An ISiglockFactoryImplementation that uses multi-threading to create the Siglocks
	/// </summary>
	public class SiglockFactory : ISiglockFactory
	{
		#region Instance Support

		/// <summary>
		/// Work item for one thread; each task keeps its own WorkingList, so only DestinationList
		/// is shared.
		/// </summary>
		protected class TaskSpec
		{
			public FftSweepSpec Spec;
			public SingleArray Bins;
			public int BinOffset;

			public int FirstBin;
			public int LastBin;

			public List<System.Tuple<float, float>> WorkingList;
			public List<System.Tuple<float, float>> DestinationList;
		}
		private readonly int _threads;
		private TaskSpec[] _tasks;
		private const int CacheSize = 200;
		#endregion

		public SiglockFactory()
			: this(System.Environment.ProcessorCount)
		{
		}
		public SiglockFactory(int numThreads)
		{
			_threads = numThreads;
			// Task objects are built once and reused on every call, so GenerateSiglocks must not
			// run concurrently on one instance.
			_tasks = new TaskSpec[numThreads];
			for (var i = 0; i < _tasks.Length; i++)
			{
				_tasks[i] = new TaskSpec
				{
					WorkingList = new List<System.Tuple<float, float>>(CacheSize)
				};
			}
		}

		public void GenerateSiglocks(SingleArray bins, FftSweepSpec spec, List<System.Tuple<float, float>> dest)
		{
			GenerateSiglocks(bins, 0, spec, dest);
		}

		public void GenerateSiglocks(SingleArray bins, int offset, FftSweepSpec spec, List<System.Tuple<float, float>> dest)
		{
			var first = (int)spec.ilower;
			var last = (int)System.Math.Ceiling(spec.iupper);
			var totalBins = last - first + 1;
			// dest is cleared, then filled from several threads in no set order; callers that need
			// sorted peaks must sort.
			dest.Clear();

			// The bins are split evenly and the last task takes the remainder: 103 bins over 4
			// threads give 25, 25, 25 and 28.
			var chunkSz = totalBins / _threads;
			var lowBin = first;
			for(var i = 0; i < _threads; i++)
			{
				var task = _tasks[i];
				task.Bins = bins;
				task.Spec = spec;
				task.BinOffset = offset;
				task.FirstBin = lowBin;
				if(i == _threads - 1)
					task.LastBin = last;
				else
					task.LastBin = lowBin + chunkSz-1;
				task.DestinationList = dest;
				lowBin = task.LastBin + 1;
			}

			// Returns only after every task has flushed into dest.
			System.Threading.Tasks.Parallel.ForEach(_tasks, HandleSegment);
		}

		private const long PowApproxMagic = 4606921280493453312L;
		private const int TenFactorSubMagicFloat = 27308775;
		private const int FloatMagic = 1065307417;
		private static readonly long Double10CastToLong = System.BitConverter.DoubleToInt64Bits(10.0);
		private static readonly long Pow10Presubtract = Double10CastToLong - PowApproxMagic;
		protected unsafe static void HandleSegment(TaskSpec task)
		{
			var spec = task.Spec;
			// Scale factor used for the main-lobe width estimate.
			var inpOutRatio = (float)spec.inpLength / spec.fftLength;
			//	get span of bins to use
			var tloopStart = task.FirstBin;
			var tloopStop = task.LastBin;

			var intermed = task.WorkingList;

			var myBins = task.Bins;
			var offset = task.BinOffset;
			var endIndex = offset + myBins.Length;

			var bins = myBins.AsPointer();
			// Each candidate reads three bins on either side. The asserts cover only one bin of
			// margin; reads further out are skipped when they fall outside the array.
			System.Diagnostics.Debug.Assert(tloopStart >= 1);
			System.Diagnostics.Debug.Assert(tloopStop < task.Bins.Length - 1);
			var log10_4 = inpOutRatio * inpOutRatio * -3.58f;

			//	get things sorta nicely aligned
			tloopStart += offset;
			tloopStop += offset;
			float mainLobeEndOffset = inpOutRatio * (1 - 0.132f*((float)(spec.windowAlphaGauss)-3.5f));
			var mainLobeEndOffsetSq = mainLobeEndOffset*mainLobeEndOffset;

			for (var i = tloopStart; i <= tloopStop; i++)
			{
				var prev = bins[i - 1];
				var center = bins[i];
				var next = bins[i + 1];

				//	quick checks for skippage: the center bin has to be a local peak
				if ((prev) >= center || (next) > center)
				{
					continue;       //	not a peak
				}

				// Both shoulders must keep falling over two and then three bins, which rejects
				// noise spikes riding on a slope.
				if ((i - 2 >= offset && bins[i - 2] > prev) || (i + 2 < endIndex && bins[i + 2] > next))
				{
					continue;       //	not a full peak
				}

				if ((i - 3 >= offset && bins[i - 3] > prev) || (i + 3 < endIndex && bins[i + 3] > next))
				{
					continue;       //	not a full peak
				}

				//	interp around this peak using three bins on each side:
				var alpha = (next - prev) / mainLobeEndOffsetSq;
				var alpha3 = alpha * alpha * alpha;
				var interpOffs = ((9.226e-8f - 1.336e-5f * mainLobeEndOffsetSq) * alpha3
								+ (0.0706f - 0.0027f * mainLobeEndOffsetSq) * alpha);

				var peak = center + 3.553f * mainLobeEndOffsetSq * (interpOffs * interpOffs);

				//	handles the case where two decent peaks are sometimes identified at a single bin
				if (System.Math.Abs(interpOffs) < 1)
				{
					// Bins look to be in dB, since mismatches are measured in linear power against
					// a limit that scales with the peak's own power.
					var dbRejection = 0.40800002f * FastDelogAppx(peak);

					//	predict bin values using a parabolic fit around peak using +-3, 2, and 1 bins off peak
					var distProfileDivision = 0.0f;
					var x3Minus = -3 - interpOffs;
					var x2Minus = -2 - interpOffs;
					var x1Minus = -1 - interpOffs;
					var peakFit3Min = center + log10_4 * x3Minus * x3Minus;
					var peakFit2Min = center + log10_4 * x2Minus * x2Minus;
					var peakFit1Min = center + log10_4 * x1Minus * x1Minus;
					// The lower side is checked first, and the upper side is computed only if the
					// lower error is already within the limit.
					if (i - 3 >= offset) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit3Min) - FastDelogAppx(bins[i - 3]));
					if (i - 2 >= offset) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit2Min) - FastDelogAppx(bins[i - 2]));
					if (i - 1 >= offset) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit1Min) - FastDelogAppx(prev));
					if (distProfileDivision < dbRejection)
					{
						var x1Plus = 1 - interpOffs;
						var x2Plus = 2 - interpOffs;
						var x3Plus = 3 - interpOffs;
						var peakFit1Plus = center + log10_4 * x1Plus * x1Plus;
						var peakFit2Plus = center + log10_4 * x2Plus * x2Plus;
						var peakFit3Plus = center + log10_4 * x3Plus * x3Plus;
						if (i + 1 < endIndex) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit1Plus) - FastDelogAppx(next));
						if (i + 2 < endIndex) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit2Plus) - FastDelogAppx(bins[i + 2]));
						if (i + 3 < endIndex) distProfileDivision += System.Math.Abs(FastDelogAppx(peakFit3Plus) - FastDelogAppx(bins[i + 3]));
						if (distProfileDivision < dbRejection)
						{
							//	record the Siglock
							intermed.Add(new System.Tuple<float, float>(interpOffs + (i - offset), peak));

							// Flushing every CacheSize entries limits how long the shared lock is
							// held and keeps the working list from growing.
							if (intermed.Count == CacheSize)
							{
								FlushCache(task, intermed);
							}
						}
					}
				}
			}
			FlushCache(task, intermed);
		}

		private static void FlushCache(TaskSpec task, List<System.Tuple<float, float>> cache)
		{
			// Several tasks write to dest at once, so the AddRange has to be locked.
			lock (task.DestinationList)
			{
				task.DestinationList.AddRange(cache);
			}

			cache.Clear();
		}

		/// <summary>
		/// Fast approximation of the operation Math.Pow(10.0, val / 10.0).  This code allows for 
		/// optimized operation provided we do not need extremely precise values.
		/// </summary>
		/// <param name="val">The value in dB to convert.</param>
		/// <returns>Approximate value of 10^(val / 10).</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		protected static double FastDelogAppx(double val)
		{
			// Approximates a power of ten by scaling straight into the IEEE-754 bit pattern. Error
			// grows between powers of two, which is acceptable for rejection thresholds.
			return System.BitConverter.Int64BitsToDouble((long)((val / 10.0) * Pow10Presubtract) + PowApproxMagic);
		}

		/// <summary>
		/// 32bit IEEE754 float approximation of the operation Math.Pow(10.0, val / 10.0).
		/// The bit pattern of the float implies the exponent and the fractional component
		/// is approximated using a linear interpolation.
		/// </summary>
		/// <param name="val">The value in dB to convert.</param>
		/// <returns>Approximate value of 10^(val / 10).</returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
		protected unsafe static float FastDelogAppx(float val)
		{
			// Float version of the same bit-pattern trick; it needs an unsafe reinterpret of the
			// int.
			var tmp = (int)(val / 10.0f * TenFactorSubMagicFloat + FloatMagic);
			return *(float*)(&tmp);
		}
	}
}
