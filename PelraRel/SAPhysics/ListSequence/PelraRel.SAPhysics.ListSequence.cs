/*
 * Holds one set of list-sequence acquisition settings and gives it value equality, hashing, a text
 * form, deep cloning and custom serialization. The class implements IListSequenceParams through
 * IListSequenceParams5, and a matching field holds a reference to itself for each of them. A field
 * left null records that the settings added with that interface level were missing when the object
 * was deserialized. ToString writes one "Name=value" line per setting, and ParsePropertyFromString
 * takes one name and value at a time using the same names. GetObjectData writes the later settings
 * only when the inherited m_InterfaceChecker reports that their interface is supported. The
 * serialization constructor falls back to a default and a null interface field whenever such a
 * value is missing.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

// Import Physics Objects
using PelraRel.Physics;

using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.ListSequence
{
        /// <summary>
        /// Serialization goes through the ISerializable members below, not through automatic field
        /// copying. The class re-lists ISerializable, so a formatter's interface call reaches this
        /// class's GetObjectData.
        /// </summary>
        [System.Serializable]
		public class ListSequenceParameters : PhysicsParameters, IListSequenceParams5, IListSequenceParams4, IListSequenceParams3, IListSequenceParams2, IListSequenceParams, ISerializable
		{
				/// <summary>
				/// Always points at this instance. The constructors and Clone set it to the object
				/// that owns it, so a clone never refers back to the original.
				/// </summary>
				protected IListSequenceParams m_ListSequenceParams;
				public IListSequenceParams ListSequenceParams {
						get { return m_ListSequenceParams; }
				}
				/// <summary>
				/// Equals, GetHashCode, ToString and ParsePropertyFromString all leave this out.
				/// Only Clone, which deep-copies it, and serialization handle it.
				/// </summary>
				protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;
				public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject {
						get { return m_DataMarshallingObject; }
						set { m_DataMarshallingObject = value; }
				}
				/// <summary>
				/// In text form this is read back with the Guid(string) constructor, so a value
				/// ToString wrote parses back to the same handle.
				/// </summary>
				protected System.Guid m_ResourceHandle;
				public virtual System.Guid ResourceHandle {
						get { return m_ResourceHandle; }
						set { m_ResourceHandle = value; }
				}
				protected double m_MechAttenuation;
				public virtual double MechAttenuation {
						get { return m_MechAttenuation; }
						set { m_MechAttenuation = value; }
				}
				protected PelraRel.Physics.SignalInput m_SignalInput;
				public virtual PelraRel.Physics.SignalInput SignalInput {
						get { return m_SignalInput; }
						set { m_SignalInput = value; }
				}
				protected PelraRel.Physics.FrequencyReferenceType m_FrequencyReferenceSource;
				public virtual PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource {
						get { return m_FrequencyReferenceSource; }
						set { m_FrequencyReferenceSource = value; }
				}
				protected double m_ExternalReferenceFrequency;
				public virtual double ExternalReferenceFrequency {
						get { return m_ExternalReferenceFrequency; }
						set { m_ExternalReferenceFrequency = value; }
				}
				protected bool m_DCCoupled;
				public virtual bool DCCoupled {
						get { return m_DCCoupled; }
						set { m_DCCoupled = value; }
				}
				protected bool m_MechanicalAttenuatorBypass;
				public virtual bool MechanicalAttenuatorBypass {
						get { return m_MechanicalAttenuatorBypass; }
						set { m_MechanicalAttenuatorBypass = value; }
				}
				protected PelraRel.Physics.AuxIFOutType m_AuxIFOutType;
				[System.ComponentModel.Category("Aux IF Out")]
				public virtual PelraRel.Physics.AuxIFOutType AuxIFOutType {
						get { return m_AuxIFOutType; }
						set { m_AuxIFOutType = value; }
				}
				protected double m_ArbIFOutFreq;
				[System.ComponentModel.Category("Aux IF Out")]
				public virtual double ArbIFOutFreq {
						get { return m_ArbIFOutFreq; }
						set { m_ArbIFOutFreq = value; }
				}
				protected double m_PreFilterBW;
				public virtual double PreFilterBW {
						get { return m_PreFilterBW; }
						set { m_PreFilterBW = value; }
				}
				protected PelraRel.SAPhysics.IQPairs.PreFilterEnable m_PreFilterEnable;
				public virtual PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable {
						get { return m_PreFilterEnable; }
						set { m_PreFilterEnable = value; }
				}
				protected bool m_IFWideMax;
				public virtual bool IFWideMax {
						get { return m_IFWideMax; }
						set { m_IFWideMax = value; }
				}
				protected PelraRel.Physics.IFTypes m_IFType;
				public virtual PelraRel.Physics.IFTypes IFType {
						get { return m_IFType; }
						set { m_IFType = value; }
				}
				protected double m_IFGain;
				public virtual double IFGain {
						get { return m_IFGain; }
						set { m_IFGain = value; }
				}
				protected bool m_SequencedInput;
				public virtual bool SequencedInput {
						get { return m_SequencedInput; }
						set { m_SequencedInput = value; }
				}
				protected bool m_SequencedOutput;
				public virtual bool SequencedOutput {
						get { return m_SequencedOutput; }
						set { m_SequencedOutput = value; }
				}
				/// <summary>
				/// Nothing here keeps this count in step with the length of
				/// ListSequenceAcquisitionInfo. Each is set, compared and serialized on its own.
				/// </summary>
				protected int m_NumAcquisitions;
				public virtual int NumAcquisitions {
						get { return m_NumAcquisitions; }
						set { m_NumAcquisitions = value; }
				}
				/// <summary>
				/// Elements may be null. In text form they become empty pieces of a comma-separated
				/// list, and parsing turns an empty piece back into null.
				/// </summary>
				protected PelraRel.Physics.ListSequenceAcquisitionInfo[] m_ListSequenceAcquisitionInfo;
				public virtual PelraRel.Physics.ListSequenceAcquisitionInfo[] ListSequenceAcquisitionInfo {
						get { return m_ListSequenceAcquisitionInfo; }
						set { m_ListSequenceAcquisitionInfo = value; }
				}
				/// <summary>
				/// Set to this by the default constructor. After deserialization it is null if the
				/// stream had no UseExternalSwitchBox value.
				/// </summary>
				protected IListSequenceParams2 m_ListSequenceParams2;
				public IListSequenceParams2 ListSequenceParams2 {
						get { return m_ListSequenceParams2; }
				}
				protected bool m_UseExternalSwitchBox;
				public virtual bool UseExternalSwitchBox {
						get { return m_UseExternalSwitchBox; }
						set { m_UseExternalSwitchBox = value; }
				}
				/// <summary>
				/// Null after deserializing a stream that had no UsePreselector value, otherwise
				/// this instance.
				/// </summary>
				protected IListSequenceParams3 m_ListSequenceParams3;
				public IListSequenceParams3 ListSequenceParams3 {
						get { return m_ListSequenceParams3; }
				}
				protected bool m_UsePreselector;
				public virtual bool UsePreselector {
						get { return m_UsePreselector; }
						set { m_UsePreselector = value; }
				}
				/// <summary>
				/// Null after deserializing a stream that had no AutoFeGainMode value, otherwise
				/// this instance.
				/// </summary>
				protected IListSequenceParams4 m_ListSequenceParams4;
				public IListSequenceParams4 ListSequenceParams4 {
						get { return m_ListSequenceParams4; }
				}
				protected bool m_AutoFeGainMode;
				public virtual bool AutoFeGainMode {
						get { return m_AutoFeGainMode; }
						set { m_AutoFeGainMode = value; }
				}
				/// <summary>
				/// Null after deserializing a stream that had no LOMode value, otherwise this
				/// instance.
				/// </summary>
				protected IListSequenceParams5 m_ListSequenceParams5;
				public IListSequenceParams5 ListSequenceParams5 {
						get { return m_ListSequenceParams5; }
				}
				protected PelraRel.Physics.LOMode m_LOMode;
				public virtual PelraRel.Physics.LOMode LOMode {
						get { return m_LOMode; }
						set { m_LOMode = value; }
				}
				/// <summary>
				/// Object.Equals returns true for two nulls and false when only one side is null.
				/// Otherwise it calls the Equals override below, so == compares values rather than
				/// references.
				/// </summary>
				public static bool operator ==(ListSequenceParameters obj1, ListSequenceParameters obj2)
				{
						return Object.Equals(obj1, obj2);
				}
				public static bool operator !=(ListSequenceParameters obj1, ListSequenceParameters obj2)
				{
						return !(obj1 == obj2);
				}
				/// <summary>
				/// Hides the inherited static Equals for calls written through this class. Two
				/// nulls are equal, and a null first argument with a non-null second is unequal.
				/// Two instances of this class use the field-by-field override. Any other pair
				/// falls back to o.Equals(o2).
				/// </summary>
				new public static bool Equals(Object o, Object o2)
				{
						if ((o == null))
								return (o2 == null);
						if ((o is ListSequenceParameters) && (o2 is ListSequenceParameters))
								return (((ListSequenceParameters) o).Equals((ListSequenceParameters) o2));
						return o.Equals(o2);
				}
				/// <summary>
				/// Compares every setting except DataMarshallingObject and the interface-level
				/// fields. A deserialized object whose later settings fell back to defaults
				/// therefore equals a fresh one holding the same defaults. Results are combined
				/// with &amp;= so each scalar comparison still runs after a mismatch. Only the
				/// array checks return early.
				/// </summary>
				public override bool Equals(object obj)
				{
						// The as cast gives null for an argument of another type. The two checks
						// below return false before obj2 is used.
						ListSequenceParameters obj2 = obj as ListSequenceParameters;
						if ((obj == null)) return (false);
						if (!(obj is ListSequenceParameters)) return (false);
						bool mBoolVal = true;
						mBoolVal &= this.ResourceHandle == obj2.ResourceHandle;
						mBoolVal &= this.MechAttenuation == obj2.MechAttenuation;
						mBoolVal &= this.SignalInput == obj2.SignalInput;
						mBoolVal &= this.FrequencyReferenceSource == obj2.FrequencyReferenceSource;
						mBoolVal &= this.ExternalReferenceFrequency == obj2.ExternalReferenceFrequency;
						mBoolVal &= this.DCCoupled == obj2.DCCoupled;
						mBoolVal &= this.MechanicalAttenuatorBypass == obj2.MechanicalAttenuatorBypass;
						mBoolVal &= this.AuxIFOutType == obj2.AuxIFOutType;
						mBoolVal &= this.ArbIFOutFreq == obj2.ArbIFOutFreq;
						mBoolVal &= this.PreFilterBW == obj2.PreFilterBW;
						mBoolVal &= this.PreFilterEnable == obj2.PreFilterEnable;
						mBoolVal &= this.IFWideMax == obj2.IFWideMax;
						mBoolVal &= this.IFType == obj2.IFType;
						mBoolVal &= this.IFGain == obj2.IFGain;
						mBoolVal &= this.SequencedInput == obj2.SequencedInput;
						mBoolVal &= this.SequencedOutput == obj2.SequencedOutput;
						mBoolVal &= this.NumAcquisitions == obj2.NumAcquisitions;
						// An array on one side and null on the other makes the objects unequal.
						// Two null arrays count as a match.
						if ((this.ListSequenceAcquisitionInfo == null && obj2.ListSequenceAcquisitionInfo != null) || (this.ListSequenceAcquisitionInfo != null && obj2.ListSequenceAcquisitionInfo == null))
						{
								return false;
						}
						// Both arrays are non-null here, so comparing lengths is enough to reject,
						// for example, 3 entries against 4.
						if (this.ListSequenceAcquisitionInfo != null && (this.ListSequenceAcquisitionInfo.Length != obj2.ListSequenceAcquisitionInfo.Length))
								return (false);
						if (this.ListSequenceAcquisitionInfo != null)
						{
								for (int ii = 0; ii < this.ListSequenceAcquisitionInfo.Length; ++ii)
								{
										// The static Object.Equals treats two null elements as
										// equal and a null against a non-null element as unequal.
										// Otherwise it uses the element type's own Equals.
										mBoolVal &= Object.Equals(this.ListSequenceAcquisitionInfo[ii], obj2.ListSequenceAcquisitionInfo[ii]);
								}
						}
						mBoolVal &= this.UseExternalSwitchBox == obj2.UseExternalSwitchBox;
						mBoolVal &= this.UsePreselector == obj2.UsePreselector;
						mBoolVal &= this.AutoFeGainMode == obj2.AutoFeGainMode;
						mBoolVal &= this.LOMode == obj2.LOMode;
						return mBoolVal;
				}
				/// <summary>
				/// XORs the hash of each field that Equals compares, so equal objects get the same
				/// value. Null elements of the array and a null array add nothing. Equal
				/// contributions cancel out: with DCCoupled and SequencedInput both true, each
				/// Boolean hash is 1, and 1 ^ 1 = 0.
				/// </summary>
				public override int GetHashCode()
				{
						int hashCode = 0;
						hashCode ^= (this.ResourceHandle).GetHashCode();
						hashCode ^= (this.MechAttenuation).GetHashCode();
						hashCode ^= (this.SignalInput).GetHashCode();
						hashCode ^= (this.FrequencyReferenceSource).GetHashCode();
						hashCode ^= (this.ExternalReferenceFrequency).GetHashCode();
						hashCode ^= (this.DCCoupled).GetHashCode();
						hashCode ^= (this.MechanicalAttenuatorBypass).GetHashCode();
						hashCode ^= (this.AuxIFOutType).GetHashCode();
						hashCode ^= (this.ArbIFOutFreq).GetHashCode();
						hashCode ^= (this.PreFilterBW).GetHashCode();
						hashCode ^= (this.PreFilterEnable).GetHashCode();
						hashCode ^= (this.IFWideMax).GetHashCode();
						hashCode ^= (this.IFType).GetHashCode();
						hashCode ^= (this.IFGain).GetHashCode();
						hashCode ^= (this.SequencedInput).GetHashCode();
						hashCode ^= (this.SequencedOutput).GetHashCode();
						hashCode ^= (this.NumAcquisitions).GetHashCode();
						if (this.ListSequenceAcquisitionInfo != null)
						{
								for (int ii = 0; ii < this.ListSequenceAcquisitionInfo.Length; ++ii)
								{
										if (this.ListSequenceAcquisitionInfo[ii] != null)
												hashCode ^= (this.ListSequenceAcquisitionInfo[ii]).GetHashCode();
								}
						}
						hashCode ^= (this.UseExternalSwitchBox).GetHashCode();
						hashCode ^= (this.UsePreselector).GetHashCode();
						hashCode ^= (this.AutoFeGainMode).GetHashCode();
						hashCode ^= (this.LOMode).GetHashCode();
						return hashCode;
				}
				/// <summary>
				/// Sets the one property whose name matches exactly, using a case-sensitive
				/// String.Compare. A name that matches none of the branches changes nothing and
				/// throws nothing. Values go through Guid, Double, Boolean, Int32 or Enum parsing,
				/// so a malformed value throws and leaves the property unchanged. Double values are
				/// parsed with the current culture, the same culture ToString uses to write them.
				/// </summary>
				public override void ParsePropertyFromString(string name, string val)
				{
						if (String.Compare(name, "ResourceHandle") == 0)
						{
								this.ResourceHandle = new System.Guid(val);
						}
						else
						{
								if (String.Compare(name, "MechAttenuation") == 0)
								{
										this.MechAttenuation = Double.Parse(val);
								}
								else
								{
										if (String.Compare(name, "SignalInput") == 0)
										{
												// Enum.Parse accepts the member name that ToString
												// writes, and it is case-sensitive here.
												this.SignalInput = (PelraRel.Physics.SignalInput) Enum.Parse(typeof (PelraRel.Physics.SignalInput), val);
										}
										else
										{
												if (String.Compare(name, "FrequencyReferenceSource") == 0)
												{
														this.FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType) Enum.Parse(typeof (PelraRel.Physics.FrequencyReferenceType), val);
												}
												else
												{
														if (String.Compare(name, "ExternalReferenceFrequency") == 0)
														{
																this.ExternalReferenceFrequency = Double.Parse(val);
														}
														else
														{
																if (String.Compare(name, "DCCoupled") == 0)
																{
																		this.DCCoupled = Boolean.Parse(val);
																}
																else
																{
																		if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
																		{
																				this.MechanicalAttenuatorBypass = Boolean.Parse(val);
																		}
																		else
																		{
																				if (String.Compare(name, "AuxIFOutType") == 0)
																				{
																						this.AuxIFOutType = (PelraRel.Physics.AuxIFOutType) Enum.Parse(typeof (PelraRel.Physics.AuxIFOutType), val);
																				}
																				else
																				{
																						if (String.Compare(name, "ArbIFOutFreq") == 0)
																						{
																								this.ArbIFOutFreq = Double.Parse(val);
																						}
																						else
																						{
																								if (String.Compare(name, "PreFilterBW") == 0)
																								{
																										this.PreFilterBW = Double.Parse(val);
																								}
																								else
																								{
																										if (String.Compare(name, "PreFilterEnable") == 0)
																										{
																												this.PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable) Enum.Parse(typeof (PelraRel.SAPhysics.IQPairs.PreFilterEnable), val);
																										}
																										else
																										{
																												if (String.Compare(name, "IFWideMax") == 0)
																												{
																														this.IFWideMax = Boolean.Parse(val);
																												}
																												else
																												{
																														if (String.Compare(name, "IFType") == 0)
																														{
																																this.IFType = (PelraRel.Physics.IFTypes) Enum.Parse(typeof (PelraRel.Physics.IFTypes), val);
																														}
																														else
																														{
																																if (String.Compare(name, "IFGain") == 0)
																																{
																																		this.IFGain = Double.Parse(val);
																																}
																																else
																																{
																																		if (String.Compare(name, "SequencedInput") == 0)
																																		{
																																				this.SequencedInput = Boolean.Parse(val);
																																		}
																																		else
																																		{
																																				if (String.Compare(name, "SequencedOutput") == 0)
																																				{
																																						this.SequencedOutput = Boolean.Parse(val);
																																				}
																																				else
																																				{
																																						if (String.Compare(name, "NumAcquisitions") == 0)
																																						{
																																								// NumAcquisitions is parsed on its own and is not
																																								// adjusted when the acquisition list changes.
																																								this.NumAcquisitions = Int32.Parse(val);
																																						}
																																						else
																																						{
																																								if (String.Compare(name, "ListSequenceAcquisitionInfo") == 0)
																																								{
																																										// An empty or all-blank value clears the list to
																																										// null. ToString writes exactly that for a null
																																										// list, and also for an empty array, which therefore
																																										// comes back as null.
																																										if (val.Trim() == String.Empty)
																																										{
																																												this.ListSequenceAcquisitionInfo = null;
																																										}
																																										else
																																										{
																																												// Elements are split on commas. This works only if
																																												// an element's own text form contains no comma,
																																												// since ToString joins the elements with commas.
																																												string[] mStrVal = val.Split(',');
																																												// The existing array is kept when its length already
																																												// matches and every slot is rewritten below.
																																												// Otherwise a new array is made. For example, "A,,B"
																																												// gives 3 pieces and a 3-slot array.
																																												if (this.ListSequenceAcquisitionInfo == null || (this.ListSequenceAcquisitionInfo.Length != mStrVal.Length))
																																												{
																																														this.ListSequenceAcquisitionInfo = new PelraRel.Physics.ListSequenceAcquisitionInfo[mStrVal.Length];
																																												}
																																												for (int ii = 0; ii < this.ListSequenceAcquisitionInfo.Length; ++ii)
																																												{
																																														// Split never yields null pieces, so only the empty
																																														// test matters. The middle piece of "A,,B" becomes a
																																														// null element, matching how ToString writes a null
																																														// element.
																																														if (mStrVal[ii] == null || mStrVal[ii].Length == 0)
																																														{
																																																this.ListSequenceAcquisitionInfo[ii] = null;
																																																continue;
																																														}
																																														// A fresh element is always created before parsing,
																																														// so no state carries over from an element that was
																																														// in the same slot before.
																																														this.ListSequenceAcquisitionInfo[ii] = new PelraRel.Physics.ListSequenceAcquisitionInfo();
																																														this.ListSequenceAcquisitionInfo[ii].Parse(mStrVal[ii]);
																																												}
																																										}
																																								}
																																								else
																																								{
																																										if (String.Compare(name, "UseExternalSwitchBox") == 0)
																																										{
																																												this.UseExternalSwitchBox = Boolean.Parse(val);
																																										}
																																										else
																																										{
																																												if (String.Compare(name, "UsePreselector") == 0)
																																												{
																																														this.UsePreselector = Boolean.Parse(val);
																																												}
																																												else
																																												{
																																														if (String.Compare(name, "AutoFeGainMode") == 0)
																																														{
																																																this.AutoFeGainMode = Boolean.Parse(val);
																																														}
																																														else
																																														{
																																																// LOMode is the last name tested. An unknown name
																																																// falls through every branch and leaves the object
																																																// unchanged.
																																																if (String.Compare(name, "LOMode") == 0)
																																																{
																																																		this.LOMode = (PelraRel.Physics.LOMode) Enum.Parse(typeof (PelraRel.Physics.LOMode), val);
																																																}
																																														}
																																												}
																																										}
																																								}
																																						}
																																				}
																																		}
																																}
																														}
																												}
																										}
																								}
																						}
																				}
																		}
																}
														}
												}
										}
								}
						}
				}
				/// <summary>
				/// Writes one line per setting in the same order Equals uses. Each value is written
				/// with its default ToString, so doubles follow the current culture.
				/// DataMarshallingObject is left out, so it does not survive a round trip through
				/// this text.
				/// </summary>
				public override string ToString()
				{
						StringBuilder sb = new StringBuilder();
						sb.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
						sb.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
						sb.AppendLine("SignalInput=" + this.SignalInput.ToString());
						sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
						sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
						sb.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
						sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
						sb.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
						sb.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
						sb.AppendLine("PreFilterBW=" + this.PreFilterBW.ToString());
						sb.AppendLine("PreFilterEnable=" + this.PreFilterEnable.ToString());
						sb.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
						sb.AppendLine("IFType=" + this.IFType.ToString());
						sb.AppendLine("IFGain=" + this.IFGain.ToString());
						sb.AppendLine("SequencedInput=" + this.SequencedInput.ToString());
						sb.AppendLine("SequencedOutput=" + this.SequencedOutput.ToString());
						sb.AppendLine("NumAcquisitions=" + this.NumAcquisitions.ToString());
						if (this.ListSequenceAcquisitionInfo == null)
						{
								// A null list gives a bare "ListSequenceAcquisitionInfo=" line,
								// which ParsePropertyFromString reads back as null.
								sb.AppendLine("ListSequenceAcquisitionInfo=");
						}
						else
						{
								// Elements are joined with commas, and a null element is written
								// as nothing. Three elements A, null, B give
								// "ListSequenceAcquisitionInfo=A,,B".
								sb.Append("ListSequenceAcquisitionInfo=");
								for (int ii = 0; ii < this.ListSequenceAcquisitionInfo.Length; ++ii)
								{
										sb.Append((ii > 0 ? "," : "") + (this.ListSequenceAcquisitionInfo[ii] == null ? "" : this.ListSequenceAcquisitionInfo[ii].ToString()));
								}
								sb.AppendLine("");
						}
						sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
						sb.AppendLine("UsePreselector=" + this.UsePreselector.ToString());
						sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
						sb.AppendLine("LOMode=" + this.LOMode.ToString());
						return sb.ToString();
				}
				/// <summary>
				/// MemberwiseClone copies every field, including the self-references, which would
				/// still point at the original. The steps below redirect those references to the
				/// copy and deep-copy the two reference-type settings. Any other reference fields
				/// in the copy stay shared with the original.
				/// </summary>
				public override object Clone()
				{
						ListSequenceParameters obj = this.MemberwiseClone() as ListSequenceParameters;
						obj.m_ListSequenceParams = obj;
						// A level that was null in the original stays null in the copy, so a clone
						// of a deserialized old object reports the same missing settings.
						obj.m_ListSequenceParams2 = this.m_ListSequenceParams2 == null ? null : obj as IListSequenceParams2;
						obj.m_ListSequenceParams3 = this.m_ListSequenceParams3 == null ? null : obj as IListSequenceParams3;
						obj.m_ListSequenceParams4 = this.m_ListSequenceParams4 == null ? null : obj as IListSequenceParams4;
						obj.m_ListSequenceParams5 = this.m_ListSequenceParams5 == null ? null : obj as IListSequenceParams5;
						// Without this, the copy and the original would share one
						// DataMarshallingObject and changes through either would show in both.
						if ((this.DataMarshallingObject != null))
								obj.DataMarshallingObject = this.DataMarshallingObject.Clone() as DataMarshallingObject;
						// A new array is built so that changing elements of the clone does not
						// touch the original's list. Null elements stay null and the others are
						// cloned one by one.
						if (this.ListSequenceAcquisitionInfo != null)
						{
								obj.ListSequenceAcquisitionInfo = new PelraRel.Physics.ListSequenceAcquisitionInfo[this.ListSequenceAcquisitionInfo.Length];
								for (int ii = 0; ii < this.ListSequenceAcquisitionInfo.Length; ++ii)
								{
										obj.ListSequenceAcquisitionInfo[ii] = this.ListSequenceAcquisitionInfo[ii] == null ? null : this.ListSequenceAcquisitionInfo[ii].Clone() as PelraRel.Physics.ListSequenceAcquisitionInfo;
								}
						}
						return obj;
				}
				/// <summary>
				/// A freshly built object supports every interface level, so GetObjectData can
				/// write all the later settings.
				/// </summary>
				public ListSequenceParameters()
				{
						this.m_ListSequenceParams = this;
						this.m_ListSequenceParams2 = this;
						this.m_ListSequenceParams3 = this;
						this.m_ListSequenceParams4 = this;
						this.m_ListSequenceParams5 = this;
				}
				/// <summary>
				/// Reads values under keys that start with "ListSequenceParameters+", the same keys
				/// GetObjectData writes. Settings up to the acquisition list are read without
				/// protection, so a stream missing any of them makes construction throw.
				/// </summary>
				public ListSequenceParameters(SerializationInfo info, StreamingContext context)
					: base(info, context)
				{
						this.m_ListSequenceParams = this;
						this.m_DataMarshallingObject = (PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject) info.GetValue("ListSequenceParameters+m_DataMarshallingObject", typeof (PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject));
						this.m_ResourceHandle = (System.Guid) info.GetValue("ListSequenceParameters+m_ResourceHandle", typeof (System.Guid));
						this.m_MechAttenuation = (double) info.GetValue("ListSequenceParameters+m_MechAttenuation", typeof (double));
						this.m_SignalInput = (PelraRel.Physics.SignalInput) info.GetValue("ListSequenceParameters+m_SignalInput", typeof (PelraRel.Physics.SignalInput));
						this.m_FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType) info.GetValue("ListSequenceParameters+m_FrequencyReferenceSource", typeof (PelraRel.Physics.FrequencyReferenceType));
						this.m_ExternalReferenceFrequency = (double) info.GetValue("ListSequenceParameters+m_ExternalReferenceFrequency", typeof (double));
						this.m_DCCoupled = (bool) info.GetValue("ListSequenceParameters+m_DCCoupled", typeof (bool));
						this.m_MechanicalAttenuatorBypass = (bool) info.GetValue("ListSequenceParameters+m_MechanicalAttenuatorBypass", typeof (bool));
						this.m_AuxIFOutType = (PelraRel.Physics.AuxIFOutType) info.GetValue("ListSequenceParameters+m_AuxIFOutType", typeof (PelraRel.Physics.AuxIFOutType));
						this.m_ArbIFOutFreq = (double) info.GetValue("ListSequenceParameters+m_ArbIFOutFreq", typeof (double));
						this.m_PreFilterBW = (double) info.GetValue("ListSequenceParameters+m_PreFilterBW", typeof (double));
						this.m_PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable) info.GetValue("ListSequenceParameters+m_PreFilterEnable", typeof (PelraRel.SAPhysics.IQPairs.PreFilterEnable));
						this.m_IFWideMax = (bool) info.GetValue("ListSequenceParameters+m_IFWideMax", typeof (bool));
						this.m_IFType = (PelraRel.Physics.IFTypes) info.GetValue("ListSequenceParameters+m_IFType", typeof (PelraRel.Physics.IFTypes));
						this.m_IFGain = (double) info.GetValue("ListSequenceParameters+m_IFGain", typeof (double));
						this.m_SequencedInput = (bool) info.GetValue("ListSequenceParameters+m_SequencedInput", typeof (bool));
						this.m_SequencedOutput = (bool) info.GetValue("ListSequenceParameters+m_SequencedOutput", typeof (bool));
						this.m_NumAcquisitions = (int) info.GetValue("ListSequenceParameters+m_NumAcquisitions", typeof (int));
						this.m_ListSequenceAcquisitionInfo = (PelraRel.Physics.ListSequenceAcquisitionInfo[]) info.GetValue("ListSequenceParameters+m_ListSequenceAcquisitionInfo", typeof (PelraRel.Physics.ListSequenceAcquisitionInfo[] ));
						// The later settings are each read inside a try. If a value is missing,
						// the catch sets a default and nulls the matching interface field, so the
						// object still loads from a stream written without that setting.
						try
						{
								this.m_UseExternalSwitchBox = (bool) info.GetValue("ListSequenceParameters+m_UseExternalSwitchBox", typeof (bool));
								this.m_ListSequenceParams2 = this;
						}
						catch
						{
								this.m_ListSequenceParams2 = null;
								this.m_UseExternalSwitchBox = false;
						}
						try
						{
								this.m_UsePreselector = (bool) info.GetValue("ListSequenceParameters+m_UsePreselector", typeof (bool));
								this.m_ListSequenceParams3 = this;
						}
						catch
						{
								this.m_ListSequenceParams3 = null;
								this.m_UsePreselector = false;
						}
						// Each level is handled on its own, so a stream that has UsePreselector
						// but no AutoFeGainMode still gets IListSequenceParams3 and loses only
						// level 4.
						try
						{
								this.m_AutoFeGainMode = (bool) info.GetValue("ListSequenceParameters+m_AutoFeGainMode", typeof (bool));
								this.m_ListSequenceParams4 = this;
						}
						catch
						{
								this.m_ListSequenceParams4 = null;
								this.m_AutoFeGainMode = false;
						}
						try
						{
								this.m_LOMode = (PelraRel.Physics.LOMode) info.GetValue("ListSequenceParameters+m_LOMode", typeof (PelraRel.Physics.LOMode));
								this.m_ListSequenceParams5 = this;
						}
						catch
						{
								this.m_ListSequenceParams5 = null;
								// With no LOMode value stored, the object uses LOMode.SLN rather
								// than the enum's zero value.
								this.m_LOMode = PelraRel.Physics.LOMode.SLN;
						}
				}
				/// <summary>
				/// Hides the base method instead of overriding it, and writes the base class's data
				/// first. The key strings must stay identical to those in the serialization
				/// constructor, or values written here will not be found when read.
				/// </summary>
				new public void GetObjectData(SerializationInfo info, StreamingContext context)
				{
						base.GetObjectData(info, context);
						info.AddValue("ListSequenceParameters+m_DataMarshallingObject", this.m_DataMarshallingObject);
						info.AddValue("ListSequenceParameters+m_ResourceHandle", this.m_ResourceHandle);
						info.AddValue("ListSequenceParameters+m_MechAttenuation", this.m_MechAttenuation);
						info.AddValue("ListSequenceParameters+m_SignalInput", this.m_SignalInput);
						info.AddValue("ListSequenceParameters+m_FrequencyReferenceSource", this.m_FrequencyReferenceSource);
						info.AddValue("ListSequenceParameters+m_ExternalReferenceFrequency", this.m_ExternalReferenceFrequency);
						info.AddValue("ListSequenceParameters+m_DCCoupled", this.m_DCCoupled);
						info.AddValue("ListSequenceParameters+m_MechanicalAttenuatorBypass", this.m_MechanicalAttenuatorBypass);
						info.AddValue("ListSequenceParameters+m_AuxIFOutType", this.m_AuxIFOutType);
						info.AddValue("ListSequenceParameters+m_ArbIFOutFreq", this.m_ArbIFOutFreq);
						info.AddValue("ListSequenceParameters+m_PreFilterBW", this.m_PreFilterBW);
						info.AddValue("ListSequenceParameters+m_PreFilterEnable", this.m_PreFilterEnable);
						info.AddValue("ListSequenceParameters+m_IFWideMax", this.m_IFWideMax);
						info.AddValue("ListSequenceParameters+m_IFType", this.m_IFType);
						info.AddValue("ListSequenceParameters+m_IFGain", this.m_IFGain);
						info.AddValue("ListSequenceParameters+m_SequencedInput", this.m_SequencedInput);
						info.AddValue("ListSequenceParameters+m_SequencedOutput", this.m_SequencedOutput);
						info.AddValue("ListSequenceParameters+m_NumAcquisitions", this.m_NumAcquisitions);
						info.AddValue("ListSequenceParameters+m_ListSequenceAcquisitionInfo", this.m_ListSequenceAcquisitionInfo);
						// A later setting is written only when m_InterfaceChecker reports its
						// interface supported. If it is skipped, the constructor on the reading
						// side takes its fallback path for that value.
						if (this.m_InterfaceChecker.TypeInterfaceSupported("IListSequenceParams2"))
						{
								info.AddValue("ListSequenceParameters+m_UseExternalSwitchBox", this.m_UseExternalSwitchBox);
						}
						if (this.m_InterfaceChecker.TypeInterfaceSupported("IListSequenceParams3"))
						{
								info.AddValue("ListSequenceParameters+m_UsePreselector", this.m_UsePreselector);
						}
						if (this.m_InterfaceChecker.TypeInterfaceSupported("IListSequenceParams4"))
						{
								info.AddValue("ListSequenceParameters+m_AutoFeGainMode", this.m_AutoFeGainMode);
						}
						if (this.m_InterfaceChecker.TypeInterfaceSupported("IListSequenceParams5"))
						{
								info.AddValue("ListSequenceParameters+m_LOMode", this.m_LOMode);
						}
				}
		}
}
