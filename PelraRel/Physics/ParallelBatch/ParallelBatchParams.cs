using System.Collections;

namespace PelraRel.Physics.ParallelBatch
{
	/// <summary>
	/// Summary description for BatchParams.
	/// </summary>
    public class ParallelBatchParams : PhysicsParameters, IParallelBatchParams
	{

        private ArrayList m_Requests;


        /// <summary>
        /// convert a hashtable form of the parameters to a batch parameters object
        /// </summary>
        public Hashtable ParametersHT
        {
            set
            {
                // Only the "Requests" key is read, and a value that is not an ArrayList becomes
                // null.
                IEnumerator keyEnumerator = value.Keys.GetEnumerator();
                while (keyEnumerator.MoveNext())
                {
                    string KeyName = keyEnumerator.Current as string;

                    switch (KeyName)
                    {
                        case "Requests":
                            m_Requests = value["Requests"] as ArrayList;
                            break;
                    }

                }

                // The hashtable passed in is emptied, so callers lose its contents.
                value.Clear();
            }
        }

        /// <summary>
        /// Not used; allowed to create an empty object.
        /// </summary>
        public ParallelBatchParams ()
        {
        }

		/// <summary>
		/// Collection of IPhysicsParameters objects
		/// </summary>
		public ArrayList Requests
		{
			get 
			{
                return m_Requests;
			}
			set 
			{
                m_Requests = value;
			}
		}
	}
}
