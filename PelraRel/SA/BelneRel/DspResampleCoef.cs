/*
 * Holds resampling coefficient state: an element precision, three DspVector buffers (two with
 * validity flags), a lookup mode, ratio, pass and settle counts, a phase offset, a ready flag and
 * a resampling mode. All three constructors go through Initialize, which checks the requested
 * type, normalises it to float or double and resets every field to zero, false or null. The fields
 * are internal and only Initialize writes them here, while the public properties give read-only
 * views of a few of them.
 */
using System;

using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security;

namespace PelraRel.SA.BelneRel
{
    public class DspResampleCoef
    {
        public bool IsResampleForce
        {
            // The getter's bool is marshalled as a single byte when it crosses into unmanaged
            // code.
            [return: MarshalAs(UnmanagedType.U1)]
            get { return this.forceFlag; }
        }

        /// <summary>
        /// Hidden from designers and code completion; it returns resampleSettle, which Initialize
        /// sets to 0.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("Please use GetSettlePoints instead")]
        public int ResampleSettleOut
        {
            get { return this.resampleSettle; }
        }

        [Obsolete("Please use GetSettlePoints instead"), Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public int DecimateSettleOut
        {
            get { return this.decimationSettle; }
        }

        /// <summary>
        /// DecimatePasses and ResampleRatio mirror passCount and ratioValue, both 0 after
        /// Initialize.
        /// </summary>
        [Obsolete("Please do not use this property"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public int DecimatePasses
        {
            get { return this.passCount; }
        }

        [Obsolete("Please do not use this property"), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public double ResampleRatio
        {
            get { return this.ratioValue; }
        }

        /// <summary>
        /// Initialize stores only typeof(float) or typeof(double) here, even when an array type was
        /// passed.
        /// </summary>
        internal Type elementType;
        internal DspVector primaryVector;
        internal bool primaryValid;
        internal DspVector secondaryVector;
        internal bool secondaryValid;
        internal DspVector tertiaryVector;
        internal ResampleLookupType lookupType;
        internal double ratioValue;
        internal int passCount;
        internal bool forceFlag;
        internal int decimationSettle;
        internal int resampleSettle;
        internal Type sourceType;
        internal double phaseOffset;

        internal bool coefReady;

        internal ResamplingType resamplingMode;

        private void Initialize(Type type, ResampleLookupType resampleFlags)
        {
            // Only double, float, double[] and float[] pass; anything else, such as typeof(int),
            // typeof(double[,]) or null, throws ArgumentException.
            if (type != typeof(double[]) && type != typeof(float[]) && type != typeof(double) && type != typeof(float))
            {
                throw new ArgumentException("type must be double or float");
            }
            // Example: typeof(float[]) gives elementType float, while typeof(double[]) gives
            // double.
            if (type == typeof(float[]) || type == typeof(float))
            {
                this.elementType = typeof(float);
            }
            else
            {
                this.elementType = typeof(double);
            }
            // All three vectors are built with the normalised element type, so they share one
            // precision.
            this.primaryVector = new DspVector(this.elementType);
            this.primaryValid = false;
            this.secondaryVector = new DspVector(this.elementType);
            this.secondaryValid = false;
            this.tertiaryVector = new DspVector(this.elementType);
            this.lookupType = resampleFlags;
            this.ratioValue = 0.0;
            this.passCount = 0;
            this.forceFlag = false;
            this.decimationSettle = 0;
            this.resampleSettle = 0;
            this.sourceType = null;
            this.phaseOffset = 0.0;
            this.coefReady = false;
            // Tallalor89600 and PelraRel89600 both have the value 0, so this default equals
            // PelraRel89600.
            this.resamplingMode = ResamplingType.Tallalor89600;
        }

        public DspResampleCoef(Type type, ResampleLookupType resampleFlags)
        {
            this.Initialize(type, resampleFlags);
        }

        public DspResampleCoef(Type type)
        {
            // Lookup defaults to TableLinear when no flags are given.
            this.Initialize(type, ResampleLookupType.TableLinear);
        }

        public DspResampleCoef()
        {
            // The parameterless form uses double precision and TableLinear.
            this.Initialize(typeof(double), ResampleLookupType.TableLinear);
        }
    }
}
