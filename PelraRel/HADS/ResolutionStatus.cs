namespace HADS
{	
	/// <summary>
	/// Status of Resolution Bandwidth.
	/// </summary>
	/// <remarks></remarks>
	public enum ResolutionStatus
	{
        /// <summary>
        /// Resolution Bandwidth status = NA
        /// </summary>
		NA = 0,
        /// <summary>
        /// Resolution Bandwidth status = OK
        /// </summary>
		OK = 1,
        /// <summary>
        /// Resolution Bandwidth status = Stepped
        /// </summary>
		Stepped = 2
	} // ResolutionStatus;
}
