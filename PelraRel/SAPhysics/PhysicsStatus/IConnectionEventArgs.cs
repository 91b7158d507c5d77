/*
 * Reports connection state as a chain: SNS and probe connection flags first, then external mixer
 * USB, USB device and hardware discovery flags, each added in IConnectionEventArgs1 to 3 with init
 * string "false". SNSConnected, the two probe arrays and USBDeviceConnected match members of the
 * ICompleteEventArgs chain.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
	/// <summary>
	/// Defines READ-ONLY and non-readonly properties associated with 
	///		the PhysicsStatus request.
	/// </summary>

	public interface IConnectionEventArgs
	{
		bool SNSConnected
		{
			get;
		}
		void SetSNSConnected( bool arg);

		bool[] ProbeConnected
		{
			get;
		}
		void SetProbeConnected( bool[] arg);

		bool[] ProbeConnectionChanged
		{
			get;
		}
		void SetProbeConnectionChanged( bool[] arg);
	}

	public interface IConnectionEventArgs1 : IConnectionEventArgs
	{
		[RequestInitString("false")]
		bool ExternalMixerUSBConnected
		{
			get;
		}
		void SetExternalMixerUSBConnected( bool arg);
	}

	public interface IConnectionEventArgs2 : IConnectionEventArgs1
	{
		[RequestInitString("false")]
		bool USBDeviceConnected
		{
			get;
		}
		void SetUSBDeviceConnected( bool arg);
	}

	public interface IConnectionEventArgs3 : IConnectionEventArgs2
	{
		[RequestInitString("false")]
		bool DiscoveringHardware
		{
			get;
		}
		void SetDiscoveringHardware( bool arg);
	}
}
