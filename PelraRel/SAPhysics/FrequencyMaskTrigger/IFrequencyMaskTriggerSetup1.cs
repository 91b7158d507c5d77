using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyMaskTrigger
{
	#region interface IFrequencyMaskTriggerSetup1 Declaration
	/// <summary>
	/// Defines setup for the Frequency Mask Trigger feature.
	/// </summary>
	public interface IFrequencyMaskTriggerSetup1
	{
        /// <summary>Configures the size of the mask.</summary>
        /// <exclude/>
        [RequestInitString("0")]
        int Size{get;set;}

        /// <summary>Configures the time domain point at which triggering should appear.</summary>
        /// <exclude/>
        [RequestInitString("0")]
        int Offset{get;set;}

        /// <summary>Configures the trigger function to trigger on when Frequency Entering/Entered/Within mask or not.</summary>
        /// <exclude/>
        [RequestInitString("TriggerCriteriaEnum.Enter")]
        TriggerCriteriaEnum TriggerCriteria{get;set;}

        /// <summary>Configures the people friendly limit when a mask is defined by one frequency amplitude point pairs.</summary>
        /// <exclude/>
        [RequestInitString("TriggerMaskEnum.Upper")]
        TriggerMaskEnum TriggerMask{get;set;}

        /// <summary>Configures the upper mask frequency points that make up the mask shape; measured in Hz.</summary>
        /// <exclude/>
        [RequestInitString("null")]
        double[] UpperFrequencyPoints{get;set;}

        /// <summary>Configures the upper mask amplitude points that make up the mask shape, measured in dBm.</summary>
        /// <exclude/>
        [RequestInitString("null")]
        double[] UpperAmplitudePoints{get;set;}

        /// <summary>Configures the lower mask frequency points that make up the mask shape; measured in Hz.</summary>
        /// <exclude/>
        [RequestInitString("null")]
        double[] LowerFrequencyPoints{get;set;}

        /// <summary>Configures the lower mask amplitude points that make up the mask shape, measured in dBm.</summary>
        /// <exclude/>
        [RequestInitString("null")]
        double[] LowerAmplitudePoints{get;set;}
    } 
    #endregion
}
