using System;

namespace PelraRel.SA.BelneRel {

  /// <summary>
  /// The state keeping of <see cref="DspVector"/>: loading data, converting the element type and
  /// releasing the vector.
  /// </summary>
  public partial class DspVector {

    private int RegisteredIndex;

    /// <summary>
    /// Sets internal states from part of a data array with a given number of points.
    /// </summary>
    /// <param name="isNewState">True for a new vector, which is then registered in DspVectors.</param>
    /// <param name="data">Array defining data to be stored in vector, or null.</param>
    /// <param name="dataoffset">Index in data of the first element used.</param>
    /// <param name="datacount">Number of elements used.</param>
    /// <param name="isComplex">True if vector is real and imaginary.</param>
    /// <param name="points">Number of points in the vector.</param>
    /// <param name="dt">Delta between points.</param>
    private unsafe void NewState(bool isNewState, Array data, int dataoffset, int datacount, bool isComplex, int points, double dt) {
      if (isNewState && this.RegisteredIndex == 0) {
        this.RegisteredIndex = DspVectorAdd(this);
      }
      // Any segment or native array held before is let go; the callers that load one set it after.
      this.FloatSegment = null;
      this.DoubleSegment = null;
      this.FloatNative = null;
      this.DoubleNative = null;
      this.NativePointer = null;
      this.Buffer = data;
      if (data != null) {
        this.ElementType = data.GetType().GetElementType();
      } else if (this.ElementType == null) {
        this.ElementType = typeof(double);
      }
      this.BufferOffset = dataoffset;
      this.ElementCount = datacount;
      this.ComplexFlag = isComplex;
      this.StoredPoints = points;
      this.DeltaValue = dt;
    }

    /// <summary>
    /// Converts the vector's elements to a new array of the given element type (from offset 0); a
    /// segment or native array the vector held is let go, the data now lives in the new array.
    /// </summary>
    private unsafe void ConvertTo(Type type) {
      if (type == this.ElementType) return;
      int count = this.ElementCount;
      Array converted = Array.CreateInstance(type, count);
      for (int i = 0; i < count; i++) {
        double value;
        if (this.FloatNative != null) {
          value = ((float*)this.FloatNative.Handle.ToPointer())[i];
        } else if (this.DoubleNative != null) {
          value = ((double*)this.DoubleNative.Handle.ToPointer())[i];
        } else if (this.Buffer != null) {
          value = Convert.ToDouble(this.Buffer.GetValue(this.BufferOffset + i));
        } else {
          break;
        }
        converted.SetValue(Convert.ChangeType(value, type), i);
      }
      this.FloatSegment = null;
      this.DoubleSegment = null;
      this.FloatNative = null;
      this.DoubleNative = null;
      this.NativePointer = null;
      this.Buffer = converted;
      this.BufferOffset = 0;
      this.ElementType = type;
    }

    /// <summary>
    /// Takes the vector out of DspVectors and, when disposing, lets go of its data.
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing) {
      if (this.RegisteredIndex != 0) {
        DspVectorClear(this.RegisteredIndex);
        this.RegisteredIndex = 0;
      }
      if (disposing) {
        this.FloatSegment = null;
        this.DoubleSegment = null;
        this.FloatNative = null;
        this.DoubleNative = null;
        this.NativePointer = null;
        this.Buffer = null;
        this.ElementCount = 0;
        this.StoredPoints = 0;
      }
    }
  }
}
