/*
 * Declares a data-delivery payload: three double arrays with float counterparts, a bucket count,
 * an over-range flag and a request Guid. Each is read through a getter and written through a
 * matching setter method.
 */
namespace PelraRel.SAPhysics.PowerAcquisition
{
	public interface INewDataEventArgs1
	{
		double[] Data1 { get; }
		void SetData1(double[] arg);
		double[] Data2 { get; }
		void SetData2(double[] arg);
		double[] Data3 { get; }
		void SetData3(double[] arg);
		float[] Data1Float { get; }
		void SetData1Float(float[] arg);
		float[] Data2Float { get; }
		void SetData2Float(float[] arg);
		float[] Data3Float { get; }
		void SetData3Float(float[] arg);
		int NumberOfBuckets { get; }
		void SetNumberOfBuckets(int arg);
		bool ADCOverRange { get; }
		void SetADCOverRange(bool arg);
		System.Guid RequestID { get; }
		void SetRequestID(System.Guid arg);
	}
}
