using System;
using System.Collections;
using System.Collections.Generic;


namespace HADS
{
    /// <summary>
    /// ExternalAmpCorManager stores the amplitude correction data specified by users
    /// Data are grouped as a set with a uique id
    /// One id can't have more than one set of amp cor data
    /// Users can modify the description and data as rquired
    /// @since 6.00
    /// </summary>
    public class ExternalAmpCorManager
    {
        /// <summary>
        /// The single instance is created in the static constructor, so Instance is never null.
        /// </summary>
        private static ExternalAmpCorManager m_instance;
        /// <summary>
        /// Two tables, both keyed by id: full correction data, and id-to-description. Every add and
        /// remove updates both so they stay in step.
        /// </summary>
        private Hashtable m_AmpCorDataHT;
        private Hashtable m_AmpCorInfoHT;


        /// <summary>
        /// Property method
        /// </summary>
        public static ExternalAmpCorManager Instance
        {
            get
            {
                return m_instance;
            }
        }
        
        /// <summary>
        /// Static class constructor
        /// </summary>
        static ExternalAmpCorManager()
        {
            m_instance = new ExternalAmpCorManager();
        }

        /// <summary>
        /// constructor
        /// </summary>
        private ExternalAmpCorManager()
        {
            m_AmpCorDataHT = new Hashtable();
            m_AmpCorInfoHT = new Hashtable();
        }

        /// <summary>
        /// Add a new set of amp cor data
        /// </summary>
        /// <param name="id">unique id</param>
        /// <param name="description">description of the data (equip name for example)</param>
        /// <param name="frequency">x</param>
        /// <param name="amplitude">y</param>
        /// <param name="phase">z</param>
        /// <@since 6.20 bugfix>
        public void AddAmpCorData(Guid owner, string id, string description, double[] frequency, double[] amplitude, double[] phase)
        {
            // An existing id can be replaced only by its owner; the old entries are removed first
            // so that Add does not throw on a duplicate key. Any other caller gets an exception.
            AmplitudeCorrectionData acData = m_AmpCorDataHT[id] as AmplitudeCorrectionData;
            if (acData != null)
            {
                if (acData.IsOwner(owner))
                {
                    m_AmpCorDataHT.Remove(id);
                    m_AmpCorInfoHT.Remove(id);
                }
                else
                {
                    throw new Exception("Specified Amp Cor ID already exists. Can't modify its data except its owner.");
                }
            }
            acData = new AmplitudeCorrectionData(owner, id, description, frequency, amplitude, phase);
            m_AmpCorDataHT.Add(id, acData);
            m_AmpCorInfoHT.Add(id, description);
        }

        /// <summary>
        /// Remove a specified set of amp cor data
        /// </summary>
        /// <param name="id">amp cor data id</param>
        public void RemoveAmpCorData(Guid owner, string ampCorID)
        {
            AmplitudeCorrectionData acData = m_AmpCorDataHT[ampCorID] as AmplitudeCorrectionData;
            if (acData != null)
            {
                if (acData.IsOwner(owner))
                {
                    m_AmpCorDataHT.Remove(ampCorID);
                    m_AmpCorInfoHT.Remove(ampCorID);
                }
                else
                {
                    throw new Exception("Can't remove the specified Amp Cor data except its owner");
                }
            }
            else
            {
                throw new Exception("Specified Amp Cor ID does not exist");
            }
        }

        /// <summary>
        /// Modify data description
        /// </summary>
        /// <param name="ampCorID">amp cor data id</param>
        /// <param name="newDescription">new description</param>
        public void ModifyAmpCorData(Guid owner, string ampCorID, string newDescription)
        {
            AmplitudeCorrectionData acData = m_AmpCorDataHT[ampCorID] as AmplitudeCorrectionData;
            if (acData != null)
            {
                // Unlike the other modifiers, this one does not check ownership; any caller can
                // change the description.
                acData.ModifyDescription(newDescription);
                // The info table is updated too, so GetAmpCorInfo shows the new description.
                m_AmpCorInfoHT.Remove(ampCorID);
                m_AmpCorInfoHT.Add(ampCorID, newDescription);
            }
            else
            {
                throw new Exception("Specified Amp Cor ID does not exist");
            }
        }

        /// <summary>
        /// Modify specific amp cor data (x and/or y)
        /// </summary>
        /// <param name="ampCorID">amp cor data id</param>
        /// <param name="newFreq">new x data</param>
        /// <param name="newAmp">new y data</param>
        /// <param name="newPhase">new z data</param>
        public void ModifyAmpCorData(Guid owner, string ampCorID, double[] newFreq, double[] newAmp, double[] newPhase)
        {
            AmplitudeCorrectionData acData = m_AmpCorDataHT[ampCorID] as AmplitudeCorrectionData;
            if (acData != null)
            {
                if (acData.IsOwner(owner))
                {
                    acData.ModifyData(newFreq, newAmp, newPhase);
                }
                else
                {
                    throw new Exception("Can't modify Amp Cor data except its owner");
                }
            }
            else
            {
                throw new Exception("Specified Amp Cor ID does not exist");
            }
        }

        /// <summary>
        /// Get all ids and its description as a hashtable so that it can be used
        /// in a dialog or elsewhere to show available datasets
        /// </summary>
        /// <returns>id and description as <key, value></returns>
        public Hashtable GetAmpCorInfo()
        {
            // Returns the live table, not a copy, so changes made through the manager show up in
            // it.
            return m_AmpCorInfoHT;
        }

        /// <summary>
        /// Return the amp cor data associated with the specified id
        /// </summary>
        /// <param name="ampCorID">amp cor data id</param>
        /// <returns>specified data</returns>
        public AmplitudeCorrectionData GetAmpCorDataByID(string ampCorID)
        {
            // Returns null for an unknown id; the Hashtable indexer does not throw.
            return m_AmpCorDataHT[ampCorID] as AmplitudeCorrectionData;
        }
    }

    /// <summary>
    /// AmplitudeCorrectionData encapsulates amp cor info and data
    /// x, y
    /// @since 6.00
    /// </summary>
    public class AmplitudeCorrectionData
    {
        private string m_ID;
        private string m_Description;
        private double[] m_Frequency;
        private double[] m_Amplitude;
        private double[] m_Phase;
        /// <summary>
        /// Owner identity is checked by Guid equality only.
        /// </summary>
        Guid m_OwnerGuid = new Guid();


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id">unique id</param>
        /// <param name="description">description for the dataset (can change)</param>
        /// <param name="frequency">x</param>
        /// <param name="amplitude">y</param>
        /// <param name="phase">z</param>
        public AmplitudeCorrectionData(Guid owner, string id, string description, double[] frequency, double[] amplitude, double[] phase)
        {
            m_OwnerGuid = owner;
            m_ID = id;
            m_Description = description;
            // The arrays are stored by reference, so changes the caller makes later show through.
            m_Frequency = frequency;
            m_Amplitude = amplitude;
            m_Phase = phase;
        }

        /// <summary>
        /// Property method for the unique id
        /// </summary>
        public string ID
        {
            get
            {
                return m_ID;
            }
        }

        /// <summary>
        /// Property method for dataset description
        /// </summary>
        public string Description
        {
            get
            {
                return m_Description;
            }
        }

        /// <summary>
        /// Method for modifying and/or setting specified description
        /// </summary>
        /// <param name="description"></param>
        public void ModifyDescription(string newDescription)
        {
            m_Description = newDescription;
        }

        /// <summary>
        /// Method for modifying and/or setting specified data
        /// </summary>
        /// <param name="ampCorFrequency">x</param>
        /// <param name="ampCorAmplitude">y</param>
        /// <param name="phase">z</param>
        public void ModifyData(double[] newFreq, double[] newAmp, double[] newPhase)
        {
            m_Frequency = newFreq;
            m_Amplitude = newAmp;
            m_Phase = newPhase;
        }

        /// <summary>
        /// Method for getting amp cor frequency (x) data
        /// </summary>
        /// <returns>x</returns>
        public double[] GetAmpCorFrequency()
        {
            return m_Frequency;
        }

        /// <summary>
        /// Method for getting amp cor amplitude (y) data
        /// </summary>
        /// <returns>y</returns>
        public double[] GetAmpCorAmplitude()
        {
            return m_Amplitude;
        }

        /// <summary>
        /// Method for getting amp cor phase (z) data
        /// </summary>
        /// <returns>z</returns>
        public double[] GetAmpCorPhase()
        {
            return m_Phase;
        }

        public bool IsOwner(Guid guid)
        {
            return (guid == m_OwnerGuid);
        }
    }  
}
