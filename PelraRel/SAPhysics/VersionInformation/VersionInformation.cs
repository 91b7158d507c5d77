using System;
using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.VersionInformation
{

	/// <summary>
	/// Defines the event arg types associated with the <c>IVersionInformationEvents</c> interface. 
	/// </summary>
	public interface ICompleteEventArgs
	{

		/// <summary>
		/// An ArrayList object containing a list of HardwareAssembly objects
		/// </summary>
		ArrayList HardwareAssemblies { get; }

		/// <summary>
		/// Setter used by the producer before Complete is raised. Readers only use the get-only
		/// property.
		/// </summary>
		void SetHardwareAssemblies(ArrayList arg);

	}

	/// <summary>
	/// Defines the events implemented by the <c>VersionInformation</c> object.
	/// </summary>
	
	public interface IVersionInformationEvents
	{
		/// <summary>
		/// Raised when the version information has been read.
		/// </summary>
		event CompleteHandler Complete;
	}

	/// <summary>
	/// An enumerated type to define commands intended to be issued to the VersionInformation Physics object.
	/// </summary>
	public enum CommandEnum
	{
		/// <summary>
		/// Puts the physics object in read mode
		/// </summary>
		ReadAssemblies, 
		/// <summary>
		/// Puts the physics object in update mode
		/// </summary>
		UpdateAssembly
	}


	/// <summary>
	/// Parameter interface for the VersionInformation class.
	/// </summary>
	
	public interface IVersionInformationParams
	{
		/// <summary>
		/// Parameter for the possible commands for the Physics object
		/// </summary>
		[PelraRel.Physics.RequestInitString("CommandEnum.ReadAssemblies")]
		CommandEnum Command { get; set; }


		/// <summary>
		/// Hardwareassembly to update
		/// </summary>
		[PelraRel.Physics.RequestInitString("new HardwareAssembly()")]
		HardwareAssembly UpdatedAssembly { get; set; }
	}

	/// <summary>
	///  Extended parameter interface for the VersionInformation class.
	///  Will allow turning off access to PCI addressing
	/// </summary>
	public interface IVersionInformationParams2:IVersionInformationParams
	{
		//NOTE:  Because the bool is last, the parameter became the second input to the XML constructor
		//       which means that by default, this parameter will be false and all PCI locations will be blank
		//		 This was fine idue to this only being built when expected.  Now, we need to make it 'true' default
		//		 on this constructor as two inputs will be the default constructor, and one input the specific constructor
		//		 in the base class - so to make the XML constructor use 'true', we have to set the default.
		/// <summary>
		/// Enable reading pci location information.
		/// </summary>
		[PelraRel.Physics.RequestInitString("true", "false")]
		bool EnablePciLocations{get;set;}

	}


    /// <summary>
    /// Interface to the hardware assembly location (serial, no other location, PCI, or USB)
    /// </summary>
    public interface ISerialBusLocation
    {
        /// <summary>
        /// Serial bus number
        /// </summary>
        int Bus { get; set; }

        /// <summary>
        /// Serial slot number
        /// </summary>
        int Slot { get; set; }

        /// <summary>
        /// Serial subaddress 
        /// </summary>
        int SubAddress { get; set; }
    }

    /// <summary>
    /// Interface to the hardware assembly location containing PCI location
    /// </summary>
    public interface IPciBusLocation
    {
        /// <summary>
        /// Pci device name
        /// </summary>
        string DeviceName { get; set; }

        /// <summary>
        /// Pci device instance number
        /// </summary>
        int Instance { get; set; }
    }

    /// <summary>
    /// Interface to the hardware assembly header
    /// </summary>
    public interface IAssemblyEepromHeader
    {
        /// <summary>
        /// String in header that contains name
        /// </summary>
        string HeaderString { get; set; }
    }  

    /// <summary>
    /// Interface to the hardware assembly, containing identification information
    /// location information, and subassemblies
    /// </summary>
    public interface IHardwareAssembly
    {
        /// <summary>
        /// Identification  (name/serial/revision)
        /// </summary>
        AssemblyEepromHeader IdentificationInformation{get;set;}

        /// <summary>
        /// Location of assembly (serial, none, pci, USB)
        /// </summary>
        AssemblyLocation LocationInformation { get; set; }

        /// <summary>
        /// Subassemblies of the assembly
        /// </summary>
        HardwareAssembly SubAssemblies { get; set; }
    }

    /// <summary>
    /// interface to the USB location info for a hardware assembly
    /// </summary>
    public interface IUsbLocation
    {
        /// <summary>
        /// USB device name
        /// </summary>
        string DeviceName { get; set; }
        /// <summary>
        /// Instance of USB device name
        /// </summary>
        int Instance { get; set; }
    }
}
