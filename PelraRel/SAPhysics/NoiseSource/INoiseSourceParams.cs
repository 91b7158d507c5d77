/*
 * Noise source request settings: source type, power, EEPROM format and temperature reading, with
 * init strings "NoiseSourceType.Smart", "false", "EepromFormatType.None" and "false".
 * INoiseSourceParams2 adds EEPROM index and data blocks as byte arrays whose init strings create
 * empty arrays, not null.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.NoiseSource
{
	public interface INoiseSourceParams
	{
		[RequestInitString("NoiseSourceType.Smart")]
		NoiseSourceType NoiseSourceType
		{
			get;
			set;
		}
		
		[RequestInitString("false")]
		bool PowerOn
		{
			get;
			set;
		}
		
		[RequestInitString("EepromFormatType.None")]
		EepromFormatType EepromFormatType
		{
			get;
			set;
		}
		
		[RequestInitString("false")]
		bool TemperatureReadOn
		{
			get;
			set;
		}
	}

	public interface INoiseSourceParams2 : INoiseSourceParams
	{
		[RequestInitString("new byte[0]")]
		byte[] EepromIndexBlock
		{
			get;
			set;
		}
		[RequestInitString("new byte[0]")]
		byte[] EepromDataBlock
		{
			get;
			set;
		}
	}
}
