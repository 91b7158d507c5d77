namespace PelraRel.SA.BelneRel {
  using System;
  using System.Runtime.InteropServices;
  using System.Collections;
  using System.Threading;
  using PelraRel.NativeMemory.Arrays;
  using PelraRel.Common.MemoryManager;

  /// <summary>
  /// A DSP vector object.
  /// Data for an DSP vector may be stored in a simple array of a single type.  The first half of the
  /// array stores real points in the same order as is normal for an array.  The second half stores
  /// imaginary points in the same order as the real points.
  /// .NET vectors may reference a subset of a large array.  The Offset property defines the index of
  /// the first element to be used as a real point.  The Count property defines the total number of
  /// array elements to be used as points.  Normally the array is assumed to start at element 0 and
  /// end with the last element defined by Count.  If the vector is complex, the number of real points
  /// is one-half of the number elements defined by Count.
  /// .NET vectors also may have an optional scaling factor that may represent the interval between
  /// points or some other base scaling factor.
  ///
  /// Some vector methods may require that several of the input vectors be of the same base type or
  /// complexness.  The vector methods automatically will convert the base types and complexness if
  /// they do not match.  If they must be convered DspVector methods will generate output arrays
  /// (if needed) of type Double with complete access to the entire array (including Double arrays larger than 2GiB in lenght).  Results will not loose precision during calculations due to base
  /// type conversions.
  ///
  /// 3D Components are created and destroyed by the native code library.  The .NET wrapper class use the
  /// same base data structure for vectors as the native library.  For an exported array to be used
  /// it must be a C style array in which the order of allocation of elements follows the lower index
  /// growing first convention and lower latin index in arrays of Double precision complex numbers is
  /// located in memory before higher index ones.  Objects that use jagged arrays cannot be exported to
  /// the native components because their memory structure is radically different.  Multidimensional
  /// arrays in the ".NET Framework" are "jagged".  The native 3D library supports multidimensional
  /// arrays in a compatible with MATLAB or SciLab style of multidimensional arrays.
  /// </summary>
  public partial class DspVector : IDisposable {

    private static System.Collections.ArrayList DspVectors = new System.Collections.ArrayList();
    private static System.Object DspVectorsSyncRoot = new Object();
    private static int DspVectorCount = 0;

    internal Array Buffer;
    internal Type ElementType;
    internal bool ComplexFlag;
    internal int BufferOffset;
    internal int ElementCount;
    internal int StoredPoints;
    internal double DeltaValue;
    internal int Flags;
    internal ArraySegmentEx<float> FloatSegment;
    internal ArraySegmentEx<double> DoubleSegment;
    internal NativeArray<float> FloatNative;
    internal NativeArray<double> DoubleNative;
    internal unsafe void* NativePointer;

    /// <summary>
    /// Adds an object to the native object class list stored in member DspVectors.
    /// Returns the index of the element added.
    /// </summary>
    /// <param name="vector">The DspVectors element to set.</param>
    /// <returns>
    /// Returns index into DspVectors where this object was stored.
    /// </returns>
    private static int DspVectorAdd(DspVector vector) {
      int i;

      // The registry list object itself is the lock, so any other member touching DspVectors must
      // lock the same object or it can race with slot reuse here.
      Monitor.Enter(DspVectors); // Synch to whole shebang.
      try {

        // Native initialization runs when the list is empty at the time of an add. DspVectorClear
        // nulls slots instead of removing them, so clearing vectors does not bring the count back
        // to zero.
        if (DspVectors.Count == 0) {
          DspVectorLibrary.VectorInitialize();
        }

        // Scan the list.
        i = 1;
        // Indices are 1-based, so 0 is never handed out. A first-fit scan reuses the lowest
        // cleared slot before the list grows. For example, with slots [A, null, C], the next add
        // stores into slot 2 and returns 2.
        while (i <= DspVectors.Count) { // Find first empty slot (counting from 1).
          if (DspVectors[i - 1] == null) { // Make note of the index.
            DspVectors[i - 1] = vector; // Store the element.
            // Returning the 1-based position keeps it in line with the index - 1 arithmetic in
            // DspVectorClear and GetRegistered.
            return i; // Early out.
          }
          i++;
        }

        // With no free slot, the new element goes at the end, and its 1-based index equals the new
        // Count.
        DspVectors.Add(vector); // Add a new element.
        return DspVectors.Count;
      }
      // Synch
      finally {
        Monitor.Exit(DspVectors);
      }

    }

    /// <summary>
    /// Clears an element in the DspVectors list created by calling method DspVectorAdd.
    /// </summary>
    /// <param name="index">Index of element to clear.</param>
    private static void DspVectorClear(int index) {
      // This takes the same lock as DspVectorAdd, so a slot cannot be cleared while another thread
      // is scanning it.
      Monitor.Enter(DspVectors);
      try {

        // An index outside 1..Count, including 0, is silently ignored. The slot is set to null
        // rather than removed, so the indices of all later vectors stay valid.
        if (index >= 1 && index <= DspVectors.Count) {
          DspVectors[index - 1] = null;
        }
      }
      // Synch
      finally {
        Monitor.Exit(DspVectors);
      }
    }

    /// <summary>
    ///  Gets an element of the DspVectors list created by calling method DspVectorAdd.
    /// </summary>
    /// <param name="index">Index of element to fetch.</param>
    /// <returns>Returns the element selected.</returns>
    internal static DspVector GetRegistered(int index) {

      // This takes the same lock as DspVectorAdd and DspVectorClear.
      Monitor.Enter(DspVectors); // Synch to whole shebang.
      try {

        // Out-of-range indices and cleared slots both give null, so callers cannot tell an invalid
        // index from a vector that has been released.
        if (index >= 1 && index <= DspVectors.Count) {

          return DspVectors[index - 1] as DspVector;

        }
        else {

          return null;

        }
      }
      // Synch
      finally {
        Monitor.Exit(DspVectors);
      }
    }

    private void ClearArraySegments() {
    }

    /// <summary>
    /// Sets internal states from the whole of a data array.
    /// </summary>
    /// <param name="isNewState">If true then any .NET array will be abandoned.</param>
    /// <param name="data">Array defining data to be stored in vector.</param>
    /// <param name="isComplex">True if vector is real and imaginary.  False if vector is real only.</param>
    /// <param name="dt">Normally 1.  floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds.</param>
    private void NewState([MarshalAs(UnmanagedType.U1)]bool isNewState, Array data, [MarshalAs(UnmanagedType.U1)]bool isComplex, double dt) {

      // A null array is treated as an empty one, with zero elements and zero points.
      int datacount;

      if(data != null){
        datacount = data.Length;
      }else{
        datacount = 0;
      }

      int n;

      // For complex data each point uses two elements, one real in the first half and one
      // imaginary in the second half.
      if(!isComplex){
        n = 1;
      }else{
        n = 2;
      }

      // Points come from integer division, so an odd complex length drops its last element. For
      // example, 7 elements give 3 points.
      this.NewState(isNewState, data, 0, datacount, isComplex, datacount / n, dt);

    }

    /// <summary>
    /// Sets internal states from part of a data array.
    /// </summary>
    /// <param name="isNewState">If true then any .NET array will be abandoned.</param>
    /// <param name="data">Array defining data to be stored in vector.</param>
    /// <param name="dataoffset">Normally 0.  Index in data source array of first element to be used for data.</param>
    /// <param name="datacount">Normally same as the data array length.  Number of data source elements to be used.</param>
    /// <param name="isComplex">True if vector is real and imaginary.  False if vector is real only.</param>
    /// <param name="dt">Normally 1.  floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds.</param>
    private void NewState([MarshalAs(UnmanagedType.U1)] bool isNewState, Array data, int dataoffset, int datacount, [MarshalAs(UnmanagedType.U1)] bool isComplex, double dt) {

      // This works like the whole-array form but covers only datacount elements starting at
      // dataoffset.
      int n;

      if(!isComplex){
        n = 1;
      }else{
        n = 2;
      }
      // For example, a complex slice of 10 elements gives 5 points. The offset does not enter the
      // point count.
      this.NewState(isNewState, data, dataoffset, datacount, isComplex, datacount / n, dt);

    }

    /// <summary>
    /// Sets internal states from the whole of a data array with a given number of points.
    /// </summary>
    /// <param name="isNewState">If true then any .NET array will be abandoned.</param>
    /// <param name="data">Array defining data to be stored in vector.</param>
    /// <param name="isComplex">True if vector is real and imaginary.  False if vector is real only.</param>
    /// <param name="points">Number of complex points in the vector.</param>
    /// <param name="dt">Normally 1.  floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds.</param>
    private void NewState([MarshalAs(UnmanagedType.U1)] bool isNewState, Array data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double dt) {

      // The caller supplies the point count directly rather than having it derived from the array
      // length.
      int datacount;

      if(data != null){
        datacount = data.Length;
      }else{
        datacount = 0;
      }

      // The points value goes through unchanged, and no check against the array length is made
      // here.
      this.NewState(isNewState, data, 0, datacount, isComplex, points, dt);

    }

    /// <summary>
    /// Converts all instances of array coercions to double precision arrays.
    /// </summary>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <param name="x1"></param>
    /// <param name="y1"></param>
    private void VectorCoerceAll(DspVector x, DspVector y, DspVector x1, DspVector y1){

      // Every argument is checked for null before anything is converted, so a null argument throws
      // with none of the vectors changed.
      if(x != null && y != null && x1 != null && y1 != null){
        // Conversion happens only if the element types disagree. If all five share a type, float
        // included, nothing changes. If any one differs, every vector not already double, this one
        // included, is converted to double. For example, float, float, double, float and float
        // leave all five as double.
        if(this.ElementType != x.ElementType || this.ElementType != y.ElementType || this.ElementType != x1.ElementType || this.ElementType != y1.ElementType){
          if(this.ElementType != typeof(double)){
            this.ConvertTo(typeof(double));
          }
          if(x.ElementType != typeof(double)){
            x.ConvertTo(typeof(double));
          }
          if(y.ElementType != typeof(double)){
            y.ConvertTo(typeof(double));
          }
          if(x1.ElementType != typeof(double)){
            x1.ConvertTo(typeof(double));
          }
          if(y1.ElementType != typeof(double)){
            y1.ConvertTo(typeof(double));
          }
        }
      }else{
        throw new System.ArgumentException("argument is null");
      }
    }

    /// <summary>
    /// This follows the same rule as the four-argument form: the null check comes first, then every
    /// operand goes to double if any element type differs.
    /// </summary>
    private void VectorCoerceAll(DspVector x, DspVector y, DspVector x1){
      if(x != null && y != null && x1 != null){
        if(this.ElementType != x.ElementType || this.ElementType != y.ElementType || this.ElementType != x1.ElementType){
          if(this.ElementType != typeof(double)){
            this.ConvertTo(typeof(double));
          }
          if(x.ElementType != typeof(double)){
            x.ConvertTo(typeof(double));
          }
          if(y.ElementType != typeof(double)){
            y.ConvertTo(typeof(double));
          }
          if(x1.ElementType != typeof(double)){
            x1.ConvertTo(typeof(double));
          }
        }
      }else{
        throw new System.ArgumentException("argument is null");
      }
    }

    /// <summary>
    /// This follows the same rule as the four-argument form, applied to this vector and two others.
    /// </summary>
    private void VectorCoerceAll(DspVector x, DspVector y){
      if(x != null && y != null){
        if(this.ElementType != x.ElementType || this.ElementType != y.ElementType){
          if(this.ElementType != typeof(double)){
            this.ConvertTo(typeof(double));
          }
          if(x.ElementType != typeof(double)){
            x.ConvertTo(typeof(double));
          }
          if(y.ElementType != typeof(double)){
            y.ConvertTo(typeof(double));
          }
        }
      }else{
        throw new System.ArgumentException("argument is null");
      }
    }

    /// <summary>
    /// This is the single-operand form. The null check comes before any conversion, and both
    /// vectors go to double only when their element types differ.
    /// </summary>
    private void VectorCoerceAll(DspVector x){
      if(x == null){
        throw new System.ArgumentException("argument is null");
      }
      if(this.ElementType != x.ElementType){
        if(this.ElementType != typeof(double)){
          this.ConvertTo(typeof(double));
        }
        if(x.ElementType != typeof(double)){
          x.ConvertTo(typeof(double));
        }
      }
    }

    /// <summary>
    /// Test two output vectors.  Throws exception if test fails.
    /// </summary>
    /// <param name="vector1">Output vector 1.</param>
    /// <param name="vector2">Output vecotr 2.</param>
    private void FailIfBothOutputIdentical(DspVector vector1, DspVector vector2){
      // DspVector does not overload ==, so this is a reference comparison. Two null arguments also
      // count as identical and throw.
      if(vector1 == vector2)
            {
        throw new ArgumentException("vector used for multiple outputs");
      }
    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    public DspVector(NativeArray<double> data)
    {
      // A null native array throws ArgumentException, not ArgumentNullException.
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      int count = data.Length;
      // No managed array is passed, so the element type and native array are set after NewState
      // from the argument itself.
      this.NewState(true, null, 0, count, false, count, 1.0);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    public DspVector(NativeArray<double> data, [MarshalAs(UnmanagedType.U1)]bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // For example, a native array of 1000 elements gives 500 points when complex and 1000 when
      // real. An odd complex length drops its last element.
      int count = data.Length;
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
        this.NewState(true, null, 0, count, isComplex, count / n, 1.0);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(NativeArray<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The points argument is passed through as given and is not derived from data.Length.
      this.NewState(true, null, 0, data.Length, isComplex, points, 1.0);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(NativeArray<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The delta given here replaces the 1.0 default used by the shorter overloads.
      this.NewState(true, null, 0, data.Length, isComplex, points, delta);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    public DspVector(NativeArray<float> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // This is the single-precision version of the native double constructor. ElementType is
      // float, and the data goes into FloatNative instead of DoubleNative.
      int count = data.Length;
      this.NewState(true, null, 0, count, false, count, 1.0);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    public DspVector(NativeArray<float> data, [MarshalAs(UnmanagedType.U1)]bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // For example, 9 native floats taken as complex give 4 points, and the last element is
      // unused.
      int count = data.Length;
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
        this.NewState(true, null, 0, count, isComplex, count / n, 1.0);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(NativeArray<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      this.NewState(true, null, 0, data.Length, isComplex, points, 1.0);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// Constructor for based on NativeArray objects.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(NativeArray<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      this.NewState(true, null, 0, data.Length, isComplex, points, delta);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    public DspVector(ArraySegmentEx<double> data)
    {
      // A null segment throws ArgumentException before any state changes.
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      int count = data.Length;
      // The vector wraps the segment's inner array instead of copying it. InnerLowerBound becomes
      // the offset, so element 0 of the vector is that position in the shared array.
      Array vectorData = data.InnerArray();
      // Writes through this vector land in the shared array at InnerLowerBound onward and are
      // visible to every other holder of that array.
      int offset = data.InnerLowerBound;
      this.NewState(true, vectorData, offset, count, false, count, 1.0);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    public DspVector(ArraySegmentEx<double> data, [MarshalAs(UnmanagedType.U1)]bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // Points come from the segment length, not the inner array length. A complex segment of 6
      // elements gives 3 points wherever it sits in the inner array.
      int count = data.Length;
      Array vectorData = data.InnerArray();
      int offset = data.InnerLowerBound;
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
        this.NewState(true, vectorData, offset, count, isComplex, count / n, 1.0);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(ArraySegmentEx<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The segment's inner array, lower bound and length go straight through, with the points
      // supplied by the caller.
      this.NewState(true, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, 1.0);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(ArraySegmentEx<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      this.NewState(true, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, delta);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    public DspVector(ArraySegmentEx<float> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // This is the single-precision segment form. The offset and shared-array rules are the same
      // as for the double segment constructors.
      int count = data.Length;
      int offset = data.InnerLowerBound;
      Array vectorData = data.InnerArray();
      this.NewState(true, vectorData, offset, count, false, count, 1.0);
      this.FloatSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    public DspVector(ArraySegmentEx<float> data, [MarshalAs(UnmanagedType.U1)]bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      int count = data.Length;
      int n;
      if (!isComplex){
        n = 1;
      }else{
        n = 2;
      }
      Array vectorData = data.InnerArray();
      int offset = data.InnerLowerBound;
      // For example, a complex float segment of 11 elements gives 5 points. The unused element
      // still counts toward the segment length.
      this.NewState(true, vectorData, offset, count, isComplex, count / n, 1.0);
      this.FloatSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(ArraySegmentEx<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      this.NewState(true, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, 1.0);
      this.FloatSegment = data;

    }

    /// <summary>
    /// ArraySegment constructor for a DspVector.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(ArraySegmentEx<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      this.NewState(true, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, delta);
      this.FloatSegment = data;

    }

    /// <summary>
    /// Constructor for a vector that will construct and array of a give type.
    /// </summary>
    /// <param name="type">The type of the internal .NET array.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">Normally 1.0.  A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(Type type, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      // The allocation is n * points elements. For example, 1024 complex points allocate 2048
      // elements and 1024 real points allocate 1024.
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // Array.CreateInstance throws for a negative points value, so no state is set in that case.
      // A points value large enough to overflow n * points in int arithmetic wraps to a negative
      // length and also throws.
      Array data = Array.CreateInstance(type, n * points);
      int length;
      if (data != null) {
        length = data.Length;
      } else {
        length = 0;
      }
      // The vector takes the whole new array from offset 0, and the caller's points value is
      // stored as given.
      this.NewState(true, data, 0, length, isComplex, points, delta);

    }

    /// <summary>
    /// Constructor for a vector that will construct and array of a give type.
    /// </summary>
    /// <param name="type">The type of the internal .NET array.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(Type type, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){

      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // This is the same allocation as the delta overload, with delta fixed at 1.0.
      Array data = Array.CreateInstance(type, n * points);
      int length;
      if (data != null) {
        length = data.Length;
      } else {
        length = 0;
      }
      this.NewState(true, data, 0, length, isComplex, points, 1.0);

    }

    /// <summary>
    /// Constructor for an DSP vector based on an instance of an array.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    /// <param name="delta">Normally 1.0.  A floating point delta for points if any such relationship exists.  For example, the number of Hz in the points or the number of seconds or meters.</param>
    public DspVector(Array data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points, double delta){

      int length;
      // A null array gives an empty vector, not an exception.
      if ((data == null) != true){
        length = data.Length;
      }else{
        length = 0;
      }
      // The array is wrapped without copying, and the caller's points value goes through
      // unchanged.
      this.NewState(true, data, 0, length, isComplex, points, delta);

    }

    /// <summary>
    /// Constructor for an DSP vector based on an instance of an array.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public DspVector(Array data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){

      int length;
      if ((data == null) != true){
        length = data.Length;
      }else{
        length = 0;
      }
      this.NewState(true, data, 0, length, isComplex, points, 1.0);

    }

    /// <summary>
    /// Constructor for an DSP vector based on an instance of an array.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    /// <param name="isComplex">If true the data is assumed to be complex with half the array containing real parts and half containing imaginary parts.  The parts are presumed to be in the same order.</param>
    public DspVector(Array data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      int length;
      if ((data == null) != true){
        length = data.Length;
      }else{
        length = 0;
      }

      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // For example, a complex array of 12 elements gives 6 points.
      this.NewState(true, data, 0, length, isComplex, length / n, 1.0);

    }

    /// <summary>
    /// Constructor for an DSP vector based on an instance of an array.
    /// </summary>
    /// <param name="data">An array to be wrapped by a 3D DSP vector.  Data contained in the source array is not copied but is use as the vector as is. Arrays defined as RexxArguments are converted into compatible instances of this vector object.</param>
    public DspVector(Array data)
    {

      int length;
      if ((data == null) != true){
        length = data.Length;
      }else{
        length = 0;
      }

      // With no complex flag, every element is a real point.
      this.NewState(true, data, 0, length, false, length, 1.0);

    }

    /// <summary>
    /// Constructor for an empty DSP vector of a given element type.
    /// Type must be either double or float (or arrays of them).  Other types cause an ArgumentException.
    /// </summary>
    /// <param name="type">Type to be loaded in the .NET array.  May be either Double or Float.</param>
    public DspVector(Type type)
    {

      // The state is reset before the type check, so an invalid type throws only after this reset
      // has already been applied.
      this.NewState(true, null, 0, 0, false, 0, 1.0);

      // Element types and their array types are both accepted: double, double[], float and
      // float[].
      if (type != typeof(double[]) && type != typeof(float[]) && type != typeof(double) && type != typeof(float)) {
        throw new ArgumentException("type must be double or float");
      }

      // Only float or float[] gives a float vector. Every other accepted type falls through to
      // double.
      if ((type.Equals(typeof(float[])) != true && type.Equals(typeof(float)) != true)) {
        this.ElementType = typeof(double);
      } else {
        this.ElementType = typeof(float);
      }

    }

    /// <summary>
    /// Constructor for an empty DSP vector.
    /// </summary>
    public DspVector()
    {

      this.NewState(true, null, 0, 0, false, 0, 1.0);

    }

    /// <summary>
    /// (Read Only) Read the current internal array object.  This may be a single type or a double array of types
    /// depending on the constructor and what has occurred to the vector since the being constructed.
    /// </summary>
    public Array Data {
      // This returns the internal array itself, not a copy, so writes through it change the
      // vector. For a vector made from a segment, the array can be larger than the vector, and
      // Offset gives where the vector starts.
      get {
        return this.Buffer;
      }
    }

    /// <summary>
    /// (Read Only) If the ArraySegment objects is in use, returns the ArraySegmentEx
    /// object for an ArraySegment of type Float
    /// </summary>
    public PelraRel.Common.MemoryManager.ArraySegmentEx<float> ArraySegmentFloat{
      get{return this.FloatSegment;}
    }

    /// <summary>
    /// (Read Only) If the ArraySegment objects is in use for a vector of type Double, returns the ArraySegmentEx
    /// object for an ArraySegment of type Double.
    /// </summary>
    public PelraRel.Common.MemoryManager.ArraySegmentEx<double> ArraySegmentDouble{
      get{return this.DoubleSegment;}
    }

    /// <summary>
    /// (Read Only) If the sourced is derived from an ArraySegment of either type, True is returned.
    /// </summary>
    public bool IsArraySegment {
      [return:MarshalAs(UnmanagedType.U1)]
      get {
        // This is true when either precision of segment is held, whatever the element type
        // currently is.
        if ((this.FloatSegment == null && this.DoubleSegment == null)){
          return false;
        }else{
          return true;
        }
      }
    }

    /// <summary>
    /// (Read Only) If the ArrayObject is in use after loading or a subsequent conversion on the native object data storage, returns the NativeArray
    /// object.
    /// </summary>
    public PelraRel.NativeMemory.Arrays.NativeArray<float> NativeArrayFloat{
      get{return this.FloatNative;}
    }

    /// <summary>
    /// (Read Only) If the ArraySegment objects is in use after loading or a subsequent conversion on the native object data storage for a vector of type Double,
    /// returns the NativeArray object for an ArraySegment of type Double.
    /// </summary>
    public PelraRel.NativeMemory.Arrays.NativeArray<double> NativeArrayDouble{
      get{return this.DoubleNative;}
    }

    /// <summary>
    /// (Read Only) If the sourced is derived from an passed native object or native object has been assigned
    /// either type, True is returned.
    /// </summary>
    public bool IsNativeArray {
      [return: MarshalAs(UnmanagedType.U1)]
      get {
        // This is true when either precision of native array is held.
        if (this.FloatNative == null && this.DoubleNative == null ) {
          return false;
        } else {
          return true;
        }
      }
    }

    /// <summary>
    /// This may be used to set the complex state of the vector.  Setting the value will not fix up the Count
    /// and Points properties, so if the Points property exceeds MaxPoints as a result of the change, Points
    /// will be silently set to MaxPoints
    /// </summary>
    public bool IsComplex{
      [return:MarshalAs(UnmanagedType.U1)]
      get { return this.ComplexFlag; }
      // Setting true halves MaxPoints without changing Count, so the stored points are clipped.
      // For example, Count 10 with Points 10 becomes Points 5 once complex. Setting false again
      // doesn't bring the clipped points back.
      [param:MarshalAs(UnmanagedType.U1)]
      set {this.ComplexFlag = value; if(this.StoredPoints > MaxPoints){this.StoredPoints = MaxPoints;}}
    }

    /// <summary>
    /// (Front End) Points may be in terms of frequency in Hz or in seconds or meters or some other value.  This
    /// contains the index defining the interval between points.  By default it is 1.0 and this may be changed.
    /// If not changed will be returned with a value of 1.0.
    /// </summary>
    public double Delta {
      // This accepts any value, including 0 and negatives. SetData keeps the current delta, so it
      // survives loading new data.
      set { this.DeltaValue = value; }
      get { return this.DeltaValue; }
    }

    /// <summary>
    /// (Front End) Use this optional property when the array is subset of a larger array.  Normally the first points is at
    /// the first element.  If not set, the return Value will be 0.  The first point of the vector is at the first element
    /// of the vector's internal .NET array.  When the subsetted array has been modified in terms of its count, the vector
    /// DspVector must also be resynchronized with this property.
    /// </summary>
    public int Offset 
    {
      set 
      {
        // The offset is stored without checking it against Count or the array length. It must be
        // kept consistent with them by hand, and the Count setter resets it to 0.
        this.BufferOffset = value;
      }
      get 
      {
          return this.BufferOffset;
      }
    }

    /// <summary>
    /// (Front End) Use the Count property to set allocate space for the vector.  Existing points are copied into
    /// the new array and the offset is reset to 0.
    /// </summary>
    public int Count {
      set {
        // Validate the input value.
        int i;
        // A negative count is treated as 0.
        if (value >= 0) {
          i = value;
        } else {
          i = 0;
        }
        value = i;

        Array oldData;
        Array data = null;

        // A count of 0 allocates nothing and leaves Buffer null, which empties the vector.
        if (value > 0) {
          data = Array.CreateInstance(this.ElementType, value);
        }
        int n;
        // The new array keeps the current element type and complex flag. Only the size changes.
        if (!this.ComplexFlag) {
          n = 1;
        } else {
          n = 2;
        }
        int maxPointsInCount;
        int length;

        // This is the point capacity of the new size. For example, Count 9 on a complex vector
        // holds 4 points and leaves the last element unused.
        maxPointsInCount = value / n;
        length = maxPointsInCount;

        // Points is read here, before ElementCount changes, so it is clipped against the old
        // MaxPoints. Only the smaller of the old valid points and the new capacity is carried
        // over.
        if (length > Points) {
          length = Points;
        }

        if(data != null){
          oldData = this.Buffer;
          if(oldData != null && length > 0){
            int size;
            if(!this.ComplexFlag){
              size = 1;
            }else{
              size = 2;
            }
            // The real points are copied as one run starting at the old offset, and for complex
            // data the imaginary half is copied separately into the new second half. For example,
            // a real vector at offset 3 with 8 points resized to 5 copies elements 3 through 7.
            Array.Copy(oldData, this.BufferOffset, data, 0, length);
            if (size == 2) {
              Array.Copy(oldData, this.BufferOffset + this.MaxPoints, data, maxPointsInCount, length);
            }
          }
        }
        // Only Buffer is replaced. The segment and native fields are left as they were by this
        // setter.
        this.Buffer = data;
        // The copy starts at element 0 of the new array, so the offset has to return to 0.
        this.BufferOffset = 0;
        if (data != null) {
          i = data.Length;
        } else {
          i = 0;
        }

        // ElementCount always matches the new array length, or 0 when there is none.
        this.ElementCount = i;

        // Shrinking the vector clips the stored points to the new capacity. Growing it leaves them
        // as they were, so the extra points are not yet valid.
        if (this.StoredPoints > maxPointsInCount) {
          this.StoredPoints = maxPointsInCount;
        }
      }
      get {
        return this.ElementCount;
      }
    }

    /// <summary>
    /// To get the maximum number of points in this vector, use the MaxPoints property.  If real, the number is the
    /// same as the Count property.  If complex it is one-half of Count.  Setting it sets Count accordingly.
    /// </summary>
    public int MaxPoints {
      set {
        int n;
        // One point takes one element when real and two when complex.
        if (!this.ComplexFlag) {
          n = 1;
        } else {
          n = 2;
        }
        // This goes through Count, so the same reallocation and copy apply. For example, MaxPoints
        // 100 on a complex vector sets Count to 200, and a negative value ends up as Count 0.
        this.Count = n * value;
      }
      get {
        int n;
        if (!this.ComplexFlag) {
          n = 1;
        } else {
          n = 2;
        }
        // Integer division means an odd complex count rounds down. For example, ElementCount 7
        // gives 3.
        return this.ElementCount / n;
      }
    }

    /// <summary>
    /// Use the Points property to set the number of valid complex (or real) points in the vector.  If complex, should
    /// be a value of one-half the array.  If real it should be identical to the array, but not necessarily so.
    /// The Points property may not exceed the value of MaxPoints, so using this property without first setting
    /// Count may cause Points propert to be clipped to MaxPoints as its result.  Setting the IsComplex property after
    /// setting the Points property may also djust the amount of points based on the value in MaxPoints.
    /// </summary>
    public int Points {
      set {
        int i;
        // A negative value is treated as 0.
        if (value >= 0) {
          i = value;
        } else {
          i = 0;
        }
        value = i;
        // Points are clipped to the current capacity, not to the array length. Set Count or
        // MaxPoints first, or the value is cut short.
        if (value > MaxPoints) {
          value = MaxPoints;
        }
        this.StoredPoints = value;
      }
      get {
        int i = this.StoredPoints;
        int n;
        // Count or IsComplex can shrink MaxPoints after Points was stored, so the getter clips
        // again, while the stored value itself can stay larger.
        if (i > MaxPoints) {
          n = MaxPoints;
        } else {
          n = i;
        }
        return n;
      }
    }

    /// <summary>
    /// Set the time of the accelerated thread execution block.  Throws an exception if the value is rejected.
    /// </summary>
    public static int AccelerateThreadBlockTime {
      // A negative result from the native library means the value was rejected. This property can
      // only be set; there is no getter.
      set { if (DspVectorLibrary.SetNewVectorOptionalThreadBlockTime(value) < 0) { throw new InvalidOperationException(); } }
    }

    /// <summary>
    /// Set the maximum number of threads in the accelerated thread block.  Invalid values throw an exception.
    /// </summary>
    public static int AccelerateMaximumThreads {
      // A negative native result means the thread count was rejected, and that is raised as
      // InvalidOperationException.
      set { if (DspVectorLibrary.SetNewVectorOptionalMaximumThreads(value) < 0) { throw new InvalidOperationException(); } }
    }

    /// <summary>
    /// Has no effect.
    /// </summary>
    public void ClearBuffers(){}

    /// <summary>
    /// Makes the current vector a zero instance.
    /// </summary>
    public void Clear() { this.NewState(false, null, 0, 0, false, 0, 0.0); }

    /// <summary>
    /// Clears out all intermidiate buffers for every 3D DspVector vector and the thread acceleration settings.
    /// Throws an exception if the native library reports a failure.
    /// </summary>
    public static void ClearAllBuffers() {
      // The two native resets run in order. If the vector reset fails, it throws and the thread
      // acceleration reset never runs.
      int i = DspVectorLibrary.ClearAllVectorSettings();
      if (i < 0) { throw new ArithmeticException(); }
      // This runs only after the vector settings cleared successfully.
      i = DspVectorLibrary.ClearAllThreadAccelerationSettings();
      if (i < 0) { throw new ArithmeticException(); }
    }

    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    public void SetData(NativeArray<double> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The current delta is carried over, unlike the constructors, which default it to 1.0.
      double delta = this.DeltaValue;
      int length = data.Length;
      // No managed array is passed, so the element type and native array are set afterwards. The
      // offset is 0 and every element of the native array is used.
      this.NewState(false, null, 0, length, false, length, delta);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    public void SetData(NativeArray<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int length = data.Length;
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // For example, 1000 native elements give 500 complex points. An odd length drops its last
      // element.
      this.NewState(false, null, 0, length, isComplex, length / n, delta);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }


    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public void SetData(NativeArray<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The points argument is taken as given. The existing delta is kept.
      this.NewState(false, null, 0, data.Length, isComplex, points, this.DeltaValue);
      this.ElementType = typeof(double);
      this.DoubleNative = data;

    }

    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    public void SetData(NativeArray<float> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int length = data.Length;
      // This is the float form of the native double SetData, and the element type becomes float.
      this.NewState(false, null, 0, length, false, length, delta);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    public void SetData(NativeArray<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int length = data.Length;
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // For example, 1000 native floats taken as complex give 500 points, and an odd length drops
      // its last element.
      this.NewState(false, null, 0, length, isComplex, length / n, delta);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }


    /// <summary>
    /// Set new data into a vector by using a NativeArray.  Underlying type of the native array matters.  The offset
    /// of the first element is always 0.  All data in the NativeArray is used.
    /// </summary>
    /// <param name="data">NativeArray with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public void SetData(NativeArray<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // This is the float native form with explicit points. The existing delta is kept and the
      // element type becomes float.
      this.NewState(false, null, 0, data.Length, isComplex, points, this.DeltaValue);
      this.ElementType = typeof(float);
      this.FloatNative = data;

    }

    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    public void SetData(ArraySegmentEx<double> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The delta survives the swap. The inner array is shared, not copied, and starts at the
      // segment's lower bound.
      double delta = this.DeltaValue;
      int count = data.Length;
      Array array = data.InnerArray();
      int offset = data.InnerLowerBound;
      // The whole segment length becomes both the element count and the real point count.
      this.NewState(false, array, offset, count, false, count, delta);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    public void SetData(ArraySegmentEx<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int count = data.Length;
      int offset = data.InnerLowerBound;
      Array array = data.InnerArray();
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
      // For example, a complex segment of 8 elements gives 4 points.
      this.NewState(false, array, offset, count, isComplex, count / n, delta);
      this.DoubleSegment = data;

    }


    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public void SetData(ArraySegmentEx<double> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The inner array, lower bound and length go straight through with the caller's point count,
      // and the existing delta is kept.
      this.NewState(false, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, this.DeltaValue);
      this.DoubleSegment = data;

    }

    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    public void SetData(ArraySegmentEx<float> data)
    {
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int count = data.Length;
      Array array = data.InnerArray();
      int offset = data.InnerLowerBound;
      // This is the float segment form. The same sharing and offset rules apply as for the double
      // segment form.
      this.NewState(false, array, offset, count, false, count, delta);
      this.FloatSegment = data;

    }

    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    public void SetData(ArraySegmentEx<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      double delta = this.DeltaValue;
      int count = data.Length;
      int offset = data.InnerLowerBound;
      Array array = data.InnerArray();
      int n;
      if (!isComplex) {
        n = 1;
      } else {
        n = 2;
      }
        // For example, a complex float segment of 13 elements gives 6 points, and the last element
        // is unused.
        this.NewState(false, array, offset, count, isComplex, count / n, delta);
      this.FloatSegment = data;

    }


    /// <summary>
    /// Set new data into a vector by using a ArraySegment object.  The array gets swallowed by the DspVector class.
    /// </summary>
    /// <param name="data">ArraySegment with contents matching the headers strictly.</param>
    /// <param name="isComplex">If true the data is takenm as complex.  First half of the data array in in-phase data and the second half is quadrature phase data.</param>
    /// <param name="points">If the data is complex this value may be used to prevent axuiliary assumptions about where the data array ends and whether it is odd or even.  For real data it must be identical to the length of Data.</param>
    public void SetData(ArraySegmentEx<float> data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){
      if ((data == null)) {
        throw new ArgumentException("argument is null");
      }

      // The caller's point count and the existing delta go through unchanged.
      this.NewState(false, data.InnerArray(), data.InnerLowerBound, data.Length, isComplex, points, this.DeltaValue);
      this.FloatSegment = data;

    }

    /// <summary>
    /// Sets the data of the DspVector object to the array data passed and used assuming it is real, not complex.
    /// </summary>
    /// <param name="data">The array of floats make up the real data in the DspVector.  Each subsequent real point is the adjacent floating point element.</param>
    public void SetData(float[] data)
    {

      double delta = this.DeltaValue;
      int length;

      // A null array loads an empty vector instead of throwing.
      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

    // The array is wrapped at offset 0 with every element taken as a real point.
    this.NewState(false, data, 0, length, false, length, delta);

    }

    /// <summary>
    /// Sets the data of the DspVector object to the array data passed and indicates if the data is complex or real.
    /// </summary>
    /// <param name="data">The array of floats make up the real and imaginary data points in the DspVector.  The idea is that the first half of the floating array is the real part of the vector and the second half is imaginary v alues.</param>
    /// <param name="isComplex">Set to TRUE if the data is complex.</param>
    public void SetData(float[] data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      double delta = this.DeltaValue;
      int length;

      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

      int n;

      if(!isComplex){
        n = 1;
      }else{
        n = 2;
      }

      // For example, 10 floats taken as complex give 5 points: elements 0 to 4 are real and 5 to 9
      // are imaginary.
      this.NewState(false, data, 0, length, isComplex, length / n, delta);

    }

    /// <summary>
    /// Sets the data of the DspVector object to the array data passed and indicates if the data is complex or real.
    /// </summary>
    /// <param name="data">The array of floats make up the real and imaginary data points in the DspVector.  The idea is that the first half of the floating array is the real part of the vector and the second half is imaginary values.</param>
    /// <param name="isComplex">Set to TRUE if the data is complex.</param>
    /// <param name="points">Used to allow the caller to set the new array to be complex without knowing the length of the array.  The setting of the points is still flaggged by the first argument and the array length and the value points should be built on the assumption that the caller knows these things.  But it allows a run time test to assure the binary sizes are kept proper for complex arrays.</param>
    public void SetData(float[] data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){

      double delta = this.DeltaValue;
      int length;

      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

      // The points value is not checked against the array length here.
      this.NewState(false, data, 0, length, isComplex, points, delta);

    }

    /// <summary>
    /// Sets the real data of the DspVector object to the array data passed.
    /// </summary>
    /// <param name="data"></param>
    public void SetData(double[] data)
    {
      double delta = this.DeltaValue;
      int length;

      // A null array loads an empty vector instead of throwing.
      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

      this.NewState(false, data, 0, length, false, length, delta);
    }

    /// <summary>
    /// Sets the double precision array data and indicates if the data is complex or real.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="isComplex"></param>
    public void SetData(double[] data, [MarshalAs(UnmanagedType.U1)] bool isComplex){

      double delta = this.DeltaValue;
      int length;

      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

      int n;

      if(!isComplex){
        n = 1;
      }else{
        n = 2;
      }

      // For example, 10 doubles taken as complex give 5 points. An odd length drops its last
      // element.
      this.NewState(false, data, 0, length, isComplex, length / n, delta);

    }

    /// <summary>
    /// Sets the double precision array data, indicates if the data is complex or real and sets the number of points.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="isComplex"></param>
    /// <param name="points"></param>
    public void SetData(double[] data, [MarshalAs(UnmanagedType.U1)] bool isComplex, int points){

      double delta = this.DeltaValue;
      int length;

      if(data != null){
        length = data.Length;
      }else{
        length = 0;
      }

      // The points value goes through as given, and the existing delta is kept.
      this.NewState(false, data, 0, length, isComplex, points, delta);

    }

    /// <summary>
    /// Retrieves the version number of 3D components being referenced.
    /// </summary>
    /// <returns>Returns the value from routine DspVectorLibrary.Misc_Version</returns>
    public int Misc_Version()
    {
      return DspVectorLibrary.Misc_Version();
    }

    /// <summary>
    /// Revoves all resources allocated by this object from the underlying managed and unmanaged heaps.
    /// </summary>
    public void Dispose()
    {
      // Dispose(true) runs before finalization is suppressed, so the finalizer is still registered
      // if it throws.
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }


  }
}
