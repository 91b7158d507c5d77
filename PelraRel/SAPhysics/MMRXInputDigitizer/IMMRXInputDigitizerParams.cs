using System;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
	/// <summary>
	/// Defines properties associated with 
	///		the MMRXInputDigitizer request.
	/// </summary>	
	public interface IMMRXInputDigitizerParams
	{
		/// <summary>
		/// Set/Query format of the data buffer.
		/// </summary>
		[RequestInitString("DataFormat.Float")]
		DataFormat DataFormat
		{
			// The default of Float is the third member of DataFormat.
			get;
			set;
		}
		
		/// <summary>
		/// The escaped quotes are needed because the init string is parsed as code, so the default
		/// is a string literal.
		/// </summary>
		[RequestInitString("\"MMRXInputDigitizerTestData.txt\"")]
		[RequestCategory("DataSource")]
		String DataSourceLocation
		{
			get;
			set;
		}
		
		[RequestInitString("LocationType.Local")]
		[RequestCategory("DataSource")]
		PelraRel.Physics.DataSource.LocationType DataSourceLocationType
		{
			get;
			set;
		}
		
		[RequestInitString("SimulationType.Noise")]
		[RequestCategory("DataSource")]
		PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
		{
			get;
			set;
		}

		[RequestInitString("false")]
		bool ADCDither
		{
			get;
			set;
		}

		[RequestInitString("false")]
		bool DCCoupled
		{
			get;
			set;
		}

		[RequestInitString("MMRXInputMode.MMRXInput")]
		MMRXInputMode InputMode
		{
			get;
			set;
		}

		/// <summary>
		/// The default is GainRange0, the -10 dBm (top, least gain) range that the signal path
		/// configurations also start from.
		/// </summary>
		[RequestInitString("GainRangeSetting.GainRange0")]
		GainRangeSetting GainSetting
		{
			get;
			set;
		}
	
		/// <summary>
		/// The default capture length is 1024 points.
		/// </summary>
		[RequestInitString("1024")]
		int NumPoints
		{
			get;
			set;
		}

		/// <summary>
		/// The requested decimation rate of the data to be returned by the MMRX input decimator.
		/// </summary>
		[RequestInitString("1")]
		int RequestedDecimation
		{
			// A rate of 1 is the default.
			get;
			set;
		}

		[RequestInitString("MMRXInputMeasurementMode.Normal")]
		MMRXInputMeasurementMode MeasurementMode
		{
			get;
			set;
		}
	}
}
