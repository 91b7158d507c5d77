using System;
using System.Runtime.Serialization;
using System.Collections;
using PelraRel.Physics;

namespace PelraRel.Physics.AlignmentsList
{
	/// <summary>
	/// AlignmentsList event arguments.
	/// </summary>
	[Serializable()]
	public class AlignmentsListEventArgs : PhysicsResultEventArgs, ISerializable
	{
		/// <summary>
		/// Constructs AlignmentsList event arguments.
		/// </summary>
		public AlignmentsListEventArgs()
			: base()
		{
		}


		/// <summary>
		/// All valid alignments.
		/// </summary>
		public Hashtable ValidAlignmentsHT
		{
			get
			{
				// Null unless a hashtable has been set or deserialized.
				return m_AlignmentsHT;
			}
		}


        /// <summary>
        /// All valid alignment groups as an IEnumerable of Strings
        /// </summary>
        public ArrayList ValidGroupsList
        {
            get
            {
                return m_GroupsList;
            }
        }

        /// <summary>
        /// Sets the list of Groups
        /// </summary>
        /// <param name="list">Collection of Groups.</param>
        public void setGroupsList(ArrayList list)
        {
            m_GroupsList = list;
        }


        /// <summary>
        /// Sets the table of valid alignments.
        /// </summary>
        public void setAlignmentsHT(Hashtable ht)
        {
            m_AlignmentsHT = ht;
        }


		#region ISerializable
        /// <summary>
        /// Deserializes AlignmentsList event arguments.
        /// </summary>
        /// <param name="info">All information about the serialized object.</param>
        /// <param name="context">All context the serialized object but is not part of it.</param>
		public AlignmentsListEventArgs(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The base reads the shared fields first; these keys must match the ones in
			// GetObjectData.
			m_AlignmentsHT = (Hashtable)info.GetValue("AlignmentsListEventArgs+m_AlignmentsHT", typeof(Hashtable));
            m_GroupsList = (ArrayList)info.GetValue("AlignmentsListEventArgs+m_GroupsList", typeof(ArrayList));
		}


		/// <summary>
		/// Serialize all information necessary to reconstruct these AlignmentsList event arguments
		/// later. Necessary for serialization/deserialization.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			// The base data is written first; both tables may be null.
			base.GetObjectData(info, context);
            info.AddValue("AlignmentsListEventArgs+m_AlignmentsHT", m_AlignmentsHT);
            info.AddValue("AlignmentsListEventArgs+m_GroupsList", m_GroupsList);
        }
		#endregion


        #region member variables
        private Hashtable m_AlignmentsHT;
        private ArrayList m_GroupsList;
        #endregion

    }
}
