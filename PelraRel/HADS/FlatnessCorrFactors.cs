namespace HADS
{
    /// <summary>
    /// Correction data sets; each member's comment names the file it is read from, and deprecated
    /// ones are marked.
    /// </summary>
    public enum FlatnessCorrFactors
    {
        ReferenceData,          	//HCF.XCF file
        RelativeData,				//HRF.XRF file
		PortData,					//HPF.XPF file
		CouplingData,				//HCRF.XCR file
		RFPreselThruPathData,		//HPCF.XPC file, deprecated
		RFPreselRefEAttenData,		//HPTF_$(ElectAttn)dB.xpt file, where $(ElectAttn) is a value between -75<=ElectAttn<0 , decreasing in 3dB, deprecated
		RFPreselRelEAttenData,		//HAF_$(ElectAttn)dB.xel file, where $(ElectAttn) is a value between -75<=ElectAttn<0 , decreasing in 3dB, deprecated
		RFPreselRBandCompensationData,	//HRC.xrc file
		IFPath,						//HCI_$(Mode).xci file, where $(Mode) is one of Normal, Image
		SecondaryReferenceData,		//HCF2.XCF2 file
		SecondaryRelativeData       //HRF2.XRF2 file
	};
}
