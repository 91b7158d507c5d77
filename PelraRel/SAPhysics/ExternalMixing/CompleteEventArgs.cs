/*
 * Carries the result of an external-mixing operation, adding a mixer setup, an array of correction
 * records and a correction timestamp string to the base result data. Three interface-typed fields
 * point back at the object itself, and each is left null when its data could not be read, so a
 * caller can test them to learn which parts are present. Deserialization reads each value in its
 * own try block and never fails on a missing one. Serialization writes the correction array only
 * when the event client reports support for ICompleteEventArgs2.
 */
using System;
using System.Runtime.Serialization;
namespace PelraRel.SAPhysics.ExternalMixing
{
    [Serializable()]
    public class CompleteEventArgs :
        PelraRel.Physics.PhysicsResultEventArgs,
        ICompleteEventArgs,
        ICompleteEventArgs2,
        ICompleteEventArgs3,
        ISerializable
    {
        /// <summary>
        /// Self-reference seen through ICompleteEventArgs; null after deserialization if the mixer
        /// setup could not be read.
        /// </summary>
        private ICompleteEventArgs  m_CompleteEventArgs01;
        /// <summary>
        /// Self-reference seen through ICompleteEventArgs2; null after deserialization if the
        /// correction array was absent or unreadable.
        /// </summary>
        private ICompleteEventArgs2 m_CompleteEventArgs2 ;
        /// <summary>
        /// Self-reference seen through ICompleteEventArgs3; null after deserialization if the
        /// timestamp string could not be read.
        /// </summary>
        private ICompleteEventArgs3 m_CompleteEventArgs3 ;
        private MixerSetup m_MixerSetup;
        private CorrectionInfo[] m_AuxIfCorrections;
        private string m_AuxIfCorrectionDateTime;
        public ICompleteEventArgs  CompleteEventArgs01 { get {return m_CompleteEventArgs01 ;} }
        public ICompleteEventArgs2 CompleteEventArgs2  { get {return m_CompleteEventArgs2  ;} }
        public ICompleteEventArgs3 CompleteEventArgs3  { get {return m_CompleteEventArgs3  ;} }
        public MixerSetup MixerSetup {get {return m_MixerSetup;}}
        public void SetMixerSetup(MixerSetup arg) {m_MixerSetup = arg;}
        public CorrectionInfo[] AuxIfCorrections {get {return m_AuxIfCorrections;}}
        public void SetAuxIfCorrections(CorrectionInfo[] arg) {m_AuxIfCorrections = arg;}
        public string AuxIfCorrectionDateTime {get {return m_AuxIfCorrectionDateTime;}}
        public void SetAuxIfCorrectionDateTime(string arg) {m_AuxIfCorrectionDateTime = arg;}
        public CompleteEventArgs() :base()
        {
            // A newly built object reports all three interface levels as available.
            m_CompleteEventArgs01 = this;
            m_CompleteEventArgs2  = this; 
            m_CompleteEventArgs3  = this; 
        }
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) :
            base(info, context)
        {
            // The self-reference is set before the read, so it survives only if GetValue and the
            // cast both succeed.
            try {m_CompleteEventArgs01 = this; m_MixerSetup             = (MixerSetup)       info.GetValue("CompleteEventArgs+m_MixerSetup"            , typeof(MixerSetup     ));} catch {m_CompleteEventArgs01 = null;}
                
            // If the stream was written without the correction array, only this level becomes
            // null. CompleteEventArgs01 and CompleteEventArgs3 stay set, and m_AuxIfCorrections
            // keeps its default of null.
            try {m_CompleteEventArgs2  = this; m_AuxIfCorrections       = (CorrectionInfo[]) info.GetValue("CompleteEventArgs+m_AuxIfCorrections"      , typeof(CorrectionInfo[]));} catch {m_CompleteEventArgs2  = null;}
            try {m_CompleteEventArgs3  = this; m_AuxIfCorrectionDateTime= (string)           info.GetValue("CompleteEventArgs+m_AuxIfCorrectionDateTime", typeof(string            ));} catch {m_CompleteEventArgs3  = null;}

        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first; each key added here must match, character for
            // character, the key read in the deserializing constructor.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_MixerSetup", m_MixerSetup);
            // When the client is null or lacks ICompleteEventArgs2, the array is left out. A
            // reader of this stream then gets null from CompleteEventArgs2.
            if (this.EventClient != null && this.EventClient.TypeInterfaceSupported(typeof(ICompleteEventArgs2)))
            {
                info.AddValue("CompleteEventArgs+m_AuxIfCorrections"      , m_AuxIfCorrections            );
            }
            info.AddValue("CompleteEventArgs+m_AuxIfCorrectionDateTime", m_AuxIfCorrectionDateTime     );
        }
    }
}
