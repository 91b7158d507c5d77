/*
 * Holds one segment's FFT sweep parameters and the bin buffers supplied through SetBuffers, and
 * derives chunk centre frequencies, window gain and windowing from them. The Orchestrator reads
 * fftPerSpan, nbuckets and averagePasses from each segment's spec, and the Siglock generator reads
 * ilower, iupper, inpLength, fftLength and windowAlphaGauss.
 */
using System;
using PelraRel.NativeMemory.Arrays;
using PelraRel.SA.VeldedorMath;

namespace Antic
{
	
	[Serializable]
	public class FftSweepSpec
	{
		public bool forceSingleChunk = false;
		public double bucketWidth;
		public double binWidth;
		public double binsPerBucket;
		public double coverageSpan;
		public int fftPerSpan;
		/// <summary>
		/// The Orchestrator overwrites this with the largest value across all active segments, so
		/// every segment runs the same number of passes.
		/// </summary>
		public int averagePasses;
		public double chunkSpacing;
		public double chunkWidth;
		public double sampleRate;
		public int fftLength;
		public double actualFftOverlapRatio = 0;
		public double binsPerWinBin;
		public int videoDec = 1;

		public bool iqCapture;
		public double outSpanPerFft;
		public int outBinsPerFft;
		public int maxSize;
		public int numVbwAvgsBeforeDetector;
		public double imid;
		public double ilower;
		public double iupper;
		public double bucketsPerFft;
		public double cf;               /*center Frequency*/
		public double span;
		public double spanPerChunk;
		public double requestedWidth;
		public double rbw;
		public RbwShape rbwShape;
		public int nbuckets;
		public double prefiltBw;
		public double ifBw;
		public int inpLength;
		/// <summary>
		/// Used as the Kaiser parameter after multiplying by π (about 11.0 at the default); the
		/// Siglock generator also narrows its assumed main lobe as this rises above 3.5.
		/// </summary>
		public double windowAlphaGauss = 3.5;
		public double acquisitionTime;
		public bool uncal;

		public bool arbitrarySampleRate;

		public bool doREBleedthru = true;
		public bool doLEBleedthru = true;

		public bool doPeakOverwrite = true;
		public double winShapeFactor3dB;
		public double winShapeFactorGauss;
		public double winShapeFactorFlat;
		public double coherentGain;
		public double coherentGainGauss;
		public double coherentGainFlat;

		public bool useNewMath = false;
		public bool doWindowedIqCopy = false;

		public const int minNumFftsForTimeInterp = 4;
		public int freqDomainWindowLength;
		public double[] freqDomainWindow257;
		public SingleArray freqDomainWindow;
		public double windowTime;
		public SingleArray bins;
		public SingleArray bins2;
		public SingleArray binsWorking;
		public SingleArray binsForFftTimeInterp;
		
		public FftSweepSpec()
		{
			freqDomainWindow = new SingleArray(0);
		}

		public void SetBuffers(SingleArray b,
								SingleArray b2,
								SingleArray bw,
								SingleArray bFftTimeInterp)
		{
			bins = b;
			bins2 = b2;
			binsWorking = bw;
			binsForFftTimeInterp = bFftTimeInterp;
		}

		/// <summary>
		/// Chunks count from 1, and each centre sits half a spacing above its chunk's lower edge.
		/// Numbers above fftPerSpan clamp to the last chunk. Example: cf 1000 MHz, coverageSpan 100
		/// MHz and chunkSpacing 25 MHz put chunk 1 at 1000 − 50 + 0.5 × 25 = 962.5 MHz.
		/// </summary>
		public double GetCfForChunk(int chunkNumber)
		{
			if (chunkNumber > fftPerSpan)
			{
				chunkNumber = fftPerSpan;
			}

			return cf - coverageSpan / 2.0 + (chunkNumber - 0.5) * chunkSpacing;
		}

		/// <summary>
		/// Interpolates linearly in dB between the two window samples on either side of a
		/// fractional offset, so offset 2.25 gives sample 2's dB plus a quarter of the step to
		/// sample 3. Negative offsets count as 0, and offsets at or past freqDomainWindowLength − 1
		/// return the last sample's gain.
		/// </summary>
		public double WindowGainAtOffset(double offset)
		{
			if (offset < 0)
			{
				offset = 0;
			}

			var floorInt = (int)Math.Floor(offset);
			var ceilInt = floorInt + 1;
			var len = freqDomainWindowLength;
			if (floorInt >= len - 1)
			{
				return 10*Math.Log10(freqDomainWindow[len - 1]);
			}

			var lowVal = freqDomainWindow[floorInt];
			var highVal = freqDomainWindow[ceilInt];
			return 10*Math.Log10(lowVal) + (offset - floorInt) * (10*Math.Log10(highVal) - 10*Math.Log10(lowVal));
		}

		/// <summary>
		/// noswap picks DisableInplaceSwap instead of FlatPower correction, and FftShift is always
		/// added.
		/// </summary>
		public void ApplyRbwWindow(PelraRel.SA.BackusDsp.DspVector existingData, bool noswap)
		{
			var ctype = noswap
							? PelraRel.SA.BackusDsp.WindowCorrType.DisableInplaceSwap
							: PelraRel.SA.BackusDsp.WindowCorrType.FlatPower;
			ctype |= PelraRel.SA.BackusDsp.WindowCorrType.FftShift;
			if (rbwShape == RbwShape.Flattop)
			{
				existingData.Inplace_Window(PelraRel.SA.BackusDsp.WindowType.FlatTop, ctype);
			}
			else
			{
				// VeldedorDspVector may declare its own Inplace_WindowKaiser that hides the base one,
				// so the runtime type is tested to make sure that version is called.
				var rdvInstance = existingData as VeldedorDspVector;     // cast needed to make sure one of the new windows is called
				if (rdvInstance != null)
				{
					rdvInstance.Inplace_WindowKaiser(windowAlphaGauss * Math.PI, ctype);
				}
				else
				{
					existingData.Inplace_WindowKaiser(windowAlphaGauss * Math.PI, ctype);
				}
			}
		}
	}
}
