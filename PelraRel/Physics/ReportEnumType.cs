namespace PelraRel.Physics
{
	///<summary>
	///Possible error and warning statuses that can be reported back
	///</summary>
	public enum ReportEnumType
	{
		///<summary>
		///Error: A firmware error of a required board SKU type was not found.
		///</summary>
		eRequiredBoardNotDetectedError,
		///<summary>
		///Error: An invalid option was chosen. (e.g. Noise Temp. was chosen for Emitter Test).
		///</summary>
		eInvalidOptionError,
		///<summary>
		///Error: An invalid option was chosen. (e.g. Incorrect version number, ...) 
		///</summary>
		eInvalidModelError,
		///<summary>
		///Error: An Aries DMA timed out, usually indicative of a hardware data acquisition problem. 
		///</summary>
		eDMATimeoutError,
		///<summary>
		///Error: The value given is out of range as determined by physical limitations of the instrument.
		///</summary>
		eParameterValueOutOfRangeError,
		///<summary>
		///Error: An invalid model parameter has been chosen (i.e. Noise Temp. was chosen for Emitter Test).
		///</summary>
		eParameterInvalidParameterError,
		///<summary>
		///Error: A FIFO Overflow has occurred. This occurs most often in swept-mode when the data acquisition was not set up properly or data is acquired faster the the Caldera system attempts to pick it up.
		///</summary>
		eFIFOOverflowError,
		///<summary>
		///Error: The sweep ended early (i.e. Run time does not match calculated time).
		///</summary>
		eEarlySweepEndError,
		///<summary>
		///Error: Process flow error in the Caldera server. (e.g. the execution was not interrogated after initiated with a result update thread) 
		///</summary>
		eProcessFlowError,
		///<summary>
		///Error: Required hardware was not available for the selected non-sweep instrument.
		///</summary>
		eRequiredHardwareUnavailable,
		///<summary>
		///Warning: An ADC overload status bit was picked up form a non-sweep instrument.
		///</summary>
		eADCOverloadWarning,
		///<summary>
		///Warning: The hardware LO (Ka or Q) has reported an unlocked Lo status for a non-sweep instrument, indicating that the PLLSO is no longer in a locked state.
		///</summary>
		eHardwareLOUnlockWarning,
		///<summary>
		///Error: A required RFPAL assembly is not found. (e.g. Option 530 is selected but k05t.dll assembly cannot be found.)
		///</summary>
		eRequiredAssemblyNotFound,
		///<summary>
		///Error: A logical hardware has not been bound to the instrument.
		///</summary>
		eLogicalHwNotBound,
		///<summary>
		///Error: A logical hardware has failed to initialize during the preset, or a test, etc.
		///</summary>
		eLogicalHwInitError,
		///<summary>
		///Error: A logical hardware has failed to shutdown during the shutdown, or a test, etc.
		///</summary>
		eLogicalHwShutdownError,
		///<summary>
		///Warning: Low-Band Input Interference Warning (SACQ Power) level has exceeded the threshold level set in the instrument XML file for the AP Malvern server.  (This condition is only monitored by the AP Malvern.)
		///</summary>
		eLowBandInputInterferenceWarning,
		///<summary>
		///Warning: High-Band Input Interference Warning (SACQ Power) level has exceeded the threshold level set in the instrument XML file for the AP Malvern server.  (This condition is only monitored by the AP Malvern.)
		///</summary>
		eHighBandInputInterferenceWarning,
		///<summary>
		///Info: Indication level is out-of-range, trigger for additional alignment measurement.
		///</summary>
		eAlignmentInfo,
		///<summary>
		///Warning: Instrument is not aligned.
		///</summary>
		eAlignmentWarning,
		///<summary>
		///Error: Alignments failed.
		///</summary>
		eAlignmentError,
        ///<summary>
        ///Unknown SACQ status.
        ///</summary>
        eSACQStatusUNKNOWN,
		///<summary>
		/// Warning: The preset has detected a switch I/O error
		///</summary>
		eLatchIoError,
		///<summary>
		/// Error: A requested resource was not available
		///</summary>
		eResourceUnavailable,
		///<summary>
		/// Error: Request could not be completed because the points exceed the limits available, such as available memory
		///</summary>
		eNumberOfPointsExceedLimit,
		///<summary>
		/// Info: The request was aborted
		///</summary>
		eAborted,
		///<summary>
		/// Error: Not enough free memory, most likely a memory leak
		///</summary>
		eNotEnoughMemoryAvailable,
		///<summary>
		/// Warning: The Mech Atten state has changed the status of the Source Mech Atten States
		///</summary>
		eSourceMechAttenWearWarning,
		///<summary>
		///Error: A logical hardware failed to Preinit.
		///</summary>
		eLogicalHwPreInitError,

		/// <summary>
		/// Warning: A user correction has truncated to satisfy cable constraints
		/// </summary>
		eUserCorrectionTruncationWarning,

		/// <summary>
		/// Error: The FPGA version in Aries is not acceptable. 
		/// </summary>
		eFPGAVersionError,

		/// <summary>
		/// Error: A data value could not be read or written from EEPROM.
		/// </summary>
		eEeAccessError,

		/// <summary>
		/// Error: A required hardware licence was not found or was not valid.
		/// </summary>
		eMissingLicense,

		/// <summary>
		/// Error: Required piece of XML was absent in applet log.
		/// </summary>
		eBadXml,

		/// <summary>
		/// Error: Source port resource arbitration: Required resource not available.
		/// </summary>
		eSourcePortResourceArbitrationError,

		/// <summary>
		/// Error: Receiver port resource arbitration: Required resource not available.
		/// </summary>
		eReceiverPortResourceArbitrationError,

		// Report names used by the hardware layer (HADS) and the physics algorithms.
		ALIGNMENT_ALGORITHM,
		ALIGNMENT_ALGORITHM_ERROR,
		BindingFailure,
		BusError,
		ConstructionFailure,
		CriticalAlert,
		DEBUG,
		ERROR_FATAL,
		Error,
		GeneralError,
		HARDWARE_SETUP_ERROR,
		HardwareVerifyFailure,
		ILBCTRL,
		IndeterminateFailure,
		InfoNonFaultAbort,
		IsEngineError,
		NoObject,
		None,
		PE_ABORT_ALGORITHM,
		PE_INVALID_PARAMETER,
		ParseFailure,
		PreInitFailure,
		REPT_DALAcquisitionConstraints,
		RETURNVALUEEXCEPTION,
		RPT_WNG_ACQ_ADC_INTF_FAIL,
		ReportFile,
		SECONDLO_ERR,
		STATUS_CannotConfigAnalogInput,
		ShutDownFailure,
		Warn
	}
}
