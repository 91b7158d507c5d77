namespace PelraRel.SAPhysics.NoiseSource
{
	/// <summary>
	/// Smart is the default type in INoiseSourceParams.
	/// </summary>
	public enum NoiseSourceType
	{
		Smart,
		Dumb,
		DiodeType3200 = Dumb, // the plain diode (dumb) noise source, DNS in ToronadoNoiseSourceControl
	}

	public enum EepromFormatType
	{
		None,
		Raw,
		Format,
		UnknownEepromFormat = None, // ToronadoNoiseSourceControl names
		OldEepromFormat = Raw,
		NewEepromFormat = Format,
		Formatted = Format, // ExternalUsbNoiseSource
		Serialized = 3, // ExternalUsbNoiseSource: the serialized form of the cal data; nothing above means it
	}
}
