namespace PelraRel.SAPhysics.NoiseSource
{
	/// <summary>
	/// Smart is the default type in INoiseSourceParams.
	/// </summary>
	public enum NoiseSourceType
	{
		Smart,
		Dumb,
		DiodeType3200 = Dumb, // the plain diode (dumb) noise source, DNS in 024 ToronadoNoiseSourceControl
	}

	public enum EepromFormatType
	{
		None,
		Raw,
		Format,
		UnknownEepromFormat = None, // 024 ToronadoNoiseSourceControl names
		OldEepromFormat = Raw,
		NewEepromFormat = Format,
		Formatted = Format, // 024 ExternalUsbNoiseSource
		Serialized = 3, // 024 ExternalUsbNoiseSource: the serialized form of the cal data; nothing above means it
	}
}
