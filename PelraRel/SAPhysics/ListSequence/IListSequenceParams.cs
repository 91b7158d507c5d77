/*
 * Declares the settings a list-sequence request carries: input path, attenuation, frequency
 * reference, IF filtering and gain, sequencing flags and the list of acquisitions. Every member is
 * a plain get/set property. Most members carry a RequestInitString attribute whose text is a C#
 * expression, such as "false", "0.0" or "new ListSequenceAcquisitionInfo [0]".
 * IListSequenceParams2 through IListSequenceParams5 each add one property to this set, so code
 * that holds any of those interfaces also sees every member declared here.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.LogicalHardwareAccess;
using PelraRel.SAPhysics.MMRXInputDigitizer;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
	public interface IListSequenceParams
	{
		/// <summary>
		/// DataMarshallingObject is the only member marked with EqualityAttribute(false). Its init
		/// string constructs a new object instead of naming a constant.
		/// </summary>
		[PelraRel.Physics.EqualityAttribute(false)]
		[PelraRel.Physics.RequestInitStringAttribute("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
		PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("System.Guid.Empty")]
		System.Guid ResourceHandle
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("10.0")]
		double MechAttenuation
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("SignalInput.RfInput1")]
		PelraRel.Physics.SignalInput SignalInput
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("FrequencyReferenceType.InternalFrequencyReference")]
		PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("10000000.0")]
		double ExternalReferenceFrequency
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DCCoupled
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool MechanicalAttenuatorBypass
		{
			get;
			set;
		}

		/// <summary>
		/// AuxIFOutType and ArbIFOutFreq are the only members placed under the "Aux IF Out" request
		/// category.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		[PelraRel.Physics.RequestInitStringAttribute("AuxIFOutType.Off")]
		PelraRel.Physics.AuxIFOutType AuxIFOutType
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		[PelraRel.Physics.RequestInitStringAttribute("70e6")]
		double ArbIFOutFreq
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("10.0e6")]
		double PreFilterBW
		{
			get;
			set;
		}

		/// <summary>
		/// The property type resolves through the PelraRel.SAPhysics.IQPairs using, while the init
		/// string writes out the full namespace path.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.SAPhysics.IQPairs.PreFilterEnable.Off")]
		PreFilterEnable PreFilterEnable
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool IFWideMax
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.IFTypes.NarrowBandIF")]
		PelraRel.Physics.IFTypes IFType
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double IFGain
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool SequencedInput
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool SequencedOutput
		{
			get;
			set;
		}

		/// <summary>
		/// Both init strings describe zero acquisitions: "0" here and an empty array below. Nothing
		/// in the interface keeps the count and the array length in step.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		int NumAcquisitions
		{
			get;
			set;
		}

		[PelraRel.Physics.RequestInitStringAttribute("new ListSequenceAcquisitionInfo [0]")]
		PelraRel.Physics.ListSequenceAcquisitionInfo[] ListSequenceAcquisitionInfo
		{
			get;
			set;
		}
	}
}
