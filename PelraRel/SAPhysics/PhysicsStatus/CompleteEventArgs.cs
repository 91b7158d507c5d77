/*
 * Holds one event's status flags, frequency-reference lock states, probe connection arrays, timing
 * values and temperature readings, and serializes them by name. The values are split into fifteen
 * groups, and each group has a self-reference field, exposed through a property typed as one of
 * the ICompleteEventArgs interfaces, that points at this instance while that group's values are
 * valid. The parameterless constructor marks every group valid. The deserialization constructor
 * reads each group in its own try block and nulls that group's self-reference when any of its keys
 * cannot be read, so the other groups still load. Callers test a group property for null before
 * trusting its values, and GetObjectData writes every group under the same keys the constructor
 * reads.
 */
using PelraRel.Physics;
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.PhysicsStatus
  {
  /// <summary>
  /// Together with ISerializable in the interface list, this attribute means formatter-based
  /// serialization goes through GetObjectData and the (SerializationInfo, StreamingContext)
  /// constructor rather than copying the fields one by one.
  /// </summary>
  [Serializable]
  public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ISerializable, ICompleteEventArgs, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs11, ICompleteEventArgs12, ICompleteEventArgs13, ICompleteEventArgs14, ICompleteEventArgs15
    {
    /// <summary>
    /// Every self-reference is set to this, so all fifteen group properties return this instance.
    /// Fields not assigned here, such as those of groups one to five and m_TimebaseDacValue, keep
    /// their C# defaults: false, null, 0, or the zero value of the enum types.
    /// </summary>
    public CompleteEventArgs()
      {
      m_CompleteEventArgs01 = this;
      m_CompleteEventArgs2  = this;
      m_CompleteEventArgs3  = this;
      m_CompleteEventArgs4  = this;
      m_CompleteEventArgs5  = this;
      m_CompleteEventArgs6  = this;

      // The chained assignment sets all five group-six flags to false in one statement. These
      // resets, and the others in this constructor, only restate the field defaults.
      m_RFPreselInputOverload     = 
      m_RFPreselRF2SwitchError    = 
      m_RFPreselBypassSwitchError =
      m_QUAVIRIXSourceDACOverload      =
      m_SourceWaitingForTrigger      = false;

      // The self-references are interleaved with their groups' values in the same order as the try
      // blocks of the deserialization constructor, which keeps the two constructors easy to
      // compare.
      m_CompleteEventArgs7 = this;

      m_SourceInControlStream = false;

      m_CompleteEventArgs8 = this;

      m_USBDeviceConnected = false;

      m_CompleteEventArgs9 = this;

      m_ConstructionTime =  0;

      m_CurrentAdjustments =  null;

      m_CompleteEventArgs10 = this;

      m_ExtMixLostLOPower = false;

      m_CompleteEventArgs11 = this;
      m_CompleteEventArgs12 = this;

      m_ExternalUsbPreampOverload = false;

      m_CompleteEventArgs13 = this;

      m_ExtMixPLLUnlocked = false;

      m_CompleteEventArgs14 = this;

      m_TRPortOverTemperature =
      m_TRPortOverload        =
      m_GenPortOverReversePower = false;

      m_CompleteEventArgs15 = this;

      m_MeasurementTemperature = null;

      }//CompleteEventArgs
    /// <summary>
    /// Base-class data is read first, outside any try, so a failure there aborts the whole
    /// deserialization. After that, each group sets its self-reference to this and then reads its
    /// keys, and any exception, such as a missing key or a stored value that cannot be cast, sends
    /// control to that group's catch. For example, a stream without
    /// "CompleteEventArgs+m_USBDeviceConnected" yields CompleteEventArgs8 null and
    /// USBDeviceConnected false, while every other group loads normally.
    /// </summary>
    public CompleteEventArgs( SerializationInfo info, StreamingContext context )
    : base( info, context )
      {
      // Group one reads twelve keys in sequence and does not reset its fields on failure. If the
      // key for m_CurrentAlignment is missing, LOUnLock, AdcOverload and Aligning keep the values
      // already read, the later fields stay at their defaults, and CompleteEventArgs01 becomes
      // null.
      try
        {
        m_CompleteEventArgs01 = this;
        // Unboxing a stored null into bool throws, so a null under a bool key marks the group as
        // missing in the same way an absent key does.
        m_LOUnLock                   = ( bool ) info.GetValue( "CompleteEventArgs+m_LOUnLock", typeof (bool) );
        m_AdcOverload                = ( bool ) info.GetValue( "CompleteEventArgs+m_AdcOverload", typeof (bool) );
        m_Aligning                   = ( bool ) info.GetValue( "CompleteEventArgs+m_Aligning", typeof (bool )  );
        m_CurrentAlignment           = ( string ) info.GetValue( "CompleteEventArgs+m_CurrentAlignment", typeof (string) );
        // The key says TimeTemperatureStamp while the field is m_TimeTemperature. Only the string
        // has to match the one GetObjectData writes.
        m_TimeTemperature            = ( TimeTemperatureStamp ) info.GetValue( "CompleteEventArgs+m_TimeTemperatureStamp", typeof (TimeTemperatureStamp ) );
        m_ConstructionErrors         = ( PhysicsInformation [] ) info.GetValue( "CompleteEventArgs+m_ConstructionErrors", typeof (PhysicsInformation [] ) );
        m_SelectedFrequencyReferenceSource = ( FrequencyReferenceType ) info.GetValue( "CompleteEventArgs+m_SelectedFrequencyReferenceSource", typeof (FrequencyReferenceType ) );
        // Here the key is the shortened "m_ExtFreqRefDetected", not the field name. It must stay
        // identical to the key used in GetObjectData.
        m_ExternalFrequencyReferenceDetected = ( FrequencyReferenceType ) info.GetValue( "CompleteEventArgs+m_ExtFreqRefDetected", typeof (FrequencyReferenceType ) );
        m_ExtFrequencyReferenceValid = ( bool ) info.GetValue( "CompleteEventArgs+m_ExtFrequencyReferenceValid", typeof (bool ) );
        m_FrequencyReferenceStatus   = ( FrequencyReferenceLockStatus ) info.GetValue( "CompleteEventArgs+m_FrequencyReferenceStatus", typeof (FrequencyReferenceLockStatus ) );
        // The key puts the frequency before the component name, "m_100MHzRefOscStatus", which is
        // the reverse of the field name, and the next key does the same.
        m_ReferenceOsc100MHzStatus = ( FrequencyReferenceLockStatus ) info.GetValue( "CompleteEventArgs+m_100MHzRefOscStatus", typeof (FrequencyReferenceLockStatus ) );
        m_SecondLO4800MHzStatus      = ( FrequencyReferenceLockStatus ) info.GetValue( "CompleteEventArgs+m_4800MHzSecondLOStatus", typeof( FrequencyReferenceLockStatus ) );
        }
      catch
        {
        m_CompleteEventArgs01 = null;
        }//try

      // Group two holds one value, so a failed read simply leaves SNSConnected at its default of
      // false.
      try
        {
        m_CompleteEventArgs2 = this;
        m_SNSConnected  = ( bool ) info.GetValue( "CompleteEventArgs+m_SNSConnected", typeof (bool ) );
        }
      catch
        {
        m_CompleteEventArgs2 = null;
        }//try

      // Group three works like group two. WaitingForTrigger stays false when its key cannot be
      // read.
      try
        {
        m_CompleteEventArgs3   = this;
        m_WaitingForTrigger = ( bool ) info.GetValue( "CompleteEventArgs+m_WaitingForTrigger", typeof (bool ) );
        }
      catch
        {
        m_CompleteEventArgs3 = null;
        }//try

      // Group four has no reset in its catch, so values read before a failure stay set. Casting a
      // stored null to bool[] succeeds, so a null probe array still counts as a valid group. Only
      // the four bool flags can fail that way.
      try
        {
        m_CompleteEventArgs4 = this;

        m_ProbeConnected  = ( bool[] ) info.GetValue( "CompleteEventArgs+m_ProbeConnected", typeof ( bool[] ) );
        m_ProbeConnectionChanged = ( bool[] ) info.GetValue( "CompleteEventArgs+m_ProbeConnectionChanged", typeof ( bool[] ) );
        // Other parameters
        m_BBIQInputOverload = ( bool ) info.GetValue( "CompleteEventArgs+m_BBIQInputOverload", typeof ( bool ) );
        m_BBIQ100MHzDcmPllUnlock = ( bool ) info.GetValue( "CompleteEventArgs+m_BBIQ100MHzDcmPllUnlock", typeof ( bool ) );
        m_BBIQFeldsparLvdsPllUnlock = ( bool ) info.GetValue( "CompleteEventArgs+m_BBIQFeldsparLvdsPllUnlock", typeof ( bool ) );
        m_BBIQFpgaPllUnlock = ( bool ) info.GetValue( "CompleteEventArgs+m_BBIQFpgaPllUnlock", typeof ( bool ) );
        }
      catch
        {
        m_CompleteEventArgs4 = null;
        }//try

      // Group five has no reset either. If only the ALC key is missing, QUAVIRIXSourceFreqUnlock
      // keeps the value it read while CompleteEventArgs5 is null.
      try
        {
        m_CompleteEventArgs5 = this;

        m_QUAVIRIXSourceFreqUnlock = ( bool ) info.GetValue( "CompleteEventArgs+m_QUAVIRIXSourceFreqUnlock", typeof ( bool ) );
        m_QUAVIRIXSourceALCUnlevelled = ( bool ) info.GetValue( "CompleteEventArgs+m_QUAVIRIXSourceALCUnlevelled", typeof ( bool ) );
        }
      catch
        {
        m_CompleteEventArgs5 = null;
        }//try

      // From group six onward, each catch also resets the group's values.
      try
        {
        m_CompleteEventArgs6 = this;

        m_RFPreselInputOverload    = ( bool ) info.GetValue( "CompleteEventArgs+m_RFPreselInputOverload", typeof ( bool ) );
        m_RFPreselRF2SwitchError   = ( bool ) info.GetValue( "CompleteEventArgs+m_RFPreselRF2SwitchError", typeof ( bool ) );
        m_RFPreselBypassSwitchError = ( bool ) info.GetValue( "CompleteEventArgs+m_RFPreselBypassSwitchError", typeof ( bool ) );
        m_QUAVIRIXSourceDACOverload     = ( bool ) info.GetValue( "CompleteEventArgs+m_QUAVIRIXSourceDACOverload", typeof (bool) );
        m_SourceWaitingForTrigger  = ( bool ) info.GetValue( "CompleteEventArgs+m_SourceWaitingForTrigger", typeof (bool) );
        }
      catch
        {
        // The catch clears all five flags, so a partial read cannot leave some of them true while
        // the group reports itself missing.
        m_CompleteEventArgs6 = null;
        m_RFPreselInputOverload = false;
        m_RFPreselRF2SwitchError = false;
        m_RFPreselBypassSwitchError = false;
        m_QUAVIRIXSourceDACOverload = false;
        m_SourceWaitingForTrigger  = false;
        }//try

      // Groups seven and eight each read one flag and force it back to false in the catch, which
      // is the default they would already hold.
      try
        {
        m_CompleteEventArgs7 = this;
        m_SourceInControlStream  = ( bool ) info.GetValue( "CompleteEventArgs+m_SourceInControlStream", typeof (bool) );
        }
      catch
        {
        m_CompleteEventArgs7 = null;
        m_SourceInControlStream  = false;
        }//try

      try
        {
        m_CompleteEventArgs8 = this;
        m_USBDeviceConnected  = ( bool ) info.GetValue( "CompleteEventArgs+m_USBDeviceConnected", typeof (bool) );
        }
      catch
        {
        m_CompleteEventArgs8 = null;
        m_USBDeviceConnected = false;
        }//try

      // Group nine pairs a double with an untyped Array. The Array is returned as stored, so its
      // element type is whatever was serialized, and a failed read restores 0 and null together.
      try
        {
        m_CompleteEventArgs9 = this;

        m_ConstructionTime   = ( double ) info.GetValue( "CompleteEventArgs+m_ConstructionTime", typeof (double) );
        m_CurrentAdjustments = ( Array ) info.GetValue( "CompleteEventArgs+m_CurrentAdjustments", typeof (Array) );
        }
      catch
        {
        m_CompleteEventArgs9 = null;
        m_ConstructionTime   = 0;
        m_CurrentAdjustments = null;
        }//try

      // Group ten reads a single flag and clears it to false on failure.
      try
        {
        m_CompleteEventArgs10 = this;
        m_ExtMixLostLOPower  = ( bool ) info.GetValue( "CompleteEventArgs+m_ExtMixLostLOPower", typeof ( bool ) );
        }
      catch
        {
        m_CompleteEventArgs10 = null;
        m_ExtMixLostLOPower = false;
        }//try

      // Group eleven has no reset, but since its only value is assigned last, a failed read leaves
      // m_TimebaseDacValue at 0.
      try
        {
        m_CompleteEventArgs11 = this;
        m_TimebaseDacValue  = ( uint ) info.GetValue( "CompleteEventArgs+m_TimebaseDacValue", typeof ( uint ) );
        }
      catch
        {
        m_CompleteEventArgs11 = null;
        }//try

      // Groups twelve and thirteen follow the same pattern: one flag, reset to false in the catch.
      try
        {
        m_CompleteEventArgs12 = this;

        m_ExternalUsbPreampOverload  = ( bool ) info.GetValue( "CompleteEventArgs+m_ExternalUsbPreampOverload", typeof ( bool ) );
        }
      catch
        {
        m_CompleteEventArgs12 = null;
        m_ExternalUsbPreampOverload = false;
        }//try

      try
        {
        m_CompleteEventArgs13 = this;
        m_ExtMixPLLUnlocked  = ( bool ) info.GetValue( "CompleteEventArgs+m_ExtMixPLLUnlocked", typeof (bool) );
        }
      catch
        {
        m_CompleteEventArgs13 = null;
        m_ExtMixPLLUnlocked = false;
        }

      // Group fourteen reads three port flags and clears all three when any one of them fails to
      // load.
      try
        {
        m_CompleteEventArgs14 = this;

        m_TRPortOverTemperature  = ( bool ) info.GetValue( "CompleteEventArgs+m_TRPortOverTemperature", typeof ( bool ) );
        m_TRPortOverload  = ( bool ) info.GetValue( "CompleteEventArgs+m_TRPortOverload", typeof ( bool ) );
        m_GenPortOverReversePower  = ( bool ) info.GetValue( "CompleteEventArgs+m_GenPortOverReversePower", typeof ( bool ) );
        }
      catch
        {
        m_CompleteEventArgs14 = null;
        m_TRPortOverTemperature = false;
        m_TRPortOverload = false;
        m_GenPortOverReversePower = false;
        }

      // Group fifteen reads a temperature array. A stored null is accepted as valid, so a null
      // MeasurementTemperature does not by itself mean the group is missing.
      try
        {
        m_CompleteEventArgs15  = this;
        m_MeasurementTemperature  = ( double[] ) info.GetValue( "CompleteEventArgs+m_MeasurementTemperature", typeof ( double[] ) );
        }
      catch
        {
        m_CompleteEventArgs15 = null;
        m_MeasurementTemperature = null;
        }//try
      }//Deserialise constructor

    /// <summary>
    /// A non-null value, which is always this instance, means the group's values were set or read;
    /// null means that group was missing from the stream. These fields are not written by
    /// GetObjectData and are recomputed on every deserialization.
    /// </summary>
    ICompleteEventArgs  m_CompleteEventArgs01;
    ICompleteEventArgs2 m_CompleteEventArgs2;
    ICompleteEventArgs3 m_CompleteEventArgs3;
    ICompleteEventArgs4 m_CompleteEventArgs4;
    ICompleteEventArgs5 m_CompleteEventArgs5;
    ICompleteEventArgs6 m_CompleteEventArgs6;
    ICompleteEventArgs7 m_CompleteEventArgs7;
    ICompleteEventArgs8 m_CompleteEventArgs8;
    ICompleteEventArgs9 m_CompleteEventArgs9;
    ICompleteEventArgs10 m_CompleteEventArgs10;
    ICompleteEventArgs11 m_CompleteEventArgs11;
    ICompleteEventArgs12 m_CompleteEventArgs12;
    ICompleteEventArgs13 m_CompleteEventArgs13;
    ICompleteEventArgs14 m_CompleteEventArgs14;
    ICompleteEventArgs15 m_CompleteEventArgs15;

    /// <summary>
    /// Each property returns this instance viewed through one interface, or null when that group
    /// failed to deserialize, so a null check is the whole availability test.
    /// </summary>
    public  ICompleteEventArgs  CompleteEventArgs01   { get { return m_CompleteEventArgs01; } }
    public  ICompleteEventArgs2 CompleteEventArgs2    { get { return m_CompleteEventArgs2; } }
    public  ICompleteEventArgs3 CompleteEventArgs3    { get { return m_CompleteEventArgs3; } }
    public  ICompleteEventArgs4 CompleteEventArgs4    { get { return m_CompleteEventArgs4; } }
    public  ICompleteEventArgs5 CompleteEventArgs5    { get { return m_CompleteEventArgs5; } }
    public  ICompleteEventArgs6 CompleteEventArgs6    { get { return m_CompleteEventArgs6; } }
    public  ICompleteEventArgs7 CompleteEventArgs7    { get { return m_CompleteEventArgs7; } }
    public  ICompleteEventArgs8 CompleteEventArgs8    { get { return m_CompleteEventArgs8; } }
    public  ICompleteEventArgs9 CompleteEventArgs9    { get { return m_CompleteEventArgs9; } }
    public  ICompleteEventArgs10 CompleteEventArgs10   { get { return m_CompleteEventArgs10; } }
    public  ICompleteEventArgs11 CompleteEventArgs11   { get { return m_CompleteEventArgs11; } }
    public  ICompleteEventArgs12 CompleteEventArgs12   { get { return m_CompleteEventArgs12; } }
    public  ICompleteEventArgs13 CompleteEventArgs13   { get { return m_CompleteEventArgs13; } }
    public  ICompleteEventArgs14 CompleteEventArgs14   { get { return m_CompleteEventArgs14; } }
    public  ICompleteEventArgs15 CompleteEventArgs15   { get { return m_CompleteEventArgs15; } }


    // parameters
    bool m_LOUnLock;
    bool m_AdcOverload;
    bool m_Aligning;
    string m_CurrentAlignment;
    TimeTemperatureStamp m_TimeTemperature;
    PhysicsInformation [ ] m_ConstructionErrors;

    /// <summary>
    /// Values are changed through Set methods rather than property setters. None of the setters
    /// touches a group self-reference, so setting values on a deserialized instance does not make a
    /// null group property available again.
    /// </summary>
    public  bool LOUnLock            { get { return m_LOUnLock; } }
    public void  SetLOUnLock( bool arg ) { m_LOUnLock = arg; }
    public  bool AdcOverload         { get { return m_AdcOverload; } }
    public void  SetAdcOverload( bool arg ) { m_AdcOverload = arg; }
    public  bool Aligning            { get { return m_Aligning; } }
    public void  SetAligning( bool arg ) { m_Aligning = arg; }
    public  string CurrentAlignment  { get { return m_CurrentAlignment; } }
    public void  SetCurrentAlignment( string arg ) { m_CurrentAlignment = arg; }
    public  TimeTemperatureStamp TimeTemperature   
      { 
        get { return m_TimeTemperature; } 
      }
    public void  SetTimeTemperature( TimeTemperatureStamp arg ) { m_TimeTemperature = arg; }
    /// <summary>
    /// The stored array reference is returned and kept as given, so changing the array's elements
    /// changes this instance's state.
    /// </summary>
    public  PhysicsInformation [ ] ConstructionErrors    { get { return m_ConstructionErrors; } }
    public void  SetConstructionErrors( PhysicsInformation [ ] arg ) { m_ConstructionErrors = arg; }

    FrequencyReferenceType       m_SelectedFrequencyReferenceSource;
    FrequencyReferenceType       m_ExternalFrequencyReferenceDetected;
    bool                         m_ExtFrequencyReferenceValid;
    FrequencyReferenceLockStatus m_FrequencyReferenceStatus;
    FrequencyReferenceLockStatus m_ReferenceOsc100MHzStatus;
    FrequencyReferenceLockStatus m_SecondLO4800MHzStatus;

    public  FrequencyReferenceType       SelectedFrequencyReferenceSource     { get { return m_SelectedFrequencyReferenceSource; } }
    public  void                         SetSelectedFrequencyReferenceSource( FrequencyReferenceType arg ) { m_SelectedFrequencyReferenceSource = arg; }
    public  FrequencyReferenceType       ExternalFrequencyReferenceDetected   { get { return m_ExternalFrequencyReferenceDetected; } }
    public  void                         SetExternalFrequencyReferenceDetected( FrequencyReferenceType arg ) { m_ExternalFrequencyReferenceDetected = arg; }
    public  bool                         ExtFrequencyReferenceValid           { get { return m_ExtFrequencyReferenceValid; } }
    public  void                         SetExtFrequencyReferenceValid( bool arg ) { m_ExtFrequencyReferenceValid = arg; }
    public  FrequencyReferenceLockStatus FrequencyReferenceStatus             { get { return m_FrequencyReferenceStatus; } }
    public  void                         SetFrequencyReferenceStatus( FrequencyReferenceLockStatus arg ) { m_FrequencyReferenceStatus = arg; }
    public  FrequencyReferenceLockStatus ReferenceOsc100MHzStatus             { get { return m_ReferenceOsc100MHzStatus; } }
    /// <summary>
    /// Despite the 1000 in its name, this setter writes the field returned by
    /// ReferenceOsc100MHzStatus and serialized under "m_100MHzRefOscStatus".
    /// </summary>
    public  void                         SetReferenceOsc1000MHzStatus( FrequencyReferenceLockStatus arg ) { m_ReferenceOsc100MHzStatus = arg; }
    public  FrequencyReferenceLockStatus SecondLO4800MHzStatus                { get { return m_SecondLO4800MHzStatus; } }
    public  void                         SetSecondLO4800MHzStatus( FrequencyReferenceLockStatus arg ) { m_SecondLO4800MHzStatus = arg; }

    bool m_SNSConnected;

    public  bool SNSConnected { get { return m_SNSConnected; } }
    public  void SetSNSConnected( bool arg ) { m_SNSConnected = arg; }


    bool m_WaitingForTrigger;
    public  bool WaitingForTrigger { get { return m_WaitingForTrigger; } }
    public  void SetWaitingForTrigger( bool arg ) { m_WaitingForTrigger = arg; }

    /// <summary>
    /// The two probe arrays are stored independently. Nothing here ties their lengths together, and
    /// a null array is kept and serialized as null.
    /// </summary>
    bool [ ] m_ProbeConnected;
    bool [ ] m_ProbeConnectionChanged;

    public  bool [ ] ProbeConnected { get { return m_ProbeConnected; } }
    public  void SetProbeConnected( bool [ ] arg ) { m_ProbeConnected = arg; }
    public  bool [ ] ProbeConnectionChanged { get { return m_ProbeConnectionChanged; } }
    public  void SetProbeConnectionChanged( bool [ ] arg ) { m_ProbeConnectionChanged = arg; }

    /// <summary>
    /// These four flags make up the rest of group four, and they are the values that can make that
    /// group fail to load.
    /// </summary>
    bool m_BBIQInputOverload;
    bool m_BBIQ100MHzDcmPllUnlock;
    bool m_BBIQFeldsparLvdsPllUnlock;
    bool m_BBIQFpgaPllUnlock;

    public  bool BBIQInputOverload { get { return m_BBIQInputOverload; } }
    public void SetBBIQInputOverload(bool arg) { m_BBIQInputOverload = arg; }

    public bool BBIQ100MHzDcmPllUnlock { get { return m_BBIQ100MHzDcmPllUnlock; } }
    public void SetBBIQ100MHzDcmPllUnlock(bool arg) { m_BBIQ100MHzDcmPllUnlock = arg; }

    public bool BBIQFeldsparLvdsPllUnlock { get { return m_BBIQFeldsparLvdsPllUnlock; } }
    public void SetBBIQFeldsparLvdsPllUnlock(bool arg) { m_BBIQFeldsparLvdsPllUnlock = arg; }

    public bool BBIQFpgaPllUnlock { get { return m_BBIQFpgaPllUnlock; } }
    public void SetBBIQFpgaPllUnlock(bool arg) { m_BBIQFpgaPllUnlock = arg; }

    /// <summary>
    /// Group five's two flags default to false when an instance is created with the parameterless
    /// constructor.
    /// </summary>
    bool m_QUAVIRIXSourceFreqUnlock;
    bool m_QUAVIRIXSourceALCUnlevelled;

    public bool QUAVIRIXSourceFreqUnlock { get { return m_QUAVIRIXSourceFreqUnlock; } }
    public void SetQUAVIRIXSourceFreqUnlock( bool arg ) { m_QUAVIRIXSourceFreqUnlock = arg; }

    public bool QUAVIRIXSourceALCUnlevelled { get { return m_QUAVIRIXSourceALCUnlevelled; } }
    public void SetQUAVIRIXSourceALCUnlevelled( bool arg ) { m_QUAVIRIXSourceALCUnlevelled = arg; }

    /// <summary>
    /// The group-six flags are reset together in both constructors, and this declaration order
    /// matches the order of their keys.
    /// </summary>
    bool m_RFPreselInputOverload    ;
    bool m_RFPreselRF2SwitchError   ;
    bool m_RFPreselBypassSwitchError;
    bool m_QUAVIRIXSourceDACOverload;
    bool m_SourceWaitingForTrigger;

    public bool RFPreselInputOverload { get { return m_RFPreselInputOverload; } }
    public void SetRFPreselInputOverload(bool arg) { m_RFPreselInputOverload = arg; }

    public bool RFPreselRF2SwitchError { get { return m_RFPreselRF2SwitchError; } }
    public void SetRFPreselRF2SwitchError(bool arg) { m_RFPreselRF2SwitchError = arg; }

    public bool RFPreselBypassSwitchError { get { return m_RFPreselBypassSwitchError; } }
    public void SetRFPreselBypassSwitchError(bool arg) { m_RFPreselBypassSwitchError = arg; }

    public bool QUAVIRIXSourceDACOverload { get { return m_QUAVIRIXSourceDACOverload; } }
    public void SetQUAVIRIXSourceDACOverload( bool arg ) { m_QUAVIRIXSourceDACOverload = arg; }

    public bool SourceWaitingForTrigger { get { return m_SourceWaitingForTrigger; } }
    public void SetSourceWaitingForTrigger( bool arg ) { m_SourceWaitingForTrigger = arg; }


    bool m_SourceInControlStream;

    public bool SourceInControlStream { get { return m_SourceInControlStream; } }
    public void SetSourceInControlStream( bool arg ) { m_SourceInControlStream = arg; }

    bool m_USBDeviceConnected;
    public bool USBDeviceConnected { get { return m_USBDeviceConnected; } }
    public void SetUSBDeviceConnected( bool arg ) { m_USBDeviceConnected = arg; }

    /// <summary>
    /// ConstructionTime is 0 and CurrentAdjustments is null, both when nothing is set and when
    /// group nine fails to load.
    /// </summary>
    double m_ConstructionTime;
    Array m_CurrentAdjustments;

    public double ConstructionTime { get { return m_ConstructionTime; } }
    public void SetConstructionTime( double arg ) { m_ConstructionTime = arg; }
    public Array CurrentAdjustments { get { return m_CurrentAdjustments; } }
    public void SetCurrentAdjustments( Array arg ) { m_CurrentAdjustments = arg; }

    bool m_ExtMixLostLOPower;
    public bool ExtMixLostLOPower { get { return m_ExtMixLostLOPower; } }
    public void SetExtMixLostLOPower( bool arg ) { m_ExtMixLostLOPower = arg; }

    /// <summary>
    /// The only unsigned value. It stays 0 whenever group eleven is missing, since no catch assigns
    /// it.
    /// </summary>
    uint m_TimebaseDacValue;
    public uint TimebaseDacValue { get { return m_TimebaseDacValue; } }
    public void SetTimebaseDacValue( uint arg ) { m_TimebaseDacValue = arg; }

    bool m_ExternalUsbPreampOverload;
    public bool ExternalUsbPreampOverload { get { return m_ExternalUsbPreampOverload; } }
    public void SetExternalUsbPreampOverload( bool arg ) { m_ExternalUsbPreampOverload = arg; }

    bool m_ExtMixPLLUnlocked;
    public bool ExtMixPLLUnlocked { get { return m_ExtMixPLLUnlocked; } }
    public void SetExtMixPLLUnlocked( bool arg ) { m_ExtMixPLLUnlocked = arg; }

    /// <summary>
    /// These three flags form group fourteen and are always written, read and reset together.
    /// </summary>
    bool m_TRPortOverTemperature;
    public bool TRPortOverTemperature { get { return m_TRPortOverTemperature; } }
    public void SetTRPortOverTemperature( bool arg ) { m_TRPortOverTemperature = arg; }

    bool m_TRPortOverload;
    public bool TRPortOverload { get { return m_TRPortOverload; } }
    public void SetTRPortOverload( bool arg ) { m_TRPortOverload = arg; }

    bool m_GenPortOverReversePower;
    public bool GenPortOverReversePower { get { return m_GenPortOverReversePower; } }
    public void SetGenPortOverReversePower( bool arg ) { m_GenPortOverReversePower = arg; }

    /// <summary>
    /// The array is null by default and after a failed read, so callers must check it before
    /// indexing.
    /// </summary>
    double[ ] m_MeasurementTemperature;
    public double[ ] MeasurementTemperature { get { return m_MeasurementTemperature; } }
    public void SetMeasurementTemperature( double[ ] arg ) { m_MeasurementTemperature = arg; }

    /// <summary>
    /// Declared with new, this method hides the base method rather than overriding it, so a call
    /// through a base-class reference runs only the base version. Because the class lists
    /// ISerializable again, interface re-implementation maps ISerializable.GetObjectData here,
    /// which is how a formatter reaches it. Base data is written first, then every group, whatever
    /// the self-references hold. An instance read without group eight is therefore written back
    /// with USBDeviceConnected false, and reading that output marks CompleteEventArgs8 available.
    /// </summary>
    public new  void GetObjectData( SerializationInfo info, StreamingContext context )
      {
      base.GetObjectData(info, context);

      // CompleteEventArgs01
      info.AddValue( "CompleteEventArgs+m_LOUnLock",               m_LOUnLock );
      // Every key must match the constructor's string exactly. Renaming either side makes that
      // group read as missing in streams written by the other side.
      info.AddValue( "CompleteEventArgs+m_AdcOverload",            m_AdcOverload );
      info.AddValue( "CompleteEventArgs+m_Aligning",               m_Aligning );
      info.AddValue( "CompleteEventArgs+m_CurrentAlignment",       m_CurrentAlignment );
      // The key for m_TimeTemperature ends in TimeTemperatureStamp, and the constructor reads the
      // same key.
      info.AddValue( "CompleteEventArgs+m_TimeTemperatureStamp",   m_TimeTemperature );
      info.AddValue( "CompleteEventArgs+m_ConstructionErrors",     m_ConstructionErrors );
      info.AddValue( "CompleteEventArgs+m_SelectedFrequencyReferenceSource",   m_SelectedFrequencyReferenceSource );
      // These three keys are abbreviated or reordered relative to their fields and must stay
      // identical to the ones read at lines seventy-eight, eighty-one and eighty-two.
      info.AddValue( "CompleteEventArgs+m_ExtFreqRefDetected",                 m_ExternalFrequencyReferenceDetected );
      info.AddValue( "CompleteEventArgs+m_ExtFrequencyReferenceValid",   m_ExtFrequencyReferenceValid );
      info.AddValue( "CompleteEventArgs+m_FrequencyReferenceStatus",           m_FrequencyReferenceStatus );
      info.AddValue( "CompleteEventArgs+m_100MHzRefOscStatus",                 m_ReferenceOsc100MHzStatus );
      info.AddValue( "CompleteEventArgs+m_4800MHzSecondLOStatus",              m_SecondLO4800MHzStatus );

      // CompleteEventArgs2
      info.AddValue( "CompleteEventArgs+m_SNSConnected", m_SNSConnected );

      // CompleteEventArgs3
      info.AddValue( "CompleteEventArgs+m_WaitingForTrigger", m_WaitingForTrigger );

      // CompleteEventArgs4
      info.AddValue( "CompleteEventArgs+m_ProbeConnected", m_ProbeConnected );
      // The arrays are added as they are. A null array is written as null and reads back as a
      // valid group four.
      info.AddValue( "CompleteEventArgs+m_ProbeConnectionChanged", m_ProbeConnectionChanged );
      info.AddValue( "CompleteEventArgs+m_BBIQInputOverload", m_BBIQInputOverload );
      info.AddValue( "CompleteEventArgs+m_BBIQ100MHzDcmPllUnlock", m_BBIQ100MHzDcmPllUnlock );
      info.AddValue( "CompleteEventArgs+m_BBIQFeldsparLvdsPllUnlock", m_BBIQFeldsparLvdsPllUnlock );
      info.AddValue( "CompleteEventArgs+m_BBIQFpgaPllUnlock", m_BBIQFpgaPllUnlock );

      // CompleteEventArgs5 
      info.AddValue( "CompleteEventArgs+m_QUAVIRIXSourceFreqUnlock", m_QUAVIRIXSourceFreqUnlock );
      info.AddValue( "CompleteEventArgs+m_QUAVIRIXSourceALCUnlevelled", m_QUAVIRIXSourceALCUnlevelled );

      // CompleteEventargs6
      info.AddValue( "CompleteEventArgs+m_RFPreselInputOverload",      m_RFPreselInputOverload     );
      // These five keys make up group six. Leaving any one out of a stream resets all five flags
      // and nulls CompleteEventArgs6 when it is read.
      info.AddValue( "CompleteEventArgs+m_RFPreselRF2SwitchError",     m_RFPreselRF2SwitchError    ); 
      info.AddValue( "CompleteEventArgs+m_RFPreselBypassSwitchError",  m_RFPreselBypassSwitchError );
      info.AddValue( "CompleteEventArgs+m_QUAVIRIXSourceDACOverload",       m_QUAVIRIXSourceDACOverload      );
      info.AddValue( "CompleteEventArgs+m_SourceWaitingForTrigger",    m_SourceWaitingForTrigger   );

      // CompleteEventArgs7 
      info.AddValue( "CompleteEventArgs+m_SourceInControlStream",  m_SourceInControlStream );

      // CompleteEventArgs8 
      info.AddValue( "CompleteEventArgs+m_USBDeviceConnected",     m_USBDeviceConnected    );

      //CompleteEventArgs9
      info.AddValue( "CompleteEventArgs+m_ConstructionTime", m_ConstructionTime );
      // The untyped Array is added as it is, so its element type has to be serializable for this
      // call to succeed.
      info.AddValue( "CompleteEventArgs+m_CurrentAdjustments", m_CurrentAdjustments );

      //CompleteEventArgs10
      info.AddValue( "CompleteEventArgs+m_ExtMixLostLOPower", m_ExtMixLostLOPower );

      //CompleteEventArgs11
      info.AddValue( "CompleteEventArgs+m_TimebaseDacValue", m_TimebaseDacValue );

      //CompleteEventArgs12
      info.AddValue( "CompleteEventArgs+m_ExternalUsbPreampOverload", m_ExternalUsbPreampOverload );

      //CompleteEventArgs13
      info.AddValue( "CompleteEventArgs+m_ExtMixPLLUnlocked", m_ExtMixPLLUnlocked );

      //CompleteEventArgs14
      info.AddValue( "CompleteEventArgs+m_TRPortOverTemperature", m_TRPortOverTemperature );
      // The remaining port keys complete group fourteen, and group fifteen's array follows,
      // closing the sequence that the constructor reads in the same order.
      info.AddValue( "CompleteEventArgs+m_TRPortOverload", m_TRPortOverload );
      info.AddValue( "CompleteEventArgs+m_GenPortOverReversePower", m_GenPortOverReversePower );

      //CompleteEventArgs15
      info.AddValue( "CompleteEventArgs+m_MeasurementTemperature", m_MeasurementTemperature );
      }//GetObjectData
    }//CompleteEventArgs
  }//PelraRel.SAPhysics.PhysicsStatus
