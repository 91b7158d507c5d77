  /*
   * Holds one snapshot of hardware status (overload, unlock and error flags, frequency-reference
   * lock states, a timebase DAC value and a list of over-temperature entries) as event arguments
   * that can be stored and restored through ISerializable. Producers fill it through the Set
   * methods, and readers use the get-only properties. Fields fall into seven version groups, each
   * paired with a field that holds this same object typed as that group's interface. The default
   * constructor sets all seven references to this. The deserialization constructor reads each
   * group in its own try block and leaves that group's reference null if a read fails, so readers
   * can tell which groups arrived.
   */
  namespace PelraRel.SAPhysics.PhysicsStatus
{
  using System;
  using System.Runtime.Serialization;
  using PelraRel.Physics;
  using System.Collections.Generic;
    [Serializable]
    public class HardwareStatusEventArgs : PhysicsResultEventArgs,
                                           IHardwareStatusEventArgs,
                                           IHardwareStatusEventArgs1,
                                           IHardwareStatusEventArgs2,
                                           IHardwareStatusEventArgs3,
                                           IHardwareStatusEventArgs4,
                                           IHardwareStatusEventArgs5,
                                           IHardwareStatusEventArgs6,
                                           ISerializable
    {
        #region private data
        // version 1
        private IHardwareStatusEventArgs m_HardwareStatusEventArgs01 = null;
        /// <summary>
        /// Each flag in this class starts false and is changed only by its Set method or by the
        /// deserialization constructor; the version-1 flags here are restored together from the
        /// first group of keys.
        /// </summary>
        private bool m_LOUnLock = false;
        private bool m_AdcOverload = false;
        /// <summary>
        /// The two FrequencyReferenceType fields and the three lock-status fields below have no
        /// initializer, so they hold their enum's zero value until set or restored.
        /// </summary>
        private FrequencyReferenceType m_SelectedFrequencyReferenceSource;
        private FrequencyReferenceType m_ExternalFrequencyReferenceDetected;
        private bool m_ExtFrequencyReferenceValid = false;
        private FrequencyReferenceLockStatus m_FrequencyReferenceStatus;
        private FrequencyReferenceLockStatus m_ReferenceOsc100MHzStatus;
        private FrequencyReferenceLockStatus m_SecondLO4800MHzStatus;
        private bool m_BBIQInputOverload = false;
        private bool m_BBIQ100MHzDcmPllUnlock = false;
        private bool m_BBIQFeldsparLvdsPllUnlock = false;
        private bool m_BBIQFpgaPllUnlock = false;
        private bool m_QUAVIRIXSourceFreqUnlock = false;
        private bool m_QUAVIRIXSourceALCUnlevelled = false;
        private bool m_RFPreselInputOverload = false;
        private bool m_RFPreselRF2SwitchError = false;
        private bool m_RFPreselBypassSwitchError = false;
        private bool m_QUAVIRIXSourceDACOverload = false;
        // Version 2
        private IHardwareStatusEventArgs1 m_HardwareStatusEventArgs1 = null;
        /// <summary>
        /// Version 2's single flag is restored from its own key, so a stream without that key still
        /// restores the version-1 group.
        /// </summary>
        private bool m_ExtMixLostLOPower = false;
        // version 3
        private IHardwareStatusEventArgs2 m_HardwareStatusEventArgs2 = null;
        /// <summary>
        /// Unsigned 32-bit value, 0 until set; it is written with the uint overload of AddValue and
        /// read back by asking GetValue for uint, so changing this field's type needs both
        /// serialization lines changed together.
        /// </summary>
        private uint m_TimebaseDacValue = 0;
        // version 4
        private IHardwareStatusEventArgs3 m_HardwareStatusEventArgs3 = null;
        private bool m_ExternalUsbPreampOverload = false;
        // version 5
        private IHardwareStatusEventArgs4 m_HardwareStatusEventArgs4 = null;
        /// <summary>
        /// Null until SetHardwareOverTemp is called; nothing in this class creates or copies a
        /// list, so it holds whatever list the caller passed.
        /// </summary>
        private List<string> m_HardwareOverTemp = null;
        // version 6
        private IHardwareStatusEventArgs5 m_HardwareStatusEventArgs5 = null;
        private bool m_ExtMixPLLUnlocked = false;
        // version 7
        private IHardwareStatusEventArgs6 m_HardwareStatusEventArgs6 = null;
        /// <summary>
        /// The three version-7 flags are read from the stream as one group; if any of the three
        /// keys fails to read, the constructor resets all three to false.
        /// </summary>
        private bool m_TRPortOverTemperature = false;
        private bool m_TRPortOverload = false;
        private bool m_GenPortOverReversePower = false;
        #endregion
        #region properties
         // version 1
        public IHardwareStatusEventArgs HardwareStatusEventArgs01
        {
            // Returns this same object when the version-1 group is usable, and null after a
            // deserialization in which any version-1 key failed to read; callers should test it
            // for null before relying on the version-1 members.
            get
            {
                return m_HardwareStatusEventArgs01;
            }
        }

        public bool LOUnLock
        {
            get
            {
                return this.m_LOUnLock;
            }
        }

        /// <summary>
        /// Set methods take effect at once; GetObjectData writes whatever value is current when
        /// serialization happens.
        /// </summary>
        public void SetLOUnLock( bool arg )
        {
            this.m_LOUnLock =  arg;
        }

        public bool AdcOverload
        {
            get
            {
                return this.m_AdcOverload;
            }
        }

        public void SetAdcOverload( bool arg )
        {
            this.m_AdcOverload =  arg;
        }

        public FrequencyReferenceType SelectedFrequencyReferenceSource
        {
            get
            {
                return this.m_SelectedFrequencyReferenceSource;
            }
        }

        public void SetSelectedFrequencyReferenceSource( FrequencyReferenceType arg )
        {
            this.m_SelectedFrequencyReferenceSource =  arg;
        }

        public FrequencyReferenceType ExternalFrequencyReferenceDetected
        {
            get
            {
                return this.m_ExternalFrequencyReferenceDetected;
            }
        }

        public void SetExternalFrequencyReferenceDetected( FrequencyReferenceType arg )
        {
            this.m_ExternalFrequencyReferenceDetected =  arg;
        }

        public bool ExtFrequencyReferenceValid
        {
            get
            {
                return this.m_ExtFrequencyReferenceValid;
            }
        }

        public void SetExtFrequencyReferenceValid( bool arg )
        {
            this.m_ExtFrequencyReferenceValid =  arg;
        }

        public FrequencyReferenceLockStatus FrequencyReferenceStatus
        {
            get
            {
                return this.m_FrequencyReferenceStatus;
            }
        }

        public void SetFrequencyReferenceStatus( FrequencyReferenceLockStatus arg )
        {
            this.m_FrequencyReferenceStatus =  arg;
        }

        public FrequencyReferenceLockStatus ReferenceOsc100MHzStatus
        {
            get
            {
                return this.m_ReferenceOsc100MHzStatus;
            }
        }

        /// <summary>
        /// Sets the value that the ReferenceOsc100MHzStatus property returns and that GetObjectData
        /// writes under the m_100MHzRefOscStatus key.
        /// </summary>
        public void SetReferenceOsc1000MHzStatus( FrequencyReferenceLockStatus arg )
        {
            this.m_ReferenceOsc100MHzStatus =  arg;
        }

        public FrequencyReferenceLockStatus SecondLO4800MHzStatus
        {
            get
            {
                return this.m_SecondLO4800MHzStatus;
            }
        }

        public void SetSecondLO4800MHzStatus( FrequencyReferenceLockStatus arg )
        {
            this.m_SecondLO4800MHzStatus =  arg;
        }

        public bool BBIQInputOverload
        {
            get
            {
                return this.m_BBIQInputOverload;
            }
        }

        public void SetBBIQInputOverload( bool arg )
        {
            this.m_BBIQInputOverload =  arg;
        }

        public bool BBIQ100MHzDcmPllUnlock
        {
            get
            {
                return this.m_BBIQ100MHzDcmPllUnlock;
            }
        }

        public void SetBBIQ100MHzDcmPllUnlock( bool arg )
        {
            this.m_BBIQ100MHzDcmPllUnlock =  arg;
        }

        public bool BBIQFeldsparLvdsPllUnlock
        {
            get
            {
                return this.m_BBIQFeldsparLvdsPllUnlock;
            }
        }

        public void SetBBIQFeldsparLvdsPllUnlock( bool arg )
        {
            this.m_BBIQFeldsparLvdsPllUnlock =  arg;
        }

        public bool BBIQFpgaPllUnlock
        {
            get
            {
                return this.m_BBIQFpgaPllUnlock;
            }
        }

        public void SetBBIQFpgaPllUnlock( bool arg )
        {
            this.m_BBIQFpgaPllUnlock =  arg;
        }

        public bool QUAVIRIXSourceFreqUnlock
        {
            get
            {
                return this.m_QUAVIRIXSourceFreqUnlock;
            }
        }

        public void SetQUAVIRIXSourceFreqUnlock( bool arg )
        {
            this.m_QUAVIRIXSourceFreqUnlock =  arg;
        }

        public bool QUAVIRIXSourceALCUnlevelled
        {
            get
            {
                return this.m_QUAVIRIXSourceALCUnlevelled;
            }
        }

        public void SetQUAVIRIXSourceALCUnlevelled( bool arg )
        {
            this.m_QUAVIRIXSourceALCUnlevelled =  arg;
        }

        public bool RFPreselInputOverload
        {
            get
            {
                return this.m_RFPreselInputOverload;
            }
        }

        public void SetRFPreselInputOverload( bool arg )
        {
            this.m_RFPreselInputOverload =  arg;
        }

        public bool RFPreselRF2SwitchError
        {
            get
            {
                return this.m_RFPreselRF2SwitchError;
            }
        }

        public void SetRFPreselRF2SwitchError( bool arg )
        {
            this.m_RFPreselRF2SwitchError =  arg;
        }

        public bool RFPreselBypassSwitchError
        {
            get
            {
                return this.m_RFPreselBypassSwitchError;
            }
        }

        public void SetRFPreselBypassSwitchError( bool arg )
        {
            this.m_RFPreselBypassSwitchError =  arg;
        }

        public bool QUAVIRIXSourceDACOverload
        {
            get
            {
                return this.m_QUAVIRIXSourceDACOverload;
            }
        }

        public void SetQUAVIRIXSourceDACOverload( bool arg )
        {
            this.m_QUAVIRIXSourceDACOverload =  arg;
        }

        // Version 2
        public IHardwareStatusEventArgs1 HardwareStatusEventArgs1
        {
            // Interface numbers run one behind the version comments: this reference belongs to
            // version 2 and becomes null only if reading the m_ExtMixLostLOPower key fails during
            // deserialization.
            get
            {
                return m_HardwareStatusEventArgs1;
            }
        }

        public bool ExtMixLostLOPower
        {
            get
            {
                return this.m_ExtMixLostLOPower;
            }
        }

        public void SetExtMixLostLOPower( bool arg )
        {
            this.m_ExtMixLostLOPower = arg;
        }

        // Version 3
        public IHardwareStatusEventArgs2 HardwareStatusEventArgs2
        {
            // Null after deserialization when the m_TimebaseDacValue key could not be read;
            // otherwise this same object.
            get
            {
                return m_HardwareStatusEventArgs2;
            }
        }
        public uint TimebaseDacValue
        {
            get
            {
                return this.m_TimebaseDacValue;
            }
        }

        /// <summary>
        /// Any uint value is accepted; no range is checked here.
        /// </summary>
        public void SetTimebaseDacValue( uint arg )
        {
            this.m_TimebaseDacValue =  arg;
        }

        //Version 4
        public IHardwareStatusEventArgs3 HardwareStatusEventArgs3
        {
            // Points at this object unless reading the m_ExternalUsbPreampOverload key failed
            // during deserialization.
            get
            {
                return m_HardwareStatusEventArgs3;
            }
        }
        public bool ExternalUsbPreampOverload
        {
            get
            {
                return m_ExternalUsbPreampOverload;
            }
        }
        public void SetExternalUsbPreampOverload(bool arg)
        {
            this.m_ExternalUsbPreampOverload = arg;
        }

        // Version 5
        public IHardwareStatusEventArgs4 HardwareStatusEventArgs4
        {
            // Null when the m_HardwareOverTemp key could not be read or converted to List<string>;
            // otherwise this object.
            get
            {
                return this.m_HardwareStatusEventArgs4;
            }
        }

        public List<string> HardwareOverTemp
        {
            // Returns the stored list itself, which may be null; a caller that adds or removes
            // entries changes the status held here.
            get
            {
                return this.m_HardwareOverTemp;
            }
        }

        /// <summary>
        /// Keeps a reference to the caller's list rather than a copy, so later changes made through
        /// that list show up in HardwareOverTemp and in what GetObjectData writes.
        /// </summary>
        public void SetHardwareOverTemp(List<string> arg)
        {
            this.m_HardwareOverTemp = arg;
        }
        // Version 6
        public IHardwareStatusEventArgs5 HardwareStatusEventArgs5
        {
            // Null when the m_ExtMixPLLUnlocked key failed to read, in which case that flag is
            // also forced back to false.
            get
            {
                return this.m_HardwareStatusEventArgs5;
            }
        }
        public bool ExtMixPLLUnlocked
        {
            get
            {
                return m_ExtMixPLLUnlocked;
            }
        }
        public void SetExtMixPLLUnlocked(bool arg)
        {
            this.m_ExtMixPLLUnlocked = arg;
        }
        // Version 7
        public IHardwareStatusEventArgs6 HardwareStatusEventArgs6
        {
            // Null when any of the three version-7 keys failed to read; the three flags are then
            // all false.
            get
            {
                return m_HardwareStatusEventArgs6;
            }
        }

        public bool TRPortOverTemperature
        {
            get
            {
                return m_TRPortOverTemperature;
            }
        }

        /// <summary>
        /// Each version-7 setter changes one flag, but the version-7 group is still persisted and
        /// restored as a unit.
        /// </summary>
        public void SetTRPortOverTemperature(bool arg)
        {
            this.m_TRPortOverTemperature = arg;
        }
        public bool TRPortOverload
        {
            get
            {
                return m_TRPortOverload;
            }
        }

        public void SetTRPortOverload(bool arg)
        {
            this.m_TRPortOverload = arg;
        }
        public bool GenPortOverReversePower
        {
            get
            {
                return m_GenPortOverReversePower;
            }
        }

        public void SetGenPortOverReversePower(bool arg)
        {
            this.m_GenPortOverReversePower = arg;
        }
        #endregion
        #region constructors
        /// <summary>
        /// Starts with every version group present: all seven interface references point at this
        /// object, and the flags keep their false defaults until the Set methods change them.
        /// </summary>
        public HardwareStatusEventArgs()
            : base()
        {
            // Assigning this to each reference is what makes the version properties non-null for
            // objects built in memory rather than deserialized.
            m_HardwareStatusEventArgs01 = this;
            m_HardwareStatusEventArgs1 = this;
            m_HardwareStatusEventArgs2 = this;
            m_HardwareStatusEventArgs3 = this;
            m_HardwareStatusEventArgs4 = this;
            m_HardwareStatusEventArgs5 = this;
            m_ExtMixPLLUnlocked = false;

            m_HardwareStatusEventArgs6 = this;
            m_TRPortOverTemperature = false;
            m_TRPortOverload = false;
            m_GenPortOverReversePower = false;


        }

        /// <summary>
        /// Called by the formatter to rebuild the object. The base class restores its own part
        /// first; then each version group is read in its own try block, in order 1 through 7, so a
        /// stream that lacks the keys of one group still restores every other group whose keys are
        /// present.
        /// </summary>
        public HardwareStatusEventArgs( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            try
            {
                // The reference is set before reading so that it stays set when all reads succeed,
                // and the catch below clears it. A key missing from the stream makes GetValue
                // throw, which ends this block at that key.
                m_HardwareStatusEventArgs01 = this;
                m_LOUnLock                             = (bool)info.GetValue( "HardwareStatusEventArgs+m_LOUnLock" , typeof(bool) );
                m_AdcOverload                          = (bool)info.GetValue( "HardwareStatusEventArgs+m_AdcOverload" , typeof(bool) );
                m_SelectedFrequencyReferenceSource     = (FrequencyReferenceType)info.GetValue( "HardwareStatusEventArgs+m_SelectedFrequencyReferenceSource" , typeof(FrequencyReferenceType) );
                // The key name differs from the field name; it must stay identical to the name
                // used in GetObjectData or the value will not be found on reading.
                m_ExternalFrequencyReferenceDetected   = (FrequencyReferenceType)info.GetValue( "HardwareStatusEventArgs+m_ExtFreqRefDetected" , typeof(FrequencyReferenceType) );
                m_ExtFrequencyReferenceValid           = (bool)info.GetValue( "HardwareStatusEventArgs+m_ExtFrequencyReferenceValid" , typeof(bool) );
                m_FrequencyReferenceStatus             = (FrequencyReferenceLockStatus)info.GetValue( "HardwareStatusEventArgs+m_FrequencyReferenceStatus" , typeof(FrequencyReferenceLockStatus) );
                // Both this key and the next use names unlike their fields; each must match its
                // AddValue call in GetObjectData.
                m_ReferenceOsc100MHzStatus             = (FrequencyReferenceLockStatus)info.GetValue( "HardwareStatusEventArgs+m_100MHzRefOscStatus" , typeof(FrequencyReferenceLockStatus) );
                m_SecondLO4800MHzStatus                = (FrequencyReferenceLockStatus)info.GetValue( "HardwareStatusEventArgs+m_4800MHzSecondLOStatus" , typeof(FrequencyReferenceLockStatus) );
                m_BBIQInputOverload                    = (bool)info.GetValue( "HardwareStatusEventArgs+m_BBIQInputOverload" , typeof(bool) );
                m_BBIQ100MHzDcmPllUnlock               = (bool)info.GetValue( "HardwareStatusEventArgs+m_BBIQ100MHzDcmPllUnlock" , typeof(bool) );
                m_BBIQFeldsparLvdsPllUnlock            = (bool)info.GetValue( "HardwareStatusEventArgs+m_BBIQFeldsparLvdsPllUnlock" , typeof(bool) );
                m_BBIQFpgaPllUnlock                    = (bool)info.GetValue( "HardwareStatusEventArgs+m_BBIQFpgaPllUnlock" , typeof(bool) );
                m_QUAVIRIXSourceFreqUnlock                  = (bool)info.GetValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceFreqUnlock" , typeof(bool) );
                m_QUAVIRIXSourceALCUnlevelled               = (bool)info.GetValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceALCUnlevelled" , typeof(bool) );
                m_RFPreselInputOverload                = (bool)info.GetValue( "HardwareStatusEventArgs+m_RFPreselInputOverload" , typeof(bool) );
                m_RFPreselRF2SwitchError               = (bool)info.GetValue( "HardwareStatusEventArgs+m_RFPreselRF2SwitchError" , typeof(bool) );
                m_RFPreselBypassSwitchError            = (bool)info.GetValue( "HardwareStatusEventArgs+m_RFPreselBypassSwitchError" , typeof(bool) );
                // This is the last key of the first group; reaching the end of this block without
                // an exception leaves HardwareStatusEventArgs01 pointing at this object.
                m_QUAVIRIXSourceDACOverload                 = (bool)info.GetValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceDACOverload" , typeof(bool) );
            }
            catch
            {
                // Only the reference is cleared here: flags read before the failing key keep the
                // values read, and the rest keep their earlier defaults.
                m_HardwareStatusEventArgs01            = null;
            }
            try
            {
                // If m_ExtMixLostLOPower is absent, the flag keeps its false initializer and only
                // this group's reference becomes null.
                m_HardwareStatusEventArgs1 = this;
                m_ExtMixLostLOPower                    = (bool)info.GetValue( "HardwareStatusEventArgs+m_ExtMixLostLOPower" , typeof(bool) );
            }
            catch
            {
                m_HardwareStatusEventArgs1             = null;
            }
            try
            {
                // On failure, m_TimebaseDacValue keeps its initial 0 because the throw comes
                // before the assignment.
                m_HardwareStatusEventArgs2 = this;
                m_TimebaseDacValue                    = (uint)info.GetValue( "HardwareStatusEventArgs+m_TimebaseDacValue" , typeof(uint) );
            }
            catch
            {
                m_HardwareStatusEventArgs2            = null;
            }
            try
            {
                m_HardwareStatusEventArgs3 = this;
                m_ExternalUsbPreampOverload = (bool)info.GetValue( "HardwareStatusEventArgs+m_ExternalUsbPreampOverload" , typeof(bool));
            }
            catch
            {
                m_HardwareStatusEventArgs3 = null;
            }
            // For example, a stream holding every key except m_HardwareOverTemp restores versions
            // 1 to 4 and 6 to 7. It leaves HardwareOverTemp null and makes
            // HardwareStatusEventArgs4 null, while HardwareStatusEventArgs5 and
            // HardwareStatusEventArgs6 still point at this.
            try
            {
                m_HardwareStatusEventArgs4 = this;
                // GetValue returns an object that is cast to List<string>; a missing key or a
                // stored value of another type throws and clears only this group's reference.
                m_HardwareOverTemp = (List<string>)info.GetValue("HardwareStatusEventArgs+m_HardwareOverTemp", typeof(List<string>));
            }
            catch
            {
                m_HardwareStatusEventArgs4 = null;
            }
            try
            {
                m_HardwareStatusEventArgs5 = this;
                m_ExtMixPLLUnlocked = (bool)info.GetValue("HardwareStatusEventArgs+m_ExtMixPLLUnlocked", typeof(bool));
            }
            catch
            {
                m_HardwareStatusEventArgs5 = null;
                // The flag is reset explicitly, so a failed read always leaves it false.
                m_ExtMixPLLUnlocked = false;
            }
            try
            {
                m_HardwareStatusEventArgs6 = this;
                // The three keys are read in order; if the second or third fails, flags already
                // read are overwritten with false in the catch, so the group is restored all or
                // nothing.
                m_TRPortOverTemperature = (bool)info.GetValue("HardwareStatusEventArgs+m_TRPortOverTemperature", typeof(bool));
                m_TRPortOverload= (bool)info.GetValue("HardwareStatusEventArgs+m_TRPortOverload", typeof(bool));
                m_GenPortOverReversePower = (bool)info.GetValue("HardwareStatusEventArgs+m_GenPortOverReversePower", typeof(bool));
            }
            catch
            {
                m_HardwareStatusEventArgs6 = null;
                m_TRPortOverTemperature = false;
                m_TRPortOverload = false;
                m_GenPortOverReversePower = false;
            }



        }
        #endregion
        /// <summary>
        /// Writes the base class's data and then one key per field of all seven groups, so a stream
        /// it produces lets the deserialization constructor restore every group. Each key here must
        /// match the name read in the constructor exactly.
        /// </summary>
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info , context );

            info.AddValue( "HardwareStatusEventArgs+m_LOUnLock" , this.m_LOUnLock );
            info.AddValue( "HardwareStatusEventArgs+m_AdcOverload" , this.m_AdcOverload );
            info.AddValue( "HardwareStatusEventArgs+m_SelectedFrequencyReferenceSource" , this.m_SelectedFrequencyReferenceSource );
            // Written under m_ExtFreqRefDetected, matching the constructor's read, not under the
            // field's own name.
            info.AddValue( "HardwareStatusEventArgs+m_ExtFreqRefDetected" , this.m_ExternalFrequencyReferenceDetected );
            info.AddValue( "HardwareStatusEventArgs+m_ExtFrequencyReferenceValid" , this.m_ExtFrequencyReferenceValid );
            info.AddValue( "HardwareStatusEventArgs+m_FrequencyReferenceStatus" , this.m_FrequencyReferenceStatus );
            info.AddValue( "HardwareStatusEventArgs+m_100MHzRefOscStatus" , this.m_ReferenceOsc100MHzStatus );
            info.AddValue( "HardwareStatusEventArgs+m_4800MHzSecondLOStatus" , this.m_SecondLO4800MHzStatus );
            info.AddValue( "HardwareStatusEventArgs+m_BBIQInputOverload" , this.m_BBIQInputOverload );
            info.AddValue( "HardwareStatusEventArgs+m_BBIQ100MHzDcmPllUnlock" , this.m_BBIQ100MHzDcmPllUnlock );
            info.AddValue( "HardwareStatusEventArgs+m_BBIQFeldsparLvdsPllUnlock" , this.m_BBIQFeldsparLvdsPllUnlock );
            info.AddValue( "HardwareStatusEventArgs+m_BBIQFpgaPllUnlock" , this.m_BBIQFpgaPllUnlock );
            info.AddValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceFreqUnlock" , this.m_QUAVIRIXSourceFreqUnlock );
            info.AddValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceALCUnlevelled" , this.m_QUAVIRIXSourceALCUnlevelled );
            info.AddValue( "HardwareStatusEventArgs+m_RFPreselInputOverload" , this.m_RFPreselInputOverload );
            info.AddValue( "HardwareStatusEventArgs+m_RFPreselRF2SwitchError" , this.m_RFPreselRF2SwitchError );
            info.AddValue( "HardwareStatusEventArgs+m_RFPreselBypassSwitchError" , this.m_RFPreselBypassSwitchError );
            info.AddValue( "HardwareStatusEventArgs+m_QUAVIRIXSourceDACOverload" , this.m_QUAVIRIXSourceDACOverload );
            // The version-2 to version-7 keys follow in group order; each is always written, even
            // when its value is still the default.
            info.AddValue( "HardwareStatusEventArgs+m_ExtMixLostLOPower" , this.m_ExtMixLostLOPower );
            info.AddValue("HardwareStatusEventArgs+m_TimebaseDacValue", this.m_TimebaseDacValue);
            info.AddValue("HardwareStatusEventArgs+m_ExternalUsbPreampOverload", this.m_ExternalUsbPreampOverload);
            // The list is added as an object, so the formatter stores its strings with the rest of
            // the object graph.
            info.AddValue("HardwareStatusEventArgs+m_HardwareOverTemp", this.m_HardwareOverTemp);
            info.AddValue("HardwareStatusEventArgs+m_ExtMixPLLUnlocked", this.m_ExtMixPLLUnlocked);
            info.AddValue("HardwareStatusEventArgs+m_TRPortOverTemperature", this.m_TRPortOverTemperature);
            info.AddValue("HardwareStatusEventArgs+m_TRPortOverload", this.m_TRPortOverload);
            info.AddValue("HardwareStatusEventArgs+m_GenPortOverReversePower", this.m_GenPortOverReversePower);


        }
    }
}
