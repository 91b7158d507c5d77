using System;
using System.Runtime.Serialization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ListSequence
{
    /// <summary>
    /// Used to describe an acquisition during a list sweep.
    /// </summary>
    [Serializable]
    public class AcquisitionCompleteEventArgs :
        PhysicsResultEventArgs,
        IAcquisitionCompleteEventArgs,
        ISerializable
    {
        #region Member Variables

            #region 35.12 Updates

            /// <summary>
            /// Holds the acquisition complete event args.
            /// </summary>
            private IAcquisitionCompleteEventArgs m_AcquisitionCompleteEventArgs01;

            /// <summary>
            /// Holds the index of the acquisition.
            /// </summary>
            private int m_Index;

            /// <summary>
            /// Holds the result of the acquisition.
            /// </summary>
            private AcquisitionResults m_Result;

            #endregion
            
        #endregion

        #region Properties

            #region 35.12 Updates

                /// <summary>
                /// Gets the acquisition complete event args.
                /// </summary>
                public IAcquisitionCompleteEventArgs AcquisitionCompleteEventArgs01
                {
                    get
                    {
                        return m_AcquisitionCompleteEventArgs01;
                    }
                }

                /// <summary>
                /// Gets the index.
                /// </summary>
                public int Index
                {
                    get
                    {
                        return m_Index;
                    }
                }

                /// <summary>
                /// Sets the index.
                /// </summary>
                public void SetIndex(int arg)
                {
                    // No range check. The value is stored as given.
                    m_Index = arg;
                }

                /// <summary>
                /// Gets the result.
                /// </summary>
                public AcquisitionResults Result
                {
                    get
                    {
                        return m_Result;
                    }
                }

                /// <summary>
                /// Sets the result.
                /// </summary>
                public void SetResult(AcquisitionResults arg)
                {
                    m_Result = arg;
                }

            #endregion
            
        #endregion

        #region Operations

            #region 28.2 Updates

            /// <summary>
            /// Constructor: Default.
            /// </summary>
            public AcquisitionCompleteEventArgs()
            {
                // Self-reference. A non-null AcquisitionCompleteEventArgs01 means the index and
                // result fields are populated.
                m_AcquisitionCompleteEventArgs01 = this;
            }

            #endregion

            #region 35.12 Updates

            /// <summary>
            /// Constructor: Serialization.
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
            public AcquisitionCompleteEventArgs(
                SerializationInfo info,
                StreamingContext context)
                : base(info, context)
            {
                // Keys carry the "AcquisitionCompleteEventArgs+" prefix so they stay apart from
                // the base class entries. If either entry is missing, GetValue throws.
                try
                {
                    m_AcquisitionCompleteEventArgs01 = this;

                    m_Index = (int)info.GetValue(
                        "AcquisitionCompleteEventArgs+m_Index",
                        typeof(int));

                    m_Result = (AcquisitionResults)info.GetValue(
                        "AcquisitionCompleteEventArgs+m_Result",
                        typeof(AcquisitionResults));
                }
                catch
                {
                    // A null AcquisitionCompleteEventArgs01 tells callers the stream lacked this
                    // data. m_Index keeps whatever was read before the failure, or 0 if nothing
                    // was read.
                    m_AcquisitionCompleteEventArgs01 = null;
                }
            }

            #endregion


            #region 35.12 Updates

            /// <summary>
            /// GetObjectData: Serialization.
            /// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
            public new void GetObjectData(
                SerializationInfo info,
                StreamingContext context)
            {
                // "new" hides the base method. Because the class lists ISerializable again, the
                // interface maps to this method, so the formatter calls it. It must still call the
                // base first so the base fields are written too.
                base.GetObjectData(info, context);
                info.AddValue(
                    "AcquisitionCompleteEventArgs+m_Index",
                    m_Index);
                info.AddValue(
                    "AcquisitionCompleteEventArgs+m_Result",
                    m_Result);
            }

            #endregion

        #endregion
    }
}
