/*
 * Keeps one value of type T for every band in MixFreqBandRouteSelectEnum, and fills them all at
 * construction so that a lookup by any defined band finds a key. Values are read and written by
 * band or by int, set all at once by Initialize, and listed in value order by SortedList. The int
 * indexer sends any undefined number to the InvalidBand entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /*****************************************************************************************/
    /// <summary>
    /// Example usages:
    /// * create a dictionary of doubles
    /// RFBandDictionary<double> aBand = new RFBandDictionary<double>();
    /// aBand[MixFreqBandRouteSelectEnum.RFBand0] = 27.0;
    /// aBand[MixFreqBandRouteSelectEnum.UWBand1] = 65.0;
    /// * create a dictionary of enums
    /// public enum RFPreselectorBwEnum                (RFPreselectorBwEnum is a "system" IComparable type)
    ///{
    ///        NoPreselector,
    ///        NarrowBW,
    ///        WideBW,
    ///        Count
    ///}
    /// 
    /// RFBandDictionary<RFPreselectorBwEnum> preselector = new RFBandDictionary<RFPreselectorBwEnum>();
    /// preselector[MixFreqBandRouteSelectEnum.RFBand2] = RFPreselectorBwEnum.NoPreselector;
    /// preselector[MixFreqBandRouteSelectEnum.RFBand1] = RFPreselectorBwEnum.WideBW;
    /// 
    /// </summary>
    /*****************************************************************************************/
    public class RFBandDictionary<T> where T: IComparable
    {
        Dictionary<MixFreqBandRouteSelectEnum, T> m_Dictionary;

        /*****************************************************************************************/
        public RFBandDictionary()
        {
            // GetValues gives one entry per declared name, so a value with alias names appears
            // more than once.
            System.Array board = Enum.GetValues(typeof(MixFreqBandRouteSelectEnum));
            m_Dictionary = new Dictionary<MixFreqBandRouteSelectEnum, T>(board.Length);
            foreach (MixFreqBandRouteSelectEnum wi in board)
            {
                // This skips repeated alias values, because Add throws on a key that is already
                // present.
                if (m_Dictionary.ContainsKey(wi) == false)
                {
                    // default(T) is 0.0 for double, the zero value for an enum, and null for a
                    // reference type.
                    m_Dictionary.Add(wi, default(T));
                }
            }
        }

        /*****************************************************************************************/
        public T this[MixFreqBandRouteSelectEnum which]
        {
            get
            {
                // Every defined band is a key, but a band cast from an undefined number is not,
                // and reading it throws KeyNotFoundException.
                return m_Dictionary[which];
            }
            set
            {
                m_Dictionary[which] = value;
            }
        }

        /*****************************************************************************************/
        public T this[int which]
        {
            get
            {
                MixFreqBandRouteSelectEnum tmp;
                // The check keeps undefined numbers away from the dictionary. For example, a
                // number outside the enum reads InvalidBand's value, so all bad numbers share that
                // one slot.
                if (Enum.IsDefined(typeof(MixFreqBandRouteSelectEnum), which))
                {
                    tmp = (MixFreqBandRouteSelectEnum)which;
                    return m_Dictionary[tmp];
                }
                else
                {
                    return m_Dictionary[MixFreqBandRouteSelectEnum.InvalidBand];
                }
            }
            set
            {
                MixFreqBandRouteSelectEnum tmp;
                if (Enum.IsDefined(typeof(MixFreqBandRouteSelectEnum), which))
                {
                    tmp = (MixFreqBandRouteSelectEnum)which;
                    m_Dictionary[tmp] = value;
                }
                else
                {
                    m_Dictionary[MixFreqBandRouteSelectEnum.InvalidBand] = value;
                }
            }
        }

        /*****************************************************************************************/
        public void Initialize(T value)
        {
            System.Array board = Enum.GetValues(typeof(MixFreqBandRouteSelectEnum));

            foreach (MixFreqBandRouteSelectEnum wi in board)
            {
                // Assigning through the indexer overwrites each existing key, and repeated alias
                // values just write the same key again.
                m_Dictionary[wi] = value;
            }
        }


        /*****************************************************************************************/
        public List<KeyValuePair<MixFreqBandRouteSelectEnum, T>> SortedList()
        {

            // Sorting a copy leaves the dictionary untouched. List.Sort is not stable, so bands
            // with equal values may come out in any order.
            List<KeyValuePair<MixFreqBandRouteSelectEnum, T>> myList = m_Dictionary.ToList<KeyValuePair<MixFreqBandRouteSelectEnum, T>>();
            //  sorts on the value
            myList.Sort((p1, p2) => p1.Value.CompareTo(p2.Value));
            return myList;
        }

    }
}
