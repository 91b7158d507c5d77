/*
 * Wraps a CompleteEventArgs so that a swept-acquisition event can expose the swept-bucket
 * completion values through ISweptAcquisitionEventArgs, alongside the members inherited from
 * SweptAcquisitionNewDataEventArgs, whose constructor receives the same object. The constructor
 * that is called sets a selector, and every property getter and Set method tests it before
 * forwarding. An instance built with the parameterless constructor wraps nothing, and every
 * forwarding member throws InvalidOperationException. An instance built from a CompleteEventArgs
 * passes each read and write straight to that object, and this class keeps none of those values
 * itself.
 */
using System;
using PelraRel.SAPhysics.SweptBuckets;
using PelraRel.SAPhysics.SweptAcquisition;

namespace PelraRel.SAPhysics.SweptAcquisition {

/// <summary>
/// Besides the inherited members, the class holds only two fields: the wrapped reference and the
/// selector. Every ISweptAcquisitionEventArgs value shown here is fetched from or written to the
/// wrapped object on demand.
/// </summary>
public class SweptAcquisitionEventArgs : SweptAcquisitionNewDataEventArgs, ISweptAcquisitionEventArgs {

	/// <summary>
	/// The base class's parameterless constructor runs first, and m_SweptBucketsComplete keeps its
	/// default of null. The selector of -1 makes each member throw before that null could be
	/// dereferenced.
	/// </summary>
	public SweptAcquisitionEventArgs() {
		// This value must stay non-zero. A 0 here would send each member to the null field and
		// raise NullReferenceException instead of the intended InvalidOperationException.
		this.m_selector = -1 ;
	}

	/// <summary>
	/// The same CompleteEventArgs reaches both the base constructor and m_SweptBucketsComplete; the base call runs
	/// before these two assignments.
	/// </summary>
	public SweptAcquisitionEventArgs(CompleteEventArgs pIn): base(pIn) {
		// There is no null check here. If pIn is null and the base constructor accepts it, the
		// selector still becomes 0, so members fail with NullReferenceException rather than
		// InvalidOperationException.
		this.m_SweptBucketsComplete = pIn ;
		this.m_selector = 0 ;
	}
	public Double AutoCoupledRBWVBWSweepTimeFactor { 
		get {
			// Every getter has this shape: read straight from m_SweptBucketsComplete when wrapped, otherwise throw.
			// Nothing is cached, so each read reflects the wrapped object at the moment of the
			// call.
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.AutoCoupledRBWVBWSweepTimeFactor ;
			}
			else {
				// Every member uses the same message, so it does not name the property that was
				// requested. Only the stack trace shows which member failed.
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	/// <summary>
	/// Setters run no range, sign or unit check; the argument reaches m_SweptBucketsComplete unchanged, including NaN
	/// or negative durations.
	/// </summary>
	public void SetAutoCoupledRBWVBWSweepTimeFactor(Double arg) {
		// Set methods use the same selector test as the getters, so an unwrapped instance rejects
		// writes as well as reads, and nothing is stored for later.
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetAutoCoupledRBWVBWSweepTimeFactor(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double AutoGateHoldOffValueSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.AutoGateHoldOffValueSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetAutoGateHoldOffValueSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetAutoGateHoldOffValueSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double AutoSweepTimeSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.AutoSweepTimeSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetAutoSweepTimeSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetAutoSweepTimeSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// This is the only member of a non-primitive type. Whatever object the wrapped getter returns
	/// is handed back as it is, without any inspection here.
	/// </summary>
	public BandLimitInfo BandBreakLimitsWhenLocked { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.BandBreakLimitsWhenLocked ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	/// <summary>
	/// A null BandLimitInfo is forwarded as well, because this class does not test the argument
	/// before passing it on.
	/// </summary>
	public void SetBandBreakLimitsWhenLocked(BandLimitInfo arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetBandBreakLimitsWhenLocked(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// Boolean flags follow the same pass-through shape. A false read here comes from the wrapped
	/// object and never stands for an unwrapped instance, which throws instead.
	/// </summary>
	public Boolean ClippedCompensatedGateDuration { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.ClippedCompensatedGateDuration ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetClippedCompensatedGateDuration(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetClippedCompensatedGateDuration(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double CompensatedGateDelaySec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.CompensatedGateDelaySec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetCompensatedGateDelaySec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetCompensatedGateDelaySec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double CompensatedGateDurationSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.CompensatedGateDurationSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetCompensatedGateDurationSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetCompensatedGateDurationSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// Unlike most of the timing members, this name has no Sec suffix. Nothing in this class
	/// converts units, so the value is exactly what the wrapped object reports.
	/// </summary>
	public Double EstimatedTotalSweepTime { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.EstimatedTotalSweepTime ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetEstimatedTotalSweepTime(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetEstimatedTotalSweepTime(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double ExecutionTimeSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.ExecutionTimeSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetExecutionTimeSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetExecutionTimeSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// The switch and bypass flags below are independent pass-throughs. This class does not relate
	/// one to another or check them together.
	/// </summary>
	public Boolean ExternalSwitchBoxUsed { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.ExternalSwitchBoxUsed ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetExternalSwitchBoxUsed(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetExternalSwitchBoxUsed(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Boolean LowBandSwitchBypassUsed { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.LowBandSwitchBypassUsed ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetLowBandSwitchBypassUsed(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetLowBandSwitchBypassUsed(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Boolean MechanicalAttenuatorBypassUsed { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.MechanicalAttenuatorBypassUsed ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetMechanicalAttenuatorBypassUsed(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetMechanicalAttenuatorBypassUsed(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double MinFastGatedLOSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.MinFastGatedLOSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetMinFastGatedLOSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetMinFastGatedLOSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Boolean MultiSegmentSweep { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.MultiSegmentSweep ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetMultiSegmentSweep(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetMultiSegmentSweep(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Double ReferenceOfGateDelaySec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.ReferenceOfGateDelaySec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetReferenceOfGateDelaySec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetReferenceOfGateDelaySec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// This is the only Int32 member. Like the others, it hands the wrapped value through without
	/// interpreting it as an index or a code.
	/// </summary>
	public Int32 RFPreselIOBInput { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.RFPreselIOBInput ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetRFPreselIOBInput(Int32 arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetRFPreselIOBInput(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Boolean RFPreselOverloaded { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.RFPreselOverloaded ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetRFPreselOverloaded(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetRFPreselOverloaded(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	public Boolean SoftwarePreselected { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.SoftwarePreselected ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetSoftwarePreselected(Boolean arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetSoftwarePreselected(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// This is the last forwarded pair. Any new member added in this shape needs the same selector
	/// test, or an unwrapped instance would reach the null field.
	/// </summary>
	public Double TGMinSweepTimeSec { 
		get {
			if (this.m_selector == 0) {
				return m_SweptBucketsComplete.TGMinSweepTimeSec ;
			}
			else {
				throw new InvalidOperationException("Contained type does not implement") ;
			}
		}
	}
	public void SetTGMinSweepTimeSec(Double arg) {
		if (this.m_selector == 0) {
			m_SweptBucketsComplete.SetTGMinSweepTimeSec(arg);
		}
		else {
			throw new InvalidOperationException("Contained type does not implement") ;
		}
	}
	/// <summary>
	/// The field is null after the parameterless constructor and is assigned only in the other
	/// constructor, never afterwards. An instance therefore wraps at most one CompleteEventArgs for
	/// its whole lifetime.
	/// </summary>
	private CompleteEventArgs m_SweptBucketsComplete ;
	/// <summary>
	/// Only the constructors write this field: -1 means nothing is wrapped, 0 means m_SweptBucketsComplete holds the
	/// CompleteEventArgs. Every member tests for exactly 0, so any other value would be treated as
	/// empty.
	/// </summary>
	private Int32 m_selector ;
}
}
