namespace PelraRel.SAPhysics.EMCTimeDomain {
	using EMCTimeDomain = global::PelraRel.SAPhysics.EMCTimeDomain;
	using System;
	/// <summary>
	/// An Interface to specify or receive event arguments of type EMCTimeDomainCompleteEventArgs.
	/// 
	/// This interface may be inherited to support the implementation of derived code within CompleteEventArgs-derived classes.
	/// </summary>
	public partial interface ICompleteEventArgs : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 {
		/// <summary>
		/// double[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Double[] Data1 {get;}
		/// <summary>
		/// This is null when the args come from shared memory. It is also skipped during
		/// serialization.
		/// </summary>
		void setData1(System.Double[] arg);
				
		/// <summary>
		/// This is the start index of the valid samples in Data1. The same rule applies to the
		/// other DataNOffset values.
		/// </summary>
		System.Int32 Data1Offset {get;}
		void setData1Offset(System.Int32 value);
				
		/// <summary>
		/// double[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Double[] Data2 {get;}
		void setData2(System.Double[] arg);
				
		System.Int32 Data2Offset {get;}
		void setData2Offset(System.Int32 value);
				
		/// <summary>
		/// double[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Double[] Data3 {get;}
		void setData3(System.Double[] arg);
				
		System.Int32 Data3Offset {get;}
		void setData3Offset(System.Int32 value);
				
		/// <summary>
		/// double[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Double[] Data4 {get;}
		void setData4(System.Double[] arg);
				
		System.Int32 Data4Offset {get;}
		void setData4Offset(System.Int32 value);
				
		/// <summary>
		/// float[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Single[] Data1Float {get;}
		/// <summary>
		/// This is the float form of Data1. A producer fills either the double or the float array
		/// for each trace.
		/// </summary>
		void setData1Float(System.Single[] arg);
				
		/// <summary>
		/// float[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Single[] Data2Float {get;}
		void setData2Float(System.Single[] arg);
				
		/// <summary>
		/// float[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Single[] Data3Float {get;}
		void setData3Float(System.Single[] arg);
				
		/// <summary>
		/// float[] Data stored here if not contructed with constructor that uses DataMarshallingObject
		/// </summary>
		[global::PelraRel.Physics.SkipSerializationAttribute("null")]
		System.Single[] Data4Float {get;}
		void setData4Float(System.Single[] arg);
				
		/// <summary>
		/// because the signality memory space may allow for more samples than requested, pass back the number here:
		/// </summary>
		System.Int32 EMCDataPoints {get;}
		/// <summary>
		/// This is the number of valid points. It can be less than the array length because the
		/// memory may hold more than was requested.
		/// </summary>
		void setEMCDataPoints(System.Int32 value);
		

	}
}
