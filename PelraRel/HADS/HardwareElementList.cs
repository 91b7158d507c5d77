/*
 * Stores values grouped by key prefix. A key ending in an underscore and digits, such as "Adc_2",
 * is filed under "Adc" with suffix "2", while any other key keeps its full text and gets the
 * suffix "*". Add, Remove and Contains all split keys through SplitKey. Get also accepts a bare
 * group name and then picks one entry of that group. Count is a running tally kept by Add, Remove
 * and Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace HADS
{
    public class HardwareElementList<T> : IEnumerable<T>
    {
        /// <summary>
        /// Maps each prefix to its entries in insertion order; a group's list stays in the
        /// dictionary even after Remove empties it.
        /// </summary>
        Dictionary<string, List<KeyValuePair<string, T>>> m_HardwareElements;
        Regex m_SplitRegex;
        /// <summary>
        /// Not derived from the lists, so it is right only while every change goes through Add,
        /// Remove or Clear.
        /// </summary>
        uint m_NumberOfEntries;

        public HardwareElementList() 
        {
            m_HardwareElements = new Dictionary<string, List<KeyValuePair<string, T>>>();
            // The prefix is greedy, so "a_b_12" splits into "a_b" and "12"; only trailing digits
            // count as a suffix, so "a_" and "a_x" do not match.
            m_SplitRegex = new Regex(@"(?<prefix>.+)_(?<suffix>\d+)$", RegexOptions.IgnoreCase);
            m_NumberOfEntries = 0;
        }

        public uint Count
        {
            get { return m_NumberOfEntries; }
        }

        /// <summary>
        /// Duplicates are kept: adding the same key twice stores two entries and counts two, and a
        /// later Get or Remove finds the first of them.
        /// </summary>
        public void Add(string key, T value)
        {
            string[] keyParts = SplitKey(key);

            List<KeyValuePair<string, T>> kvList;
            m_HardwareElements.TryGetValue(keyParts[0], out kvList);
            if (kvList != null)
            {
                kvList.Add(new KeyValuePair<string, T>(keyParts[1], value));
                ++m_NumberOfEntries;
            }
            else
            {
                List<KeyValuePair<string, T>> newKVList = new List<KeyValuePair<string,T>>();
                newKVList.Add(new KeyValuePair<string, T>(keyParts[1], value));
                m_HardwareElements.Add(keyParts[0], newKVList);
                ++m_NumberOfEntries;
            }
        }

        /// <summary>
        /// Removes only the first entry with the exact suffix and returns whether one was found;
        /// for a key without a numeric suffix it looks for an entry stored with "*".
        /// </summary>
        public bool Remove(string key)
        {
            bool removed = false;

            string[] keyParts = SplitKey(key);
            List<KeyValuePair<string, T>> kvList;
            m_HardwareElements.TryGetValue(keyParts[0], out kvList);
            if (kvList != null)
            {
                foreach (KeyValuePair<string, T> element in kvList)
                {
                    if (string.Equals(element.Key, keyParts[1]))
                    {
                        kvList.Remove(element);
                        --m_NumberOfEntries;
                        removed = true;
                        // Leaving the loop right after the list changes is required, because
                        // continuing a foreach over a modified List throws.
                        break;
                    }
                }
            }

            return removed;
        }

        public void Clear()
        {
            m_HardwareElements.Clear();
            m_NumberOfEntries = 0;
        }

        /// <summary>
        /// Returns default(T) when nothing matches; a key with a numeric suffix gets only the entry
        /// with that exact suffix and never a fallback.
        /// </summary>
        public T Get(string key, string defaultSuffix)
        {
            T reference = default(T);

            string[] keyParts = new string[2];
            string lowestStr = null;

            List<KeyValuePair<string, T>> kvList;
            // The whole key is tried as a group name first, so "Adc" selects a group for a
            // wildcard pick, while "Adc_2" falls through to splitting.
            m_HardwareElements.TryGetValue(key, out kvList);
            if (kvList != null)
            {
                keyParts[0] = key;
                keyParts[1] = "*";
            }
            else
            {
                keyParts = SplitKey(key);
                m_HardwareElements.TryGetValue(keyParts[0], out kvList);
            }

            if (kvList != null)
            {
                // Wildcard pick in list order: an entry stored with "*" or with defaultSuffix ends
                // the search, and otherwise the entry whose suffix sorts lowest as a string wins.
                // With suffixes "3", "10" and "2" and no default, "10" wins because strings
                // compare character by character; with defaultSuffix "2", the "2" entry wins.
                if (string.Compare(keyParts[1], "*") == 0)
                {
                    foreach (KeyValuePair<string, T> element in kvList)
                    {
                        string str = element.Key;
                        if (string.Compare(str, keyParts[1]) == 0)
                        {
                            reference = element.Value;
                            break;
                        }
                        else if (defaultSuffix != null && string.Compare(str, defaultSuffix) == 0)
                        {
                            reference = element.Value;
                            break;
                        }
                        else if (lowestStr == null)
                        {
                            lowestStr = str;
                            reference = element.Value;
                        }
                        else if (string.Compare(str, lowestStr) < 0)
                        {
                            lowestStr = str;
                            reference = element.Value;
                        }
                    }
                }
                else
                {
                    foreach (KeyValuePair<string, T> element in kvList)
                    {
                        string str = element.Key;
                        if (string.Compare(str, keyParts[1]) == 0)
                        {
                            reference = element.Value;
                            break;
                        }
                    }
                }
            }

            return reference;
        }

        /// <summary>
        /// Takes a group name as it is, without splitting, and returns a new list of its values in
        /// insertion order; an unknown name gives null and an emptied group gives an empty list.
        /// </summary>
        public List<T> GetList(string name)
        {
            List<KeyValuePair<string, T>> kvList;
            m_HardwareElements.TryGetValue(name, out kvList);
            if (kvList != null)
            {
                List<T> objectList = new List<T>();
                foreach (KeyValuePair<string, T> element in kvList)
                {
                    objectList.Add(element.Value);
                }

                return objectList;
            }

            return null;
        }

        /// <summary>
        /// Unlike Get, a bare name is not a wildcard here: Contains("Adc") is true only for an
        /// entry added as "Adc" itself, not for one added as "Adc_1".
        /// </summary>
        public bool Contains(string key)
        {
            bool found = false;

            string[] keyParts = SplitKey(key);
            List<KeyValuePair<string, T>> kvList;
            m_HardwareElements.TryGetValue(keyParts[0], out kvList);
            if (kvList != null)
            {
                foreach (KeyValuePair<string, T> element in kvList)
                {
                    if (keyParts[1].Equals(element.Key))
                    {
                        found = true;
                        break;
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Copies the entire HardwareElementList to a compatible one-dimensional Array,
        /// starting at the specified index of the target array.
        /// </summary>
        /// <param name="array">The Array object to which HardwareElementList will be copied. 
        /// This array acts as a destination array for elements copied from HardwareElementList.</param>
        /// <param name="arrayIndex">The index at which copying begins in array.</param>
        public void CopyTo(Array array, int arrayIndex)
        {
            // Copies each group in dictionary order and each group's entries in insertion order;
            // Array.SetValue throws once arrayIndex passes the end of array, after earlier
            // elements are already written.
            foreach (KeyValuePair<string, List<KeyValuePair<string, T>>> outerPair in m_HardwareElements)
            {
                foreach (KeyValuePair<string, T> innerPair in outerPair.Value)
                {
                    array.SetValue(innerPair.Value, arrayIndex++);
                }
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (KeyValuePair<string, List<KeyValuePair<string, T>>> outerPair in m_HardwareElements)
            {
                foreach (KeyValuePair<string, T> innerPair in outerPair.Value)
                {
                    yield return innerPair.Value;
                }                
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        /// <summary>
        /// Always returns two parts, prefix then suffix, with "*" as the suffix when the key has no
        /// underscore-and-digits ending.
        /// </summary>
        private string[] SplitKey(string key)
        {
            string[] keyParts = new string[2];
            Match match = m_SplitRegex.Match(key);
            if (match.Success)
            {
                keyParts[0] = match.Result(@"${prefix}");
                keyParts[1] = match.Result(@"${suffix}");
            }
            else
            {
                keyParts[0] = key;
                keyParts[1] = "*";
            }

            return keyParts;
        }
    }
}
