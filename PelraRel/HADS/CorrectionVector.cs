/*
 * Stores calibration correction lists by kind, mixing mode and a secondary flag, and builds one
 * total correction list from them for the current mixing mode. The lists sit in a private
 * dictionary that creates an empty component the first time a key is read, so every accessor
 * returns a usable component. The usual order is: set MixingModeType, load the components,
 * optionally call MergeSecondaryAndPrimary, then call CreateFlatnessCorrection or
 * CreateRFPreselFlatnessCorrection and read the total through FrequencyList, AmplitudeList or
 * CorrectionEntries. The build rebuilds the total from the reference list, then sums each relative
 * list onto it by walking sorted lists with forward-only cursors. Flags decide what happens
 * outside a list's range. Separate lookups give temperature and delta PAA corrections by band.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Collections.ObjectModel;
using PelraRel.SAPhysics.AlignData;
using PelraRel.Physics;
namespace HADS
{
  /// <summary>
  /// Nearly every public member builds a key from m_MixingModeType and reads the shared
  /// m_CorrectionVectors dictionary. The same instance therefore shows a different set of lists
  /// after MixingModeType is changed, and the lists for other modes stay stored. Reading any
  /// accessor creates the component it names if it is missing. Even a pure getter can therefore add
  /// a dictionary entry, and LowestFrequency and Keys will then see that entry.
  /// </summary>
  public class CorrectionVector
    {
        #region private members
        /// <summary>
        /// This is the dictionary key. Two keys are equal when the kind, the mixing mode and the
        /// secondary flag all match, and the hash code is built from the same three fields.
        /// </summary>
        private class CorrectionVectorComponentKey : IEquatable<CorrectionVectorComponentKey>
        {
            /// <summary>
            /// These three fields are set only in the constructor and have no setters. A key's hash
            /// code therefore cannot change while it is stored in the dictionary, which the lookups
            /// rely on.
            /// </summary>
            private CorrectionVectorComponentType m_Type;
            private UserSweepTypeEnum m_MixingType;
            private bool m_Secondary;

            /// <summary>
            /// Leaving secondaryIn at its default builds the primary key. Only the Secondary
            /// accessors, MergeSecondaryAndPrimary and GetCalFileVector pass true.
            /// </summary>
            public CorrectionVectorComponentKey(CorrectionVectorComponentType typeIn, UserSweepTypeEnum mixingTypeIn, bool secondaryIn = false)
            {
                m_Type = typeIn;
                m_MixingType = mixingTypeIn;
                m_Secondary = secondaryIn;
            }

            public bool Equals(CorrectionVectorComponentKey other)
            {
                if (other == null)
                {
                    return false;
                }
                // Field-by-field comparison is what lets a freshly built key find a component that
                // was stored under an earlier, separate key object. Without it every accessor call
                // would create a new empty component.
                return (other.m_Type == m_Type) && (other.m_MixingType == m_MixingType) && (other.m_Secondary == m_Secondary);
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // Objects of any other type are rejected here. A key is then compared through the
                // typed overload above, so both Equals methods give the same answer.
                if (obj is CorrectionVectorComponentKey)
                {
                    return Equals(obj as CorrectionVectorComponentKey);
                }
                return false;
            }

            public override int GetHashCode()
            {
                // XOR of the three field hashes can give the same value for different keys. The
                // dictionary then separates them through Equals, so a collision costs only lookup
                // speed and never mixes components.
                int retVal = this.m_Type.GetHashCode();
                retVal ^= this.m_MixingType.GetHashCode();
                retVal ^= this.m_Secondary.GetHashCode();
                return retVal;
            }
        }

        /// <summary>
        /// Calibration entries are kept sorted by CorrectionCoefficient ordering by
        /// SetCalFileEntries and AddCalFileEntries. The Freq, Amp and RFBands lists are built
        /// lazily from the entries and cleared on every change made through this class.
        /// </summary>
        public class CorrectionVectorComponents
        {
            /// <summary>
            /// A null in any of the three cache fields means "not built yet". ClearCache sets all
            /// three back to null, and the next read of Freq, Amp or RFBands rebuilds them from
            /// m_CalFileEntries.
            /// </summary>
            private ReadOnlyCollection<double> m_Freq;
            private ReadOnlyCollection<double> m_Amp;
            /// <summary>
            /// Holds the entries in sorted order after SetCalFileEntries or AddCalFileEntries.
            /// SetCalFileEntries replaces this list with a new one rather than changing it.
            /// Read-only views taken from the old list earlier keep showing the old entries.
            /// </summary>
            private List<CorrectionCoefficient> m_CalFileEntries;
            private ReadOnlyCollection<int> m_RFBands;
            /// <summary>
            /// Records which FlatnessParameters have been loaded into this component.
            /// SetCalFileEntries resets it to at most one item. AddCalFileEntries appends and does
            /// not check for duplicates.
            /// </summary>
            List<FlatnessParameters> m_ParametersLoaded;

            public CorrectionVectorComponents()
            {
                m_CalFileEntries = new List<CorrectionCoefficient>();
                m_ParametersLoaded = new List<FlatnessParameters>();
            }

            public ReadOnlyCollection<double> Freq
            {
                get
                {
                    if ((m_Freq == null) && (m_CalFileEntries != null))
                    {
                        // The projection copies the frequency values into a new list. For example,
                        // entries (1e9, 0.5) and (2e9, 0.7) give Freq [1e9, 2e9] and Amp [0.5,
                        // 0.7]. A later change to an entry is not seen here until ClearCache runs.
                        m_Freq = m_CalFileEntries.Select(e => e.Frequency).ToList().AsReadOnly();
                    }
                    return m_Freq;
                }
            }

            public ReadOnlyCollection<double> Amp
            {
                get
                {
                    if ((m_Amp == null) && (m_CalFileEntries != null))
                    {
                        // Same lazy copy as Freq, taken from each entry's Correction. The cached
                        // list is a snapshot: changing Correction on an entry that is already in
                        // the list does not update it until one of this class's changing methods
                        // clears the cache.
                        m_Amp = m_CalFileEntries.Select(e => e.Correction).ToList().AsReadOnly();
                    }
                    return m_Amp;
                }
            }

            public ReadOnlyCollection<int> RFBands
            {
                get
                {
                    if ((m_RFBands == null) && (m_CalFileEntries != null))
                    {
                        // Each entry's Band is copied in entry order, so RFBands[i] belongs to the
                        // same entry as Freq[i] and Amp[i]. That index match holds only while all
                        // three were built from the same list.
                        m_RFBands = m_CalFileEntries.Select(e => e.Band).ToList().AsReadOnly();
                    }
                    return m_RFBands;
                }
            }

            /// <summary>
            /// Changes made directly through this list do not clear the cached Freq, Amp and
            /// RFBands lists, and they do not keep the entries sorted.
            /// </summary>
            public List<CorrectionCoefficient> CalFileEntries
            {
                get { return m_CalFileEntries; }
            }

            public CorrectionCoefficient this[int index]
            {
                get
                {
                    // Index rules are those of List: an index outside 0 to Count - 1 throws
                    // ArgumentOutOfRangeException.
                    return m_CalFileEntries[index];
                }
            }

            public int Count
            {
                get
                {
                    return m_CalFileEntries.Count;
                }
            }

            public bool IsParametersLoaded(FlatnessParameters parameters)
            {
                // Membership is decided by FlatnessParameters.Equals through List.Contains.
                return m_ParametersLoaded.Contains(parameters);
            }

            public void SetCalFileEntries(IEnumerable<CorrectionCoefficient> list, FlatnessParameters flatnessParameters = null)
            {
                // ToList copies the sequence into a new list, so the sort below reorders only the
                // stored list and never the caller's collection. This also makes it safe to pass
                // the component's own CalFileEntries back in.
                m_CalFileEntries = list.ToList();
                this.m_CalFileEntries.Sort();
                ClearCache();
                // The loaded-parameters record describes the entries now held. A full replace
                // therefore drops every earlier record before the optional new one is added.
                m_ParametersLoaded.Clear();
                if (flatnessParameters != null)
                {
                    m_ParametersLoaded.Add(flatnessParameters);
                }
            }

            public void AddCalFileEntries(IEnumerable<CorrectionCoefficient> newItems, FlatnessParameters flatnessParameters = null)
            {
                // An empty sequence changes nothing, so the cache and the loaded parameter list
                // stay as they were.
                if (newItems.Count() > 0)
                {
                    // Count() above walks the sequence once and AddRange walks it again. A
                    // deferred query, such as the Select built in GenerateCorrespondingAmplitudes,
                    // therefore runs twice, and the entries added are those made by the second
                    // run.
                    m_CalFileEntries.AddRange(newItems);
                    // Sorting after the append puts the new points into their places among the old
                    // ones. GenerateCorrespondingAmplitudes depends on this, because it walks the
                    // total list in order with forward-only cursors.
                    this.m_CalFileEntries.Sort();
                    ClearCache();
                    if (flatnessParameters != null)
                    {
                        m_ParametersLoaded.Add(flatnessParameters);
                    }
                }
            }

            /// <summary>
            /// The entry is inserted at the given index with no re-sort, so the caller has to keep
            /// the order.
            /// </summary>
            public void InsertCalFileEntry(int index, CorrectionCoefficient newItem)
            {
                m_CalFileEntries.Insert(index, newItem);
                // Clearing the cache keeps Freq, Amp and RFBands in line with the list after the
                // insert. Without it the cached lists would be one entry short and their indexes
                // would no longer match the entries.
                ClearCache();
            }

            public void RemoveAt(int index)
            {
                m_CalFileEntries.RemoveAt(index);
                ClearCache();
            }

            public void Remove(CorrectionCoefficient entry)
            {
                // Matching uses CorrectionCoefficient.Equals. When nothing matches, the list is
                // unchanged, but the cache is still cleared and simply rebuilt on the next read.
                m_CalFileEntries.Remove(entry);
                ClearCache();
            }

            public void RemoveRange(int start, int count)
            {
                // An invalid start or count throws before ClearCache runs, so the cache and the
                // list stay as they were.
                m_CalFileEntries.RemoveRange(start, count);
                ClearCache();
            }

            public override string ToString()
            {
                return string.Format("Count: {0}", Count);
            }

            private void ClearCache()
            {
                // All three caches are cleared together so that they are always rebuilt from the
                // same list and their indexes keep matching.
                m_Freq = null;
                m_Amp = null;
                m_RFBands = null;
            }

        }

        private class CorrectionVectorDictionary
        {
            /// <summary>
            /// Maps each kind, mode and secondary combination to its component. The only way to
            /// insert into it is the indexer below.
            /// </summary>
            private Dictionary<CorrectionVectorComponentKey, CorrectionVectorComponents> m_Dictionary;

            public CorrectionVectorDictionary()
            {
                m_Dictionary = new Dictionary<CorrectionVectorComponentKey, CorrectionVectorComponents>();
            }

            public Dictionary<CorrectionVectorComponentKey, CorrectionVectorComponents>.KeyCollection Keys
            {
                get
                {
                    // This is the live key collection of the dictionary. Reading the indexer for a
                    // key that is not yet stored while enumerating these keys would change the
                    // dictionary during the enumeration.
                    return m_Dictionary.Keys;
                }
            }

            /// <summary>
            /// Reading a missing key creates and stores an empty component. Every getter therefore
            /// returns a non-null component and adds a key that LowestFrequency will then visit.
            /// </summary>
            public CorrectionVectorComponents this[CorrectionVectorComponentKey key]
            {
                get
                {
                    if (m_Dictionary.ContainsKey(key))
                    {
                        return m_Dictionary[key];
                    }
                    else
                    {
                        CorrectionVectorComponents comp = new CorrectionVectorComponents();
                        // The new component is stored before it is returned. Changes the caller
                        // makes through it are kept, and later reads with an equal key return the
                        // same object.
                        m_Dictionary[key] = comp;
                        return comp;
                    }
                }
            }
        }

        #endregion
        public CorrectionVector()
        {
            // The mixing mode field keeps its enum default until MixingModeType is set. That
            // default is not in ActiveMixingModeTypes until it is set explicitly.
            m_TemperatureCompensation = new Dictionary<int, TemperatureCompensation>();
            m_DeltaPAA = new List<PAACompensationPointInformation>();
            m_CorrectionVectors = new CorrectionVectorDictionary();
            // The evaluator is the shared FreqRespUtility instance. TempMerge uses it to
            // interpolate one list at another list's points.
            m_Evaluator = FreqRespUtility.Instance;
            m_ActiveMixingModeTypes = new List<UserSweepTypeEnum>();
        }

        #region Total Amplitude Correction
        /// <summary>
        /// All the public getters work on the component for the current MixingModeType. Changing
        /// that mode switches every list shown here.
        /// </summary>
        public ReadOnlyCollection<double> FrequencyList
        {
            get
            {
                // The Total component holds the combined result of the build methods for the
                // current mixing mode, and these total accessors read it.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].Freq;
            }
        }
        public ReadOnlyCollection<double> AmplitudeList
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<int> RFBandList
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].RFBands;
            }
        }

        public IList<CorrectionCoefficient> CorrectionEntries
        {
            get
            {
                // This returns the component's live list, not a copy. Changes made through it skip
                // the sort and leave the cached FrequencyList, AmplitudeList and RFBandList stale.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total,m_MixingModeType)].CalFileEntries;
            }
        }

        public CorrectionCoefficient this[int index]
        {
            get { return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].CalFileEntries[index]; }
        }

        public int Length
        {
            get
            {
                // Length counts the live entries of the Total list. It can therefore differ from
                // FrequencyList.Count after changes made directly through CorrectionEntries, until
                // the cache is cleared.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].CalFileEntries.Count;
            }
        }

        public void SetFrequencyList(IEnumerable<CorrectionCoefficient> list)
        {
            // Replaces the total list with a sorted copy of the given points and clears its
            // loaded-parameters record. GenerateCorrespondingAmplitudes uses it to restart the
            // total from the reference points.
            m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].SetCalFileEntries(new List<CorrectionCoefficient>(list));
        }

        public void AppendFrequencyList(IEnumerable<CorrectionCoefficient> list)
        {
            // The appended points are sorted into the existing total. An empty sequence leaves the
            // list and its caches unchanged.
            m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].AddCalFileEntries(list);
        }

        public void InsertCorrectionPointWithCalculatedAmp(int index, CorrectionCoefficient point)
        {
            // Index rules are those of List.Insert, so an index from 0 to Length is accepted. The
            // caller has to pick an index that keeps the frequency order, because nothing re-sorts
            // the list.
            m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].InsertCalFileEntry(index, point);
        }

        public void RemoveCorrectionPointRange(int index, int count)
        {
            // Removes count entries starting at index and clears the cached total lists.
            m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Total, m_MixingModeType)].RemoveRange(index, count);
        }
        #endregion Total Amplitude Correction

        #region Set Methods

        private static void SetComponentValues(CorrectionVectorComponents components, List<CorrectionCoefficient> coeffs = null)
        {
            // A null list means "leave as is". The component has already been looked up and so
            // created, but its entries are not touched.
            if (coeffs == null)
            {
                return;
            }
            components.SetCalFileEntries(coeffs);
        }

        #endregion Set Methods

        #region Reference Amplitude Correction
        public ReadOnlyCollection<double> ReferenceCorrectionFreq
        {
            get
            {  
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)].Freq;
            }
        }
        public ReadOnlyCollection<double> ReferenceCorrectionAmp
        {
            get
            { 

                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<int> ReferenceCorrectionRFBand
        {
            get
            {   
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)].RFBands;
            }
        }
        public ReadOnlyCollection<CorrectionCoefficient> ReferenceCalFileVector
        {
            get
            {
                // AsReadOnly wraps the list that is current at the time of the call. After a later
                // SetCalFileEntries on this component, the wrapper still shows the replaced list,
                // so callers should read it again after any rebuild.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }         
        }

        public CorrectionVectorComponents ReferenceComponent
        {
            get
            {
                // The component itself is returned, so callers can load or change the reference
                // data directly through its Set, Add and Remove methods.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)];
            }
        }
        #endregion Reference Correction

        #region Relative Amplitude Correction
        public ReadOnlyCollection<double> RelativeCorrectionFreq
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<double> RelativeCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)].Amp;
            }
        }

        public ReadOnlyCollection<int> RelativeCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RelativeCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RelativeComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)];
            }
        }
        #endregion Relative Amplitude Correction

        #region Secondary Reference Amplitude Correction
        public ReadOnlyCollection<double> SecondaryReferenceCorrectionFreq
        {
            get
            {
                // The true flag selects the secondary reference list, kept apart from the primary
                // one until MergeSecondaryAndPrimary folds it in.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true)].Freq;
            }
        }

        public ReadOnlyCollection<double> SecondaryReferenceCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true)].Amp;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> SecondaryReferenceCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents SecondaryReferenceComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true)];
            }
        }
        #endregion Secondary Reference Amplitude Correction

        #region Secondary Relative Amplitude Correction
        public ReadOnlyCollection<double> SecondaryRelativeCorrectionFreq
        {
            get
            {
                // Secondary relative data, stored under the Relative kind with the secondary flag
                // set.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true)].Freq;
            }
        }

        public ReadOnlyCollection<double> SecondaryRelativeCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true)].Amp;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> SecondaryRelativeCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents SecondaryRelativeComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true)];
            }
        }
        #endregion Secondary Relative Amplitude Correction

        #region Coupling Amplitude Correction
        public ReadOnlyCollection<double> CouplingCorrectionFreq
        {
            get
            {
                // Coupling data is added to the total by ContributeCouplingFactors during
                // CreateFlatnessCorrection and CreateRFPreselFlatnessCorrection.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<double> CouplingCorrectionAmp
        {
            get 
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType)].Amp;
            }
        }

        public ReadOnlyCollection<int> CouplingCorrectionBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> CouplingCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents CouplingComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType)];
            }
        }
        #endregion Coupling Amplitude Correction

        #region Port Amplitude Correction
        public ReadOnlyCollection<double> PortCorrectionFreq
        {
            get
            {
                // Port data is read by ContributePortFactors and tested for null in
                // CreateFlatnessCorrection.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType)].Freq;
            }
        }
        public ReadOnlyCollection<double> PortCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<int> PortCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> PortCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents PortCorrectionComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType)];
            }
        }
        #endregion Port Correction

        #region IF Path Amplitude Correction

        public ReadOnlyCollection<double> IFPathCorrectionFreq
        {
            get
            {
                // IF path data is passed as a second relative list next to the relative data in
                // both build methods, so its values are summed onto the total.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType)].Freq;
            }
        }
        public ReadOnlyCollection<double> IFPathCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<int> IFPathCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> IFPathCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents IFPathCorrectionComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType)];
            }
        }
        #endregion IF Path Correction

        #region Temperature Compensation
        public Dictionary<int, TemperatureCompensation> TempCompensation
        {
            get
            {
                // Returns the live dictionary. Its keys must be built with
                // BandPathHashKey.BuildMixingModePathHashKey, because the temperature lookups
                // below search it by that value.
                return m_TemperatureCompensation;
            }
        }
        #endregion Temperature Compensation

        #region Delta PAA Compensation
        public List<PAACompensationPointInformation> DeltaPAACompensation
        {
            get
            {
                return m_DeltaPAA;
            }
            set
            {
                // The setter accepts any list, null included. GetDeltPAACompensation checks for
                // null and empty before using it.
                m_DeltaPAA = value;
            }
        }
        #endregion Delta PAA Compensation

        #region Rf Preselector Compensation
        public ReadOnlyCollection<double> RFPreselThruPathCorrectionAmp
        {
            get
            {
                // Thru-path data is summed onto the total by ContributeRFPreselInputThroughFactors
                // in the RF preselector build, and ValidCorrectionVector checks its point count.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselThruPath, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<double> RFPreselThruPathCorrectionFreq
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselThruPath, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RFPreselThruPathCorrectionCalFiles
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselThruPath, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RFPreselThruPathComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselThruPath, m_MixingModeType)];
            }
        }

        public void SetAsRFPreselRadiatedPathCorrections(List<CorrectionCoefficient> coeffs = null)
        {
            // The key is built from the mixing mode at the time of the call, so the coefficients
            // are stored for that mode only.
            CorrectionVectorComponentKey key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType);
            CorrectionVectorComponents components = m_CorrectionVectors[key];
            // A null coeffs leaves the radiated band entries as they were. A list replaces them
            // with a sorted copy.
            SetComponentValues(components, coeffs);
        }
        public ReadOnlyCollection<double> RFPreselRadiatedBandCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType)].Amp;
            }
        }
        public ReadOnlyCollection<double> RFPreselRadiatedBandCorrectionFreq
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType)].Freq;
            }
        }
        public ReadOnlyCollection<int> RFPreselRadiatedBandCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RFPreselRadiatedBandCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RFPreselRadiatedBandCorrectionComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType)];
            }
        }

        public ReadOnlyCollection<double> RFPreselReferenceEAttenCorrectionFreq
        {
            get
            {
                // This reference EAtten data is used only by
                // ContributeRFPreselEAttenReferenceFactors.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<double> RFPreselReferenceEAttenCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType)].Amp;
            }
        }

        public ReadOnlyCollection<int> RFPreselReferenceEAttenCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RFPreselReferenceEAttenCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RFPreselReferenceEAttenComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType)];
            }
        }

        public ReadOnlyCollection<double> RFPreselRelativeEAttenCorrectionFreq
        {
            get
            {
                // Relative EAtten data is added during CreateRFPreselFlatnessCorrection with
                // InterpolateInnerRelativePointsOnly. Points already in the total there take only
                // exact frequency matches from it.
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<double> RFPreselRelativeEAttenCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType)].Amp;
            }
        }

        public ReadOnlyCollection<int> RFPreselRelativeEAttenCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RFPreselRelativeEAttenCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RFPreselRelativeEAttenComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType)];
            }
        }
        #endregion Rf Preselector Compensation

        #region RFIO Loopback Compensation

        public void SetAsRFIOLoopbackCorrections(List<CorrectionCoefficient> coeffs = null)
        {
            // Stores loopback coefficients for the current mode. CreateFlatnessCorrection adds
            // them to the total after every other step.
            CorrectionVectorComponentKey key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType);
            CorrectionVectorComponents components = m_CorrectionVectors[key];
            // Passing null leaves the existing loopback entries unchanged.
            SetComponentValues(components, coeffs);
        }

        public ReadOnlyCollection<double> RFIOLoopbackCorrectionFreq
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType)].Freq;
            }
        }

        public ReadOnlyCollection<double> RFIOLoopbackCorrectionAmp
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType)].Amp;
            }
        }

        public ReadOnlyCollection<int> RFIOLoopbackCorrectionRFBand
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType)].RFBands;
            }
        }

        public ReadOnlyCollection<CorrectionCoefficient> RFIOLoopbackCorrectionCalFileVector
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType)].CalFileEntries.AsReadOnly();
            }
        }

        public CorrectionVectorComponents RFIOLoopbackCorrectionComponent
        {
            get
            {
                return m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFIOLoopback, m_MixingModeType)];
            }
        }

        #endregion RFIO Loopback Compensation

        
        /// <summary>
        /// This property is used right now for CoupledRFNonPreselFullSpan.
        /// So it checks if Reference and Relative points exist and if they do is valid.
        /// For -2k paths that would be point at 2.1e9.
        /// 
        /// Everything else should always have RFPreselInput points
        /// </summary>
        public bool ValidCorrectionVector
        {
            get
            {
                bool valid = true;
                // The reference list needs at least two points for this check to pass. For
                // example, one reference point and no thru-path points give false.
                if (this.ReferenceCorrectionFreq != null)
                {
                    if (this.ReferenceCorrectionFreq.Count < 2)
                    {
                        valid = false;
                    }
                }
                else
                {
                    valid = false;
                }

                // More than two thru-path points make the vector valid even when the reference
                // data is too short.
                if (this.RFPreselThruPathCorrectionFreq != null)
                {
                    // For example, a single reference point with three thru-path points gives
                    // true, and two reference points with no thru-path points also give true.
                    if (this.RFPreselThruPathCorrectionFreq.Count > 2)
                    {
                        valid = true;
                    }
                }

                return valid;
            }
        }

        #region Mixing Properties
        public UserSweepTypeEnum MixingModeType
        {
            // Every mode that has ever been set is recorded once and is never removed.
            set
            {
                // The check keeps each mode in the list once, however often it is set again.
                if (!m_ActiveMixingModeTypes.Contains(value))
                {
                    m_ActiveMixingModeTypes.Add(value);
                }
                // Every accessor reads this field when it builds its key, so the new mode takes
                // effect on the next access.
                m_MixingModeType = value;
            }

            get
            {
                return m_MixingModeType;
            }
        }
        /// <summary>
        /// Return a list of all active mixing 
        /// correction vectors in play for this
        /// object
        /// </summary>
        public List<UserSweepTypeEnum> ActiveMixingModeTypes
        {
            get
            {
                // This is the live list. Adding to or removing from it changes what later reads
                // see, but it does not change which mode the accessors use.
                return m_ActiveMixingModeTypes;
            }
        }

        /// <summary>
        /// Returns Double.MaxValue when no component has any points. Freq[0] is the lowest
        /// frequency only because the entries are sorted.
        /// </summary>
        public double LowestFrequency()
        {
            double val = Double.MaxValue;
            if (m_CorrectionVectors != null)
            {
                // Every stored key is visited, whatever its kind, mixing mode or secondary flag,
                // so the result covers all modes and not just the current one.
                foreach (CorrectionVectorComponentKey key in m_CorrectionVectors.Keys)
                {
                    // Each key came from the collection being enumerated, so the indexer only
                    // reads here and never inserts a component while Keys is being walked.
                    if ((m_CorrectionVectors[key].Freq != null) && (m_CorrectionVectors[key].Freq.Count > 0))
                    {
                        double first = m_CorrectionVectors[key].Freq[0];
                        if (first < val)
                        {
                            val = first;
                        }
                    }
                }
            }
            return val;
        }

        #endregion Mixing Properties

        #region Amplitude Calculation

        /// <summary>
        /// The bit values are: CalculateReferenceCorr 9, OutsideReferencePointRangeExtendAbove 2,
        /// OutsideReferencePointRangeExtend 6, OutsideReferencePointRangeZeroedBelow 8,
        /// OutsideRelativePointRangeExtendAbove 16, OutsideRelativePointRangeExtend 34 and
        /// InterpolateInnerRelativePointsOnly 128. HasFlag is true only when every bit of the
        /// tested value is set.
        /// </summary>
        [Flags]
        public enum CorrectionBuildingAttributes
        {
            /// <summary>
            /// This value sets both bit 0 and bit 3, and bit 3 is
            /// OutsideReferencePointRangeZeroedBelow. Any HasFlag test for ZeroedBelow is therefore
            /// true whenever CalculateReferenceCorr is passed.
            /// </summary>
            CalculateReferenceCorr = 1 << 3 | 1 << 0,
            OutsideReferencePointRangeExtendAbove = 1 << 1,
            /// <summary>
            /// Value 6, which is bits 1 and 2. HasFlag(6) needs both bits, so flags of 11 (9 | 2)
            /// fail it because they lack bit 2.
            /// </summary>
            OutsideReferencePointRangeExtend = 1 << 2 | OutsideReferencePointRangeExtendAbove,
            OutsideReferencePointRangeZeroedBelow = 1 << 3,
            OutsideRelativePointRangeExtendAbove = 1 << 4,
            /// <summary>
            /// Value 34, which is bits 5 and 1. The coupling flags of 38 (6 | 34) contain both
            /// bits, so HasFlag(34) is true there.
            /// </summary>
            OutsideRelativePointRangeExtend = 1 << 5 | OutsideReferencePointRangeExtendAbove,
            InterpolateInnerRelativePointsOnly = 1 << 7
        }

        /// <summary>
        /// These values make up the kind part of each dictionary key. Total is the build result,
        /// and the others are source lists.
        /// </summary>
        public enum CorrectionVectorComponentType
        {
            Relative = 0,
            Reference = 1,
            Coupling = 2,
            Port = 3,
            IFPath = 4,
            RFIOLoopback = 5,
            RFPreselThruPath = 6,
            RFPreselRadiatedBand = 7,
            RFPreselRelativeEAtten = 8,
            RFPreselReferenceEAtten = 9,
            Total = 10
        }
 
        public void CreateFlatnessCorrection(IList<FreqRespBand> bands)
        {
            // Each getter tested here creates its component when it is missing, and a component's
            // entry list is set in its constructor and by SetCalFileEntries. Empty data therefore
            // still reaches the block, and GenerateCorrespondingAmplitudes returns early when the
            // reference list is empty.
            if ((ReferenceCorrectionFreq != null) && (ReferenceCorrectionAmp != null) &&
                (RelativeCorrectionFreq != null) && (RelativeCorrectionAmp != null) &&
                (SecondaryReferenceCorrectionFreq != null) && (SecondaryReferenceCorrectionAmp != null) &&
                (SecondaryRelativeCorrectionFreq != null) && (SecondaryRelativeCorrectionAmp != null) &&
                (CouplingCorrectionFreq != null) && (CouplingCorrectionAmp != null) &&
                (PortCorrectionFreq != null) && (PortCorrectionAmp != null) &&
                (IFPathCorrectionFreq != null) && (IFPathCorrectionAmp != null))
            {
                // The relative and IF path lists are passed together, so both are summed onto
                // every total point in one walk of the list.
                List<ReadOnlyCollection<CorrectionCoefficient>> relativePoints =
                    new List<ReadOnlyCollection<CorrectionCoefficient>>()
                    {
                        RelativeCalFileVector,
                        IFPathCorrectionCalFileVector
                    };
                // Flags are 11 (9 | 2). The total is rebuilt from the reference points. Points
                // below the reference range are set to 0 and get no relative values, because bit 8
                // is set. Points above the range take the highest reference value.
                GenerateCorrespondingAmplitudes(relativePoints,
                            CorrectionBuildingAttributes.CalculateReferenceCorr | CorrectionBuildingAttributes.OutsideReferencePointRangeExtendAbove);
                // The rebuild must come first, because it replaces the total list. Coupling and
                // port values are then added on top of the rebuilt list, and calling them before
                // it would lose their values.
                ContributeCouplingFactors();
                ContributePortFactors();
            }
            // The RFIO loopback step runs even when the main flatness data is missing. In that
            // case it adds its values to whatever total list already exists.
            if ((RFIOLoopbackCorrectionFreq != null) && (RFIOLoopbackCorrectionAmp != null))
            {
                // Loopback values are added last, as extra points and amplitudes on the total
                // built above.
                ContributeRFIOLoopbackToAmplitudes();
            }
        }

        /// <summary>
        /// Helper function - takes correction primary 
        /// and secondary items - does linar interpolation
        /// then merges so we now dont have these two moving
        /// components anymore.
        /// </summary>
        public void MergeSecondaryAndPrimary()
        {
            // When both primary lists are empty, the secondary lists are copied in directly and
            // not merged.
            if ((ReferenceCorrectionFreq.Count == 0) && (RelativeCorrectionFreq.Count == 0))
            {
                // SetCalFileEntries copies the secondary list into a new sorted list, so the
                // primary and secondary keys then hold separate lists of the same entries.
                this.m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType)].SetCalFileEntries(
                    this.m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true)].CalFileEntries);
                this.m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType)].SetCalFileEntries(
                    this.m_CorrectionVectors[new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true)].CalFileEntries);
            }
            else
            {
                // Reference and relative are merged separately, each primary with its own
                // secondary.
                TempMerge(new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType),
                          new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true));
                TempMerge(new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType),
                    new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true));
            }
        }

        private void TempMerge(CorrectionVectorComponentKey masterKey, CorrectionVectorComponentKey fromKey)
        {
            IEnumerable<CorrectionCoefficient> orig = this.m_CorrectionVectors[masterKey].CalFileEntries;
            // When the two lists hold points equal under EqualityComparer, Union keeps the first
            // one seen, which is the master's. Each frequency then gets one slot in totals.
            orig = orig.Union(this.m_CorrectionVectors[fromKey].CalFileEntries, CorrectionCoefficient.EqualityComparer);
            // Copies are made so the master and secondary lists stay untouched while the sums are
            // worked out. Entries that are equal under EqualityComparer appear only once.
            List<CorrectionCoefficient> totals = orig.Select(l => new CorrectionCoefficient(l)).ToList();
            // Sorting puts the merged points in order before SetCalFileEntries stores them. The
            // loop below does not depend on this order.
            totals.Sort();
            foreach (CorrectionCoefficient k in totals)
            {
                // Where a frequency is in both lists, their corrections are added. Where it is in
                // one list only, the other list is interpolated at that point. For example, master
                // 1.0 at 2e9 and secondary values of 0.2 and 0.4 on either side give 1.0 + 0.3 (if
                // linear) = 1.3.
                if (this.m_CorrectionVectors[masterKey].CalFileEntries.Contains(k) &&
                    this.m_CorrectionVectors[fromKey].CalFileEntries.Contains(k))
                {
                    int index = this.m_CorrectionVectors[masterKey].CalFileEntries.IndexOf(k);
                    int index2 = this.m_CorrectionVectors[fromKey].CalFileEntries.IndexOf(k);
                    // For a frequency found in both lists, the two stored corrections are summed
                    // with no interpolation, for example 1.0 + 0.2 = 1.2.
                    k.Correction = this.m_CorrectionVectors[masterKey][index].Correction +
                                   this.m_CorrectionVectors[fromKey][index2].Correction;
                }
                else if (this.m_CorrectionVectors[masterKey].CalFileEntries.Contains(k))
                {
                    int index = this.m_CorrectionVectors[masterKey].CalFileEntries.IndexOf(k);
                    // For a master-only point, the secondary list is evaluated at that point by
                    // the shared evaluator and added to the master correction.
                    k.Correction = this.m_CorrectionVectors[masterKey][index].Correction +
                                   m_Evaluator.DetermineValue(this.m_CorrectionVectors[fromKey].CalFileEntries, this.m_CorrectionVectors[masterKey][index]);
                }
                else if (this.m_CorrectionVectors[fromKey].CalFileEntries.Contains(k))
                {
                    // A secondary-only point is given a master value only up to the last master
                    // point. Above that it keeps just its own correction.
                    if ((m_CorrectionVectors[masterKey].Count > 0) && (k <= this.m_CorrectionVectors[masterKey].CalFileEntries[m_CorrectionVectors[masterKey].Count - 1]))
                    {
                        int index2 = this.m_CorrectionVectors[fromKey].CalFileEntries.IndexOf(k);
                        // The secondary point takes the master list evaluated at its position,
                        // plus its own correction.
                        k.Correction = this.m_CorrectionVectors[fromKey][index2].Correction +
                                               m_Evaluator.DetermineValue(this.m_CorrectionVectors[masterKey].CalFileEntries, this.m_CorrectionVectors[fromKey][index2]);
                    }
                    else
                    {
                        int index2 = this.m_CorrectionVectors[fromKey].CalFileEntries.IndexOf(k);
                        // Above the last master point, or with an empty master list, the secondary
                        // correction is copied as is.
                        k.Correction = this.m_CorrectionVectors[fromKey][index2].Correction;

                    }
                }
            }
            // Only the master key is replaced. The secondary entries stay in place.
            this.m_CorrectionVectors[masterKey].SetCalFileEntries(totals);
        }

        /// <summary>
        /// When -2k data is correcting - use this function 
        /// instead so preselector is not applied - and 2.1e9
        /// points will be those in inner integration range.
        /// 
        /// Always excludes Secondary points
        /// </summary>
        public void CreateRFPreselFlatnessCorrection()
        {
            if ((ReferenceCorrectionFreq != null) && (ReferenceCorrectionAmp != null) &&
                (RelativeCorrectionFreq != null) && (RelativeCorrectionAmp != null) &&
                (CouplingCorrectionFreq != null) && (CouplingCorrectionAmp != null) &&
                (RFPreselThruPathCorrectionFreq != null) && (RFPreselThruPathCorrectionAmp != null) &&
                (RFPreselRelativeEAttenCorrectionFreq != null) && (RFPreselRelativeEAttenCorrectionAmp != null))
            {
                // IFPath data is added as a relative list here as well, though the null check
                // above does not test it.
                List<ReadOnlyCollection<CorrectionCoefficient>> relativePoints =
                    new List<ReadOnlyCollection<CorrectionCoefficient>>()
                    {
                        RelativeCalFileVector,
                        IFPathCorrectionCalFileVector
                    };

                // Flags are 9. The total is rebuilt from the reference points. Points below the
                // reference range are set to 0 and skip the relative lists. Above the range the
                // ExtendAbove test fails, but the CalculateReferenceCorr test passes, so those
                // points take the highest reference value.
                GenerateCorrespondingAmplitudes(relativePoints, 
                            CorrectionBuildingAttributes.CalculateReferenceCorr);
                // Coupling, thru-path, relative EAtten and radiated band values are then added in
                // this order. Each call sums onto the total left by the one before, and a call can
                // append new frequency points.
                ContributeCouplingFactors();
                ContributeRFPreselInputThroughFactors();
                ContributeRFPreselEAttenRelativeFactors();
                ContributeRFPreselRBandCompensationFactors();
            }
        }

        #endregion Amplitude Calculation

        #region Interpolation Methods

        /// <summary>
        /// Recalculates combined list of all components
        /// This list is used when the sweep controller
        /// is being told to do a pa min set
        /// </summary>
        private void GenerateFrequencyList(List<ReadOnlyCollection<CorrectionCoefficient>> relativeList)
        {
            // The result holds each frequency once under EqualityComparer, and a reference point
            // wins over an equal relative point because it comes first in the union.
            IEnumerable<CorrectionCoefficient> fullList = this.ReferenceCalFileVector;

            foreach (ReadOnlyCollection<CorrectionCoefficient> roll in relativeList)
            {
                fullList = fullList.Union(roll, CorrectionCoefficient.EqualityComparer);
            }

            // SetFrequencyList sorts the union and replaces the total list for the current mode.
            SetFrequencyList(fullList);
        }

        /// <summary>
        /// Given other correction coefficients - 
        /// our reference data - we need to calculate 
        /// amplitude correction values for these values.
        /// 
        /// We are creating our roll out of three different
        /// lists. We can have reference points relative points
        /// and other points. Reference is added first then
        /// other , which contributes the new points and then
        /// the relative contributes as well to all points. 
        /// </summary>
        private void GenerateCorrespondingAmplitudes(List<ReadOnlyCollection<CorrectionCoefficient>> relativePoints,
                                 CorrectionBuildingAttributes flags)
        {
            // Nothing is built when no relative lists are given, or when the reference data is
            // empty while the total is meant to be rebuilt from it. The total list is then left as
            // it was.
            if (((ReferenceCorrectionFreq.Count == 0) && flags.HasFlag(CorrectionBuildingAttributes.CalculateReferenceCorr)) ||
                (relativePoints.Count == 0))
            {
                // An empty reference list with the rebuild flag would leave the total with nothing
                // to anchor to, so the method leaves the total unchanged instead.
                return;
            }

            CorrectionPoints referenceCorrectionPoints = null;
            IEnumerator<CorrectionPointEnumerator> refEnumerator = null;
            // With CalculateReferenceCorr the total list is first replaced by the reference
            // points, so every earlier contribution is thrown away. The reference enumerator is
            // then positioned on its first point.
            if (flags.HasFlag(CorrectionBuildingAttributes.CalculateReferenceCorr))
            {
                referenceCorrectionPoints = new CorrectionPoints(ReferenceCalFileVector, false);
                refEnumerator = referenceCorrectionPoints.GetEnumerator();
                // The total is replaced by the reference points, and the reference cursor is then
                // placed on its first point.
                SetFrequencyList(ReferenceCalFileVector);
                refEnumerator.MoveNext();
            }

            // When two relative lists hold an equal frequency, the union keeps the point from the
            // earlier list. Later lists still add their amplitudes during the walk below.
            IEnumerable<CorrectionCoefficient> fullList = relativePoints[0];
            for (int z = 1; z < relativePoints.Count; z++)
            {
                fullList = fullList.Union(relativePoints[z], CorrectionCoefficient.EqualityComparer);
            }

            // Only frequency points not already in the total list count as new. Only these new
            // points are appended with zero amplitude, and when the total is not rebuilt, only
            // these get a reference value interpolated from the existing totals.
            List<CorrectionCoefficient> relativeCoefficients = fullList.Where(p => !CorrectionEntries.Contains(p, CorrectionCoefficient.EqualityComparer)).ToList();
            // When the total is not rebuilt, the existing total entries act as the reference for
            // the new points. The true flag passed to CorrectionPoints marks this second use.
            if ((!flags.HasFlag(CorrectionBuildingAttributes.CalculateReferenceCorr)) && (relativeCoefficients.Count > 0))
            {
                // With no rebuild, the existing total entries serve as the reference for
                // interpolating the new points. They are read before the new points are appended.
                referenceCorrectionPoints = new CorrectionPoints(CorrectionEntries, true);
                refEnumerator = referenceCorrectionPoints.GetEnumerator();
                refEnumerator.MoveNext();
            }

            IEnumerable<CorrectionCoefficient> frequencies = relativeCoefficients.Select(p => new CorrectionCoefficient(p.Frequency, p.Band));
            // AddCalFileEntries sorts the appended points into the total. The cursor walk below
            // relies on this order.
            AppendFrequencyList(frequencies);

            List<IEnumerator<CorrectionPointEnumerator>> relativeEnumerators = new List<IEnumerator<CorrectionPointEnumerator>>();

            for (int z = 0; z < relativePoints.Count; z++)
            {
                // Empty lists get no cursor, so every cursor in relativeEnumerators already sits
                // on a point after its first MoveNext.
                if (relativePoints[z].Count != 0)
                {
                    CorrectionPoints relativeCorrectionPoints = new CorrectionPoints(relativePoints[z]);
                    IEnumerator<CorrectionPointEnumerator> relativeEnumerator = relativeCorrectionPoints.GetEnumerator();
                    relativeEnumerators.Add(relativeEnumerator);
                    relativeEnumerator.MoveNext();
                }
            }

            // CorrectionEntries is read again here, so it already includes the points appended
            // above. Each point then takes a reference value first, and the contribution of every
            // relative list is added on top of it.
            CorrectionPoints correctionPoints = new CorrectionPoints(CorrectionEntries, false);
            // The walk runs once in total-list order. The reference cursor and every relative
            // cursor only move forward, which works because the total and each source list are
            // sorted.
            foreach (CorrectionPointEnumerator e in correctionPoints)
            {
                // Old total points keep their amplitude unless the total is being rebuilt.
                // refEnumerator is null when the total is not rebuilt and nothing new was
                // appended, so the null check must stay behind the other condition.
                if ((flags.HasFlag(CorrectionBuildingAttributes.CalculateReferenceCorr) || relativeCoefficients.Contains(e.CoefficientPiece)) && (refEnumerator.Current != null))
                {
                    //ref point at same correction point just use it
                    if (e.CoefficientPiece == refEnumerator.Current.CoefficientPiece)
                    {
                        // An exact match copies the reference amplitude.
                        e.Amplitude = refEnumerator.Current.Amplitude;
                    }
                    else
                    {
                        CorrectionCoefficient belowFrequency = null;
                        // Points outside the reference range are not interpolated. Below the range
                        // they become zero or take the lowest reference value, and above it they
                        // take the highest reference value.
                        if (referenceCorrectionPoints.CheckCorrectionPointOutsideLimits(e.CoefficientPiece, out belowFrequency))
                        {

                            // When the point is reported outside the limits but no limit point is
                            // given, its amplitude is left as it is, and the relative lists below
                            // still add to it.
                            if (belowFrequency == null)
                            {

                            }
                            else if (e.Frequency < belowFrequency.Frequency)
                            {
                                // OutsideReferencePointRangeExtend includes the ExtendAbove bit,
                                // so HasFlag is true only when both bits are set. A caller that
                                // sets ExtendAbove alone still gets zero below the range.
                                if (!flags.HasFlag(CorrectionBuildingAttributes.OutsideReferencePointRangeExtend))
                                {
                                    e.Amplitude = 0;
                                    // With ZeroedBelow, the point also skips every relative
                                    // contribution, so it stays at exactly zero.
                                    if (flags.HasFlag(CorrectionBuildingAttributes.OutsideReferencePointRangeZeroedBelow))
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    // With ExtendBelow, which needs both bits of value 6, a point
                                    // below the range takes the lowest reference value. The
                                    // coupling call with flags 38 is one such case.
                                    e.Amplitude = belowFrequency.Correction;
                                }
                            }
                            else if (e.Frequency > belowFrequency.Frequency)
                            {
                                // CalculateReferenceCorr contains the ZeroedBelow bit, so the RFIO
                                // loopback call passes this test as well and extends above the
                                // range.
                                if (flags.HasFlag(CorrectionBuildingAttributes.OutsideReferencePointRangeExtendAbove) ||
                                    flags.HasFlag(CorrectionBuildingAttributes.CalculateReferenceCorr))
                                {
                                    // For example, with reference points ending at (3e9, 0.8), a
                                    // total point at 4e9 gets 0.8 under flags 11, 9 or 10.
                                    e.Amplitude = belowFrequency.Correction;
                                }
                                else
                                {
                                    // Under flags 16, the thru-path and radiated band calls, a new
                                    // point above the existing totals gets 0 here, before its own
                                    // relative value is added.
                                    e.Amplitude = 0;
                                }
                            }
                        }
                        else
                        {
                            while((refEnumerator.Current.CoefficientPiece < e.CoefficientPiece) && refEnumerator.MoveNext()) ;

                            // Once the reference cursor has moved to the first reference point not
                            // below this one, the point either matches it exactly or lies between
                            // it and the point before.
                            if (e.CoefficientPiece == refEnumerator.Current.CoefficientPiece)
                            {
                                e.Amplitude = refEnumerator.Current.Amplitude;
                            }
                            else
                            {
                                // Between two reference points the value comes from AmplitudeAt on
                                // the cursor's point, evaluated at this frequency.
                                e.Amplitude = refEnumerator.Current.AmplitudeAt(e.Frequency);
                            }
                        }

                    }
                }

                // Every relative list keeps its own forward-only cursor. The amplitudes from all
                // lists are summed onto each point.
                foreach (IEnumerator<CorrectionPointEnumerator> extraCorr in relativeEnumerators)
                {
                    // An exact match on the relative cursor adds that amplitude without moving the
                    // cursor.
                    if (e.CoefficientPiece == extraCorr.Current.CoefficientPiece)
                    {
                        e.Amplitude += extraCorr.Current.Amplitude;
                    }
                    else
                    {
                        while ((extraCorr.Current.Band < e.Band) && extraCorr.MoveNext()) ;

                        // A point below the first entry of its band receives that first value only
                        // with OutsideRelativePointRangeExtend. Otherwise this list adds nothing,
                        // and the continue moves on to the next list.
                        if ((e.CoefficientPiece < extraCorr.Current.CoefficientPiece) && extraCorr.Current.IsFirstOfBand)
                        {
                            // OutsideRelativePointRangeExtend also carries the reference
                            // ExtendAbove bit, bit 1. The coupling call sets both, so the test
                            // passes there.
                            if ((e.Band == extraCorr.Current.Band) && (flags.HasFlag(CorrectionBuildingAttributes.OutsideRelativePointRangeExtend)))
                            {
                                // For example, with coupling data for band 2 starting at (1.5e9,
                                // 0.3), a band 2 total point at 1.2e9 gets +0.3 under flags 38.
                                e.Amplitude += extraCorr.Current.Amplitude;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else if ((e.CoefficientPiece > extraCorr.Current.CoefficientPiece) && extraCorr.Current.IsLastOfBand)
                        {
                            // A point above the last entry of its band is extended only when
                            // OutsideRelativePointRangeExtendAbove is set.
                            if ((e.Band == extraCorr.Current.Band) && (flags.HasFlag(CorrectionBuildingAttributes.OutsideRelativePointRangeExtendAbove)))
                            {
                                // The thru-path and radiated band calls pass 16, so total points
                                // above the last point of a band in their list still receive that
                                // last value.
                                e.Amplitude += extraCorr.Current.Amplitude;
                            }
                            else
                            {
                                continue;
                            }
                        }
                        else
                        {
                            while ((extraCorr.Current.CoefficientPiece < e.CoefficientPiece) && extraCorr.MoveNext()) ;

                            // At this stage the cursor sits on the first relative point not below
                            // this one, so the point either matches it or lies between two
                            // relative points.
                            if (e.Frequency == extraCorr.Current.Frequency)
                            {
                                e.Amplitude += extraCorr.Current.Amplitude;
                            }
                            else
                            {
                                // With InterpolateInnerRelativePointsOnly, points that were
                                // already in the total list take only exact-frequency matches and
                                // are never given interpolated values.
                                if (flags.HasFlag(CorrectionBuildingAttributes.InterpolateInnerRelativePointsOnly) && (!relativeCoefficients.Contains(e.CoefficientPiece)))
                                {
                                    // This list adds nothing to this point. The loop moves on to
                                    // the next relative list, and the amplitude keeps its earlier
                                    // contributions.
                                    continue;
                                }

                                // Between two relative points, the value interpolated by
                                // AmplitudeAt is added to the amplitude the point already has.
                                e.Amplitude += extraCorr.Current.AmplitudeAt(e.Frequency);
                            }
                        }

                    }
                }

            }
        }

        private void ContributeCouplingFactors()
        {
            // Coupling is skipped when its values are all zero or empty, because adding zeros
            // would change nothing. It is also skipped when there is no total to add to.
            if ((!IsReferenceStateCouplingFactors()) && (CorrectionEntries.Count > 0))
            {
                // Flags 38: the total is not rebuilt. New coupling-only points take the nearest
                // existing total value outside its range, or an interpolated one inside it, and
                // coupling values are extended to both ends of each band.
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { CouplingCalFileVector },
                    CorrectionBuildingAttributes.OutsideReferencePointRangeExtend | CorrectionBuildingAttributes.OutsideRelativePointRangeExtend);
            }
        }

        private void ContributePortFactors()
        {
            // A Count is never below zero, so port factors are never added here.
            if (this.PortCorrectionCalFileVector.Count < 0)
            {
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { PortCorrectionCalFileVector },
                    CorrectionBuildingAttributes.OutsideReferencePointRangeExtendAbove);
            }
        }

        /// <summary>
        /// Assumes points all have amplitude of zero
        /// </summary>
        private void ContributeRFPreselInputThroughFactors()
        {
            // Flags 16: new thru-path points get a reference value from the existing totals. Below
            // those totals they get 0 but still receive their thru-path value, because bit 8 is
            // not set.
            if (RFPreselThruPathCorrectionCalFiles.Count > 0)
            {
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { RFPreselThruPathCorrectionCalFiles },
                    CorrectionBuildingAttributes.OutsideRelativePointRangeExtendAbove);
            }
        }

        private void ContributeRFPreselEAttenReferenceFactors()
        {
            if (CorrectionEntries.Count > 0)
            {
                // Flags 134: points outside the existing total range take the nearest total value.
                // Points that were already in the total take EAtten values only at exact frequency
                // matches.
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { RFPreselReferenceEAttenCorrectionCalFileVector },
                    CorrectionBuildingAttributes.OutsideReferencePointRangeExtend | CorrectionBuildingAttributes.InterpolateInnerRelativePointsOnly);
            }
        }

        private void ContributeRFPreselEAttenRelativeFactors()
        {
            if (CorrectionEntries.Count > 0)
            {
                // Same flags as the reference EAtten call. Only new points, or exact frequency
                // matches, receive relative EAtten values.
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { RFPreselRelativeEAttenCorrectionCalFileVector },
                    CorrectionBuildingAttributes.OutsideReferencePointRangeExtend | CorrectionBuildingAttributes.InterpolateInnerRelativePointsOnly);
            }
        }

        private void ContributeRFPreselRBandCompensationFactors()
        {
            if (RFPreselRadiatedBandCorrectionCalFileVector.Count > 0)
            {
                // Flags 16, as in the thru-path call. Radiated band values extend above the last
                // point of each band but not below the first.
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { RFPreselRadiatedBandCorrectionCalFileVector },
                    CorrectionBuildingAttributes.OutsideRelativePointRangeExtendAbove);
            }
        }

        private void ContributeRFIOLoopbackToAmplitudes()
        {
            if (RFIOLoopbackCorrectionCalFileVector.Count > 0)
            {
                // Flags 10: HasFlag(9) is false, so the total is not rebuilt. New points below the
                // existing totals are set to 0 and skip the loopback value. Points above them take
                // the highest total value.
                GenerateCorrespondingAmplitudes(new List<ReadOnlyCollection<CorrectionCoefficient>>() { RFIOLoopbackCorrectionCalFileVector },
                    CorrectionBuildingAttributes.OutsideReferencePointRangeExtendAbove | CorrectionBuildingAttributes.OutsideReferencePointRangeZeroedBelow);
            }
        }

        /// <summary>
        /// The coupling data counts as the reference state when it is empty or all its values
        /// are zero. After sorting, only the lowest and highest values are checked, so it is in
        /// that state only when both ends are zero.
        /// </summary>
        private bool IsReferenceStateCouplingFactors()
        {
            List<double> listCopy = new List<double>(CouplingCorrectionAmp);
            // The copy is sorted so that its first and last items are the minimum and maximum
            // amplitudes. CouplingCorrectionAmp itself stays in frequency order.
            listCopy.Sort();
            if (listCopy.Count == 0)
            {
                return true;
            }

            if ((listCopy[listCopy.Count - 1] != 0) || (listCopy[0] != 0))
            {
                return false;
            }
            return true;
        }

        private TemperatureCompensation FindTempComp(int band)
        {

            TemperatureCompensation temp = null;
            // TryGetValue returns false for a missing band key, and the method returns null.
            if (m_TemperatureCompensation.TryGetValue(band, out temp))
            {
                return temp;
            }


            return null;
        }

        public ReadOnlyCollection<CorrectionCoefficient> GetCalFileVector(FlatnessCorrFactors flatnessType)
        {
            // Any value not listed in the switch leaves key null, and the method then returns null
            // instead of a list.
            CorrectionVectorComponentKey key = null;
            switch (flatnessType)
            {
                case FlatnessCorrFactors.CouplingData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Coupling, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.IFPath:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.IFPath, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.PortData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Port, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.ReferenceData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.RelativeData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.RFPreselRBandCompensationData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRadiatedBand, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.RFPreselRefEAttenData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselReferenceEAtten, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.RFPreselRelEAttenData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselRelativeEAtten, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.RFPreselThruPathData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.RFPreselThruPath, m_MixingModeType);
                    break;
                case FlatnessCorrFactors.SecondaryReferenceData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Reference, m_MixingModeType, true);
                    break;
                case FlatnessCorrFactors.SecondaryRelativeData:
                    key = new CorrectionVectorComponentKey(CorrectionVectorComponentType.Relative, m_MixingModeType, true);
                    break;
            }
            if (key != null)
            {
                // The lookup creates the component if it is missing. A known value therefore
                // always returns a read-only list, which may be empty.
                return m_CorrectionVectors[key].CalFileEntries.AsReadOnly();
            }
            return null;
        }

        #endregion Interpolation Methods

        /// <summary>
        /// This is just a helper function
        /// to show you how to use the above set of 
        /// functions to traverse the correction data
        /// and print out a string.
        /// </summary>
        public  override String ToString()
        {
            // This reads the total list for the current mixing mode only.
            if (CorrectionEntries.Count == 0)
            {
                return "No Calculated Compensations";
            }
            StringBuilder retVal = new StringBuilder();
            foreach (CorrectionCoefficient corrCo in CorrectionEntries)
            {
                // Each line is the frequency, a tab and the correction, followed by a carriage
                // return and line feed.
                retVal.Append(String.Format("{0}: \t{1} \r\n", corrCo.Frequency, corrCo.Correction));
            }
            return retVal.ToString();
        }

        public double GetTemperatureSlopeCompensation(double currentTemp, double freq, MixFreqBandRouteSelectEnum band, bool PAAflag, UserSweepTypeEnum mixingMode)
        {
            double totalCorr = 0.0;
            // Temperature data is looked up by a key made from the band and the mixing mode.
            // Returns 0 when there is no data for that key.
            int bandKey = BandPathHashKey.BuildMixingModePathHashKey(band, mixingMode);
            TemperatureCompensation tempComp = FindTempComp(bandKey);
            if (tempComp != null)
            {
                if (PAAflag)
                {
                    // The PAA flag selects the PAA form of the slope calculation on the same
                    // temperature record.
                    totalCorr = tempComp.CalculateTemperatureSlopeCompensationPAA(currentTemp, freq);
                }
                else
                {
                    totalCorr = tempComp.CalculateTemperatureSlopeCompensation(currentTemp, freq);
                }
            }
            return totalCorr;
        }

        /// <summary>
        /// I am assuming these are fairly small
        /// and we don't want to be applying a lot of 
        /// corrections throughout our entire sweep. 
        /// </summary>
        public double GetDeltPAACompensation(double freq, MixFreqBandRouteSelectEnum band)
        {
            double totalCorr = 0.0;
            PathModelOptions options = PathModelOptions.Instance;
            if ((m_DeltaPAA != null) && ( m_DeltaPAA.Count > 0 ))
            {
                double freqBefore; 
                double freqAfter;
                double ampBefore;
                double ampAfter;

                // Points whose Band equals the numeric value of the band argument are collected in
                // their stored order.
                List<PAACompensationPointInformation> deltaPAABandPoints = new List<PAACompensationPointInformation>();

                for (int i = 0; i < m_DeltaPAA.Count; i++)
                {
                    if ((m_DeltaPAA[i].Band == (int)band))
                    {
                        deltaPAABandPoints.Add(m_DeltaPAA[i]);
                    }
                }

                // The band points are taken in their stored order, so the clamping and
                // interpolation need m_DeltaPAA to be sorted by frequency within each band. Below
                // the first point and above the last, the end value is used. For example, points
                // (1e9, 0.2) and (2e9, 0.4) give 0.3 at 1.5e9. A band with no points returns 0.
                for (int i = 0; i < deltaPAABandPoints.Count; i++)
                {
                    // These two end checks compare against the first and last band points, so they
                    // repeat on every pass. In practice the first pass returns from here whenever
                    // freq lies outside the band's range.
                    if ((deltaPAABandPoints[0].Frequency > freq))
                    {
                        totalCorr = deltaPAABandPoints[0].AmplitudeDelta;
                        return totalCorr;
                    }
                    if ((deltaPAABandPoints[deltaPAABandPoints.Count - 1].Frequency < freq))
                    {
                        totalCorr = deltaPAABandPoints[deltaPAABandPoints.Count - 1].AmplitudeDelta;
                        return totalCorr;
                    }
                    // A frequency that equals a stored point returns that point's value with no
                    // interpolation.
                    if (deltaPAABandPoints[i].Frequency == freq)
                    {
                        totalCorr = deltaPAABandPoints[i].AmplitudeDelta;
                        return totalCorr;
                    }
                    // This case is reached only when freq lies strictly inside the band's range,
                    // so there is a later point to pair with at i + 1.
                    if ((deltaPAABandPoints[i].Frequency < freq) &&
                        (deltaPAABandPoints[i + 1].Frequency > freq))
                    {
                        freqBefore = deltaPAABandPoints[i].Frequency;
                        freqAfter = deltaPAABandPoints[i + 1].Frequency;
                        ampBefore = deltaPAABandPoints[i].AmplitudeDelta;
                        ampAfter = deltaPAABandPoints[i + 1].AmplitudeDelta;

                        double slope = (ampAfter - ampBefore) / (freqAfter - freqBefore);
                        double corr = (freq - freqBefore) * slope + ampBefore;
                        totalCorr = corr;
                        return (totalCorr);
                    }
                }
            }
            return totalCorr;
        }

        public double GetTemperatureOffsetCompensation(double currentTemp, MixFreqBandRouteSelectEnum band, bool PAAflag, UserSweepTypeEnum mixingMode)
        {
            double totalCorr = 0.0;
            // The key is built the same way as in the slope lookup, so both read the same
            // temperature record for a band and mode.
            int bandKey = BandPathHashKey.BuildMixingModePathHashKey(band, mixingMode);
            TemperatureCompensation tempComp = FindTempComp(bandKey);
            if (tempComp != null)
            {
                if (PAAflag)
                {
                    totalCorr = tempComp.CalculateTemperatureOffsetCompensationPAA(currentTemp);
                }
                else
                {
                    totalCorr = tempComp.CalculateTemperatureOffsetCompensation(currentTemp);
                }
            }
            return totalCorr;
        }

        public override bool Equals(object peer)
        {
            // An exact type match is required, so a subclass instance never equals a
            // CorrectionVector.
            if ((peer == null) || (GetType() != peer.GetType()))
            {
                return false;
            }

            CorrectionVector other = peer as CorrectionVector;

            // Only the total entries are compared, for the current mixing mode. Frequency and
            // correction must match within 0.0001 and the band must match exactly.
            bool valid = (this.CorrectionEntries.Count == other.CorrectionEntries.Count);
            if (!valid)
            {
                return false;
            }
            for (int i = 0; i < this.CorrectionEntries.Count; i++)
            {
                // Entries are compared by index, so the order matters. For example, 1.00005
                // against 1.0 passes, and 1.0002 against 1.0 fails.
                valid = (Math.Abs(CorrectionEntries[i].Frequency - other.CorrectionEntries[i].Frequency) < 0.0001);
                valid &= (Math.Abs(CorrectionEntries[i].Correction - other.CorrectionEntries[i].Correction) < 0.0001);
                valid &= (CorrectionEntries[i].Band == other.CorrectionEntries[i].Band);
                if (!valid)
                {
                    return false;
                }
            }
            return true;
        }

        public override int GetHashCode()
        {
            // Band is left out of the hash, but Equals still compares it. Vectors that differ only
            // in band therefore hash alike, which is allowed.
            int retVal = this.CorrectionEntries.Count.GetHashCode();
            for (int i = 0; i < this.CorrectionEntries.Count; i++)
            {
                // The values are rounded to 4 decimals so that nearly equal vectors tend to hash
                // alike. Values near a rounding boundary can still hash differently.
                retVal ^= Math.Round(CorrectionEntries[i].Frequency, 4).GetHashCode();
                retVal ^= Math.Round(CorrectionEntries[i].Correction, 4).GetHashCode();
            }
            return retVal;
        }

        #region Private Members
        /// <summary>
        /// The evaluator is used only by TempMerge.
        /// </summary>
        private FreqRespUtility m_Evaluator;
        /// <summary>
        /// Keyed by the value from BandPathHashKey.BuildMixingModePathHashKey. Only FindTempComp
        /// reads it.
        /// </summary>
        private Dictionary<int,TemperatureCompensation> m_TemperatureCompensation;
        /// <summary>
        /// Delta PAA points for all bands are kept in one list, and GetDeltPAACompensation filters
        /// them by band.
        /// </summary>
        private List<PAACompensationPointInformation> m_DeltaPAA;
        private CorrectionVectorDictionary m_CorrectionVectors;
        /// <summary>
        /// Every per-kind accessor builds its key from this mode.
        /// </summary>
        private UserSweepTypeEnum m_MixingModeType;
        /// <summary>
        /// Filled by the MixingModeType setter, and never cleared.
        /// </summary>
        private List<UserSweepTypeEnum> m_ActiveMixingModeTypes;

        #endregion Private Members

    }
}
