using PelraRel.NativeMemory.Arrays;

namespace Antic
{
	/// <summary>
	/// Instance of a resulting set of data for spectrum analysis resutls.
	/// </summary>
	public class SimpleSpec : System.IDisposable
	{
		/// <summary>
		/// Y-Axis array
		/// </summary>
		public DoubleArray Y;

		/// <summary>
		/// The detector mode used to generate the data in this spec.
		/// </summary>
		public Detector DetectorMode;

		/// <summary>
		/// The averaging mode used to generate the data in this spec.
		/// </summary>
		public AverageType AverageType;

		/// <summary>
		/// The number of points that the Y-array contains.
		/// </summary>
		public int NumPoints;

		/// <summary>
		/// The number of points that are valid 
		/// </summary>
		public int NumValidPoints;

		/// <summary>
		/// Cleans up all of the native memory that is associated with the spec.
		/// </summary>
		public void Dispose()
		{
			// Y must already be assigned; Dispose calls it unconditionally, and disposing twice
			// depends on DoubleArray.
			Y.Dispose();
		}
	}
}
