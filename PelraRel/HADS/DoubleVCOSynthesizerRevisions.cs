/*
 * Holds successive revisions of the double-VCO synthesizer, each changing a small part of its base
 * class. Rev2 and Rev3 replace the loop-gain choice. Each takes the VCO frequency at the segment's
 * start and stop, finds the midpoint, and matches it against an ordered chain of frequency bands.
 * Rev3 also uses the LO mode to split the lowest band. Rev4 reports zero LO power and zero
 * first-LO tune voltage. It also subscribes once to change events from several calibration files.
 */
using System;
using System.Numerics;
using PelraRel.SA.BackusDsp;
using PelraRel.Physics;
using Mapack;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    public class DoubleVCOSynthesizerRev1 : DoubleVCOSynthesizer
    {
        public DoubleVCOSynthesizerRev1()
        { }
    }
    
    /// <summary>
    /// Inherits everything from the base synthesizer except the loop-gain table.
    /// </summary>
    public class DoubleVCOSynthesizerRev2 : DoubleVCOSynthesizer
    {
        /// <summary>
        /// Computes a loop-gain code from the midpoint of the segment's VCO range. The branches are
        /// tested in order, so the first match wins. For example, a start of 3.25e9 and a stop of
        /// 3.35e9 give a centre of 3.3e9. Once past the lower bands, VCOBand 0 takes the earlier
        /// 2.9e9 branch and yields 2, while any other band reaches the 3.2–3.4e9 branch and yields
        /// 14.
        /// </summary>
        protected override int LoopGain(LODataAcqSegment loSegment)
        {
            ushort theGain = 0;

            // Separate info objects are used so the start and stop conversions to VCO frequency do
            // not share a Freq setting.
            DoubleVCOSynthLOFreqInfo start = new DoubleVCOSynthLOFreqInfo(loSegment);
            start.Freq = loSegment.DataAcqStart.Freq;
            double startVCOFreq = start.VCOFreq;

            DoubleVCOSynthLOFreqInfo stop = new DoubleVCOSynthLOFreqInfo(loSegment);
            stop.Freq = loSegment.DataAcqStop.Freq;
            double stopVCOFreq = stop.VCOFreq;

            // Midpoint written as start plus half the span. It gives the same centre whether start
            // is above or below stop.
            double centerVCOFreq = startVCOFreq + (stopVCOFreq - startVCOFreq)/2;

            if (centerVCOFreq <= LowEndVCOBreakF1) theGain = 6;          
            else if (centerVCOFreq > LowEndVCOBreakF1 && centerVCOFreq <= 2.3e9) theGain = 7;
            else if (centerVCOFreq > 2.3e9 && centerVCOFreq <= LowEndVCOBreakF0) theGain = 4;
            else if (centerVCOFreq > LowEndVCOBreakF0 && centerVCOFreq <= LowEndVCOBreakF) theGain = 5;
            else if (centerVCOFreq > LowEndVCOBreakF && centerVCOFreq <= 2.9e9) theGain = 5;
            else if (centerVCOFreq > 2.9e9 && loSegment.VCOBand == 0) theGain = 2;
            else if (centerVCOFreq <= 3.2e9 && loSegment.VCOBand == 1) theGain = 1;
            else if (centerVCOFreq >  3.2e9 && centerVCOFreq <= 3.4e9) theGain = 14;
            else if (centerVCOFreq >  3.4e9 && centerVCOFreq <= 3.6e9) theGain = 14;
            else if (centerVCOFreq >  3.6e9 && centerVCOFreq <= HighEndVCOBreakF) theGain = 14;
            else if (centerVCOFreq >  HighEndVCOBreakF && centerVCOFreq <= InitialStartFreq) theGain = 13;
            else if (centerVCOFreq >  InitialStartFreq && centerVCOFreq <= HighEndVCOFreqH) theGain = 10;
            else throw new Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", centerVCOFreq));
            
            return theGain;

        }
        public DoubleVCOSynthesizerRev2()
        { }
    }

    public class DoubleVCOSynthesizerRev3 : DoubleVCOSynthesizerRev2
    {
        /// <summary>
        /// Same band chain as Rev2, except that at or below LowEndVCOBreakF1 the gain depends on LO
        /// mode. Down-conversion gives 6 and up-conversion gives 7.
        /// </summary>
        protected override int LoopGain(LODataAcqSegment loSegment)
        {
            ushort theGain = 0;


            DoubleVCOSynthLOFreqInfo start = new DoubleVCOSynthLOFreqInfo(loSegment);
            start.Freq = loSegment.DataAcqStart.Freq;
            double startVCOFreq = start.VCOFreq;

            DoubleVCOSynthLOFreqInfo stop = new DoubleVCOSynthLOFreqInfo(loSegment);
            stop.Freq = loSegment.DataAcqStop.Freq;
            double stopVCOFreq = stop.VCOFreq;

            double centerVCOFreq = startVCOFreq + (stopVCOFreq - startVCOFreq) / 2;

            // A segment in this low band whose mode is neither DownConvert nor UpConvert fails
            // both mode tests and falls through to the later branches.
            if (centerVCOFreq <= LowEndVCOBreakF1 && loSegment.LOMode == LOMode.DownConvert)
                theGain = 6;
            else if (centerVCOFreq <= LowEndVCOBreakF1 && loSegment.LOMode == LOMode.UpConvert)
                theGain = 7;
            else if (centerVCOFreq > LowEndVCOBreakF1 && centerVCOFreq <= 2.3e9) theGain = 7;
            else if (centerVCOFreq > 2.3e9 && centerVCOFreq <= LowEndVCOBreakF0) theGain = 4;
            else if (centerVCOFreq > LowEndVCOBreakF0 && centerVCOFreq <= LowEndVCOBreakF) theGain = 5;
            else if (centerVCOFreq > LowEndVCOBreakF && centerVCOFreq <= 2.9e9) theGain = 5;
            else if (centerVCOFreq > 2.9e9 && loSegment.VCOBand == 0) theGain = 2;
            else if (centerVCOFreq <= 3.2e9 && loSegment.VCOBand == 1) theGain = 1;
            else if (centerVCOFreq >  3.2e9 && centerVCOFreq <= 3.4e9) theGain = 14;
            else if (centerVCOFreq >  3.4e9 && centerVCOFreq <= 3.6e9) theGain = 14;
            else if (centerVCOFreq >  3.6e9 && centerVCOFreq <= HighEndVCOBreakF) theGain = 14;
            else if (centerVCOFreq >  HighEndVCOBreakF && centerVCOFreq <= InitialStartFreq) theGain = 13;
            else if (centerVCOFreq >  InitialStartFreq && centerVCOFreq <= HighEndVCOFreqH) theGain = 10;
            else throw new Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", centerVCOFreq));
            
            return theGain;
        }
        public DoubleVCOSynthesizerRev3()
        { }
    }
    
    public class DoubleVCOSynthesizerRev4 : DoubleVCOSynthesizerRev3
    {
        /// <summary>
        /// Always reports 0.0, overriding any power value the parent would report.
        /// </summary>
        public override double LOPower
        {
            get { return 0.0; }
        }
        public override double FirstLOTuneVoltage
        {
            get { return 0.0; }
        }

        /// <summary>
        /// Subscribes handlers to calibration-file change events, guarded so the binding happens
        /// only while sm_DataTableEventsConnecter is null.
        /// </summary>
        protected override void BindTables()
        {
            if (sm_DataTableEventsConnecter == null) 
            {
                // The guard field is set before any subscription, so a later call skips the block
                // even if some cal files were absent.
                sm_DataTableEventsConnecter = this;
                // Bind to the Narrow IF RecalHardware Cal files if they have been defined and not yet bound to.
                PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile calFile;
                // The as cast yields null when a file is missing or of another type, and that file
                // is then skipped without error.
                calFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOModularNarrowIFBandBreaks") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                // The chained assignment stores the handler delegate in its field and subscribes
                // that same delegate instance.
                if (calFile != null) calFile.ItemChanged += sm_NarrowIFBandBreaks = NarrowBandBreaksRowChanged;

                calFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthBandBreaksLOFreq") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (calFile != null) calFile.ItemChanged += sm_SynthBandBreaksLOFreq = LOBandBreaksRowChanged;

                calFile = AlignDataFactory.Instance.GetCalFile("ModuleSweptResidualsFreq") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (calFile != null) calFile.ItemChanged += sm_EconUWSweptResidualsFreq = EconUWSweptResidualsFreqRowChanged;

                calFile = AlignDataFactory.Instance.GetCalFile("ModuleFftResidualsFreq") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (calFile != null) calFile.ItemChanged += sm_EconUWFftResidualsFreq = EconUWFftResidualsFreqRowChanged;

                // This file is cast to SynthCalFile rather than BasicCalFile, unlike the four
                // before it.
                var synthCalFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthInternalFactors")
                    as PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFile;
                if (synthCalFile != null) synthCalFile.ItemChanged += sm_SynthInternalFactors = SynthInternalFactorsRowChanged;
            }
        }
        public DoubleVCOSynthesizerRev4()
        { }
    }
}
