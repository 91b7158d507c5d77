using PelraRel.NativeMemory.Arrays;

namespace Antic
{
	/// <summary>
	/// Results from a series of <see cref="SimpleSpec"/> objects
	/// </summary>
	public class FftSweepResults : System.IDisposable
	{
		/// <summary>
		/// Each trace starts with a 1001-point buffer but _numPoints stays 0, so the first
		/// SetTraceSize always resizes.
		/// </summary>
		public FftSweepResults(int simulTraces = 3)
		{
			_traces = new SimpleSpec[simulTraces];
			for (var i = 0; i < simulTraces; i++)
			{
				_traces[i] = new SimpleSpec
				{
					AverageType = AverageType.LogPower,
					DetectorMode = Detector.Sample,
					NumPoints = 1001,
					NumValidPoints = 0,
					Y = new DoubleArray(1001)
				};
			}
		}

		/// <summary>
		/// Disposes of the memory that the instance uses for all traces.
		/// </summary>
		public void Dispose()
		{
			foreach (var t in _traces)
			{
				t.Dispose();
			}
		}

		/// <summary>
		/// Sets the size of all the trace arrays.
		/// </summary>
		/// <param name="sz">Number of points in each trace.</param>
		public void SetTraceSize(int sz)
		{
			// Skips resizing when the size is the same, so repeated setups do not reallocate.
			if (_numPoints == sz)
				return;
			foreach (var t in _traces)
			{
				t.Y.Resize(sz);
				t.NumPoints = sz;
			}
			_numPoints = sz;
		}

		/// <summary>
		/// Sets the trace copies and the shared count together; the NumValid setter changes only
		/// the shared count.
		/// </summary>
		public void SetValidPoints(int val)
		{
			_numValid = val;
			foreach (var t in _traces)
			{
				t.NumValidPoints = val;
			}
		}

		/// <summary>
		/// The number of points that are valid
		/// </summary>
		public int NumValid
		{
			get { return _numValid; }
			set { _numValid = value; }
		}

		/// <summary>
		/// The count of points in a trace
		/// </summary>
		public int NumPoints
		{
			get { return _numPoints; }
		}

		/// <summary>
		/// Indexer for the SimpleSpec objects
		/// </summary>
		public SimpleSpec this[int index]
		{
			get { return _traces[index]; }
		}

		/// <summary>
		/// The count of active simultaneous traces
		/// </summary>
		public int NumTraces
		{
			get { return _activeTraces; }
			set { _activeTraces = value; }
		}
		private SimpleSpec[] _traces;
		private int _activeTraces;

		private int _numPoints;
		private int _numValid;
	}
}
