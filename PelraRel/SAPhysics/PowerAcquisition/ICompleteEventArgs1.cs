/*
 * Declares the acquisition completion data: point count, actual time and actual bandwidth, each
 * with a getter and a separate setter.
 */
namespace PelraRel.SAPhysics.PowerAcquisition
{
	public interface ICompleteEventArgs1
	{
		int AcquisitionPoints { get; }
		void SetAcquisitionPoints(int arg);
		double ActualAcquisitionTime { get; }
		void SetActualAcquisitionTime(double arg);
		double ActualAcquisitionBW { get; }
		void SetActualAcquisitionBW(double arg);
	}
}
