/*
 * Describes a hardware assembly as a header, a location and one nested HardwareAssembly, and
 * serializes all three under "HardwareAssembly+..." keys. On writing, a PciBusLocation is stored
 * only while EnablePciBusLocations is true. The reading constructor copes with the missing
 * location key by leaving the location null. Sub-assemblies serialize recursively through the same
 * GetObjectData, and Clone yields a shallow copy whose HardwareAssembly1 refers to the copy.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.VersionInformation
{
    [Serializable]
	public class HardwareAssembly : IHardwareAssembly, ISerializable, ICloneable
    {
		private IHardwareAssembly m_HardwareAssembly1; 
       
        /// <summary>
        /// Only decides whether a PciBusLocation is written; other location types are written
        /// regardless. This flag is not serialized, and both constructors set it to true, so a
        /// deserialized object starts with it enabled.
        /// </summary>
        private bool m_EnablePciBusLocations;

		private AssemblyEepromHeader m_IdentificationInformation;

		private AssemblyLocation m_LocationInformation;

		/// <summary>
		/// A single HardwareAssembly rather than a collection; it may hold its own sub-assembly in
		/// turn, forming a chain.
		/// </summary>
		private HardwareAssembly m_SubAssemblies; 

		public IHardwareAssembly HardwareAssembly1
		{
			get
			{
				return this.m_HardwareAssembly1;
			}
		}

		public AssemblyEepromHeader IdentificationInformation
		{
			get
			{
				return this.m_IdentificationInformation;
			}
			set
			{
				this.m_IdentificationInformation = value;
			}
		}

		public AssemblyLocation LocationInformation
		{
			get
			{
				return this.m_LocationInformation;
			}
			set
			{
				this.m_LocationInformation = value;
			}
		}

        public HardwareAssembly SubAssemblies
		{
			get
			{
				return this.m_SubAssemblies;
			}
			set
			{
				this.m_SubAssemblies = value;
			}
		}

        public bool EnablePciBusLocations
        {
            get { return m_EnablePciBusLocations; }
            set { m_EnablePciBusLocations = value; }
        }

		public HardwareAssembly()
		{
			this.m_HardwareAssembly1 = this;
            m_EnablePciBusLocations = true;
		}

		public HardwareAssembly(SerializationInfo info, 
            StreamingContext context)
		{
			this.m_HardwareAssembly1 = this;
            m_EnablePciBusLocations = true;
			this.m_IdentificationInformation = (AssemblyEepromHeader)
                info.GetValue("HardwareAssembly+m_IdentificationInformation", 
                typeof(AssemblyEepromHeader));

			// The location is left null if the location key is missing, which happens when a
			// PciBusLocation was suppressed at write time.
			try
			{
			this.m_LocationInformation = (AssemblyLocation)info
                .GetValue("HardwareAssembly+m_LocationInformation", 
                typeof(AssemblyLocation));
			}
			catch (SerializationException)
			{
				this.m_LocationInformation = null;
			}

			// Unlike the location read, this read and the header read are unguarded, so a stream
			// lacking either key throws SerializationException.
			this.m_SubAssemblies = (HardwareAssembly)info
                .GetValue("HardwareAssembly+m_SubAssemblies", 
                typeof(HardwareAssembly));

		}

		[SecurityPermission(SecurityAction.Demand, 
            SerializationFormatter=true)]
		public void GetObjectData(SerializationInfo info, 
            StreamingContext context)
		{
			info.AddValue("HardwareAssembly+m_IdentificationInformation", 
                this.m_IdentificationInformation);

            // Example: with EnablePciBusLocations false and a PciBusLocation set, no location key
            // is written, and on reading the catch leaves the location null. A null location fails
            // the type test, so it is written as null through the else branch.
            if (m_LocationInformation is PciBusLocation)
            {
                if (m_EnablePciBusLocations)
                {
                    info.AddValue("HardwareAssembly+m_LocationInformation", this.m_LocationInformation);        
                }
            }
            else
            {
                info.AddValue("HardwareAssembly+m_LocationInformation",
    this.m_LocationInformation);

            }

			info.AddValue("HardwareAssembly+m_SubAssemblies", 
                this.m_SubAssemblies);

		}

		public object Clone()
		{
			// Shallow copy: the header, location and sub-assemblies stay shared;
			// HardwareAssembly1 is pointed at the copy.
			HardwareAssembly x = this.MemberwiseClone() as HardwareAssembly;
			x.m_HardwareAssembly1 = x;
			return x;
		}
	}
}
