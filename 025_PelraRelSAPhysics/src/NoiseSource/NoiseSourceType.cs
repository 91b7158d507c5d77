namespace PelraRel.SAPhysics.NoiseSource
{
	/// <summary>
	/// Smart is the default type in INoiseSourceParams.
	/// </summary>
	public enum NoiseSourceType
	{
		Smart,
		Dumb
	}

	public enum EepromFormatType
	{
		None,
		Raw,
		Format
	}
}
