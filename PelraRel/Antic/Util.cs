/*
 * Helpers for reusing and freeing native float and double arrays, copying them to managed memory,
 * and small sizing calculations.
 */
using PelraRel.NativeMemory.Arrays;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Antic
{
    public static class Util
    {
        /// <summary>
        /// Reuses and resizes an existing array when one is given, otherwise allocates, so callers
        /// should assign the result back.
        /// </summary>
        public static SingleArray Allocate(SingleArray arr, int size) {
            if (arr == null) {
                return new SingleArray(size);
            } else {
                arr.Resize(size);
                return arr;
            }
        }

        public static DoubleArray Allocate(DoubleArray arr, int size) {
            if (arr == null) {
                return new DoubleArray(size);
            } else {
                arr.Resize(size);
                return arr;
            }
        }

        /// <summary>
        /// Disposes and nulls the caller's variable, so a second call does nothing.
        /// </summary>
        public static void Release(ref SingleArray arr) {
            if (arr == null) return;
            arr.Dispose();
            arr = null;
        }

        public static void Release(ref DoubleArray arr) {
            if (arr == null) return;
            arr.Dispose();
            arr = null;
        }

        /// <summary>
        /// Returns null for null input, otherwise a fresh managed copy of every element.
        /// </summary>
        public static float[] SingleArrayToManagedArray(SingleArray arr) {
            if (arr == null) return null;
            var m = new float[arr.Length];
            NativeArray.CopyTo(arr, m);
            return m;
        }

        /// <summary>
        /// The result is truncated toward zero but returned as double; for example rbwx 10 and vbw
        /// 1 give 1.3 + 3.8 = 5.1, so 5.
        /// </summary>
        public static double CalcNavg(double rbwx, double vbw) {
            return (int)(1.3 + 0.38 * rbwx / vbw);
        }

        /// <summary>
        /// Smallest power of two not below amount, with 2 as the floor: 5 gives 8, 8 stays 8, and 0
        /// or 1 give 2.
        /// </summary>
        [DebuggerStepThrough]
        public static int PowOfTwoAtLeast(int amount) {
            int result = 2;
            while (result < amount)
            {
                result *= 2;
            }
            return result;
        }
    }
}
