using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.WBDIFFpgaControl
{
	/// <summary>
	/// Defines the event arg types associated with the <c>IWBDIFFpgaControlEvents</c> interface. 
	/// </summary>
	public interface ICompleteEventArgs1
	{

        /// <summary>
        /// ArrayList of Fpga Image numbers
        /// </summary>
        ArrayList FpgaList { get; }

        /// <summary>
        /// Fills the image list that is reported when the command finishes.
        /// </summary>
        void SetFpgaList(ArrayList arg);

        /// <summary>
        /// Fpga image slot number currently loaded (-1 = none)
        /// </summary>
        int CurrentFpgaImage { get; }

        /// <summary>
        /// Write -1 when no image is loaded.
        /// </summary>
        void SetCurrentFpgaImage(int arg);

	}

	/// <summary>
	/// Defines the event arg types associated with the <c>IWBDIFFpgaControlEvents</c> interface. 
	/// </summary>
	public interface ICompleteEventArgs2
		: ICompleteEventArgs1
	{
		// interface methods - separate get/set

		int NumberOfInstances { get; }

		/// <summary>
		/// Number of FPGA instances found, so a caller can pick a valid FpgaInstance.
		/// </summary>
		void SetNumberOfInstances(int arg);
	}

	/// <summary>
	/// Defines the events implemented by the <c>WBDIFFpgaControl</c> object.
	/// </summary>
	
	public interface IWBDIFFpgaControlEvents
	{
		/// <summary>
		/// Raised when execution is complete.
		/// </summary>
		event CompleteEventHandler Complete;
	}

	/// <summary>
	/// An enumerated type to define commands intended to be issued to the WBDIFFpgaControl Physics object.
	/// </summary>
	public enum CommandEnum
	{
		/// <summary>
		/// Puts the physics object in list mode
		/// </summary>
		List, 
		/// <summary>
		/// Puts the physics object in load mode
		/// </summary>
		Load, 
		/// <summary>
		/// Puts the physics object in store mode
		/// </summary>
		Store, 
		/// <summary>
		/// Puts the physics object in delete mode
		/// </summary>
		Delete
	}
    /// <summary>
    /// An enumerated type to define FPGA images (used for WB/DIF and T2 DIF), some 
    /// input parameter values used by the RSA WBDIFFpgaControlPhysics object.
    /// </summary>
    public enum FpgaName
    {
        /// <summary>
        /// WB/DIF fpga image
        /// </summary>
        WBDIF,
        /// <summary>
        /// T2 DIF fpga image
        /// </summary>
        T2DIF
    };


	/// <summary>
	/// Parameter interface for the WBDIFFpgaControl[0] algorithm.
	/// </summary>
	
	public interface IWBDIFFpgaControlParams
	{
		// interface methods - separate get/set
        /// <summary>
        /// Execution mode parameter
        /// </summary>
		[PelraRel.Physics.RequestInitString("CommandEnum.List")]
		CommandEnum Command { get; set; }

		/// <summary>
        /// Fpga image slot number (max = number of fpga images supported)
		/// </summary>
		[PelraRel.Physics.RequestInitString("0")]
		int FpgaNumber { get; set; }

		/// <summary>
		/// Path and name of the file to be loaded for the command type(load ( from file) or store (to file))
		/// </summary>
		string FileName { get; set; }

        /// <summary>
        /// Firmware image Id string. Available for "Load" and "Delete" commands
        /// </summary>
        string ImageName { get; set; }
	}

	/// <summary>
	/// Extended parameter interface for the WBDIFFpgaControl algorithm.
	/// </summary>
	public interface IWBDIFFpgaControlParams2
		: IWBDIFFpgaControlParams
	{
        /// <summary>
        /// Fpga image - select WB/Dif or T2 DIF images
        /// </summary>
        [PelraRel.Physics.RequestInitString("FpgaName.WBDIF")]
        FpgaName Fpga { get; set; }
	}

	/// <summary>
	/// Extended parameter interface for the WBDIFFpgaControl algorithm.
	/// </summary>
	public interface IWBDIFFpgaControlParams3
		: IWBDIFFpgaControlParams2
	{
        /// <summary>
        /// The FPGA instance to direct the command to a specific FPGA instance
        /// </summary>
        [PelraRel.Physics.RequestInitString("0")]
        int FpgaInstance { get; set; }
	}

	
}
