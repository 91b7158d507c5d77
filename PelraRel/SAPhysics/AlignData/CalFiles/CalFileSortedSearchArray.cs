using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Fixed-size copy of the file values, filled by change events. Searches use only the leading
    /// strictly increasing run.
    /// </summary>
    public class CalFileSortedSearchArray : CalFileBasicArray
    {
        private BasicCalFile.ItemChangedEventHandler m_evHandler;
        private double[] m_cache;
        private int m_maxSortSize = 0;

        public CalFileSortedSearchArray(BasicCalFile calFileIn, int size)
            : base(calFileIn)
        {
            m_evHandler = new BasicCalFile.ItemChangedEventHandler(ValueChangeCallback);
            _calFile.ItemChanged += m_evHandler;
            // size caps the copy; changes at an index of size or above are ignored.
            m_cache = new double[size];
        }

        public override void DisconnectCalFile()
        {
            if (m_evHandler != null)
            {
                _calFile.ItemChanged -= m_evHandler;
                m_evHandler = null;
            }
        }

        public int MaxSortSize
        {
            get { return m_maxSortSize; }
        }

        public override double GetValue(int index)
        {
            // Reads the copy, not the file; an index that was never reported still holds 0.0.
            return m_cache[index];
        }

        public int BinarySearch(double value)
        {
            // A negative result is the complement of the insertion point within the sorted run.
            return
                Array.BinarySearch<double>(m_cache, 0, m_maxSortSize, value);
        }
        /// <summary>
        /// Find the nearest index using interpolation.
        /// </summary>
        /// <param name="value">The target value</param>
        /// <returns>Returns index of the target value or value between indices.  If searched
        /// for value is out of bounds of cached values, returns the nearest bound
        /// of the sorted range.</returns>
        public double BinarySearchNearestIndex(double value)
        {
            double returnIndex = 0;
            int index = BinarySearch(value);
            if (index < 0)
            {
                index = ~index; //not a matching value, find the interpolate index.
                // Before any change arrives, the run is empty and this returns -1.
                if (index >= m_maxSortSize)
                {
                    return m_maxSortSize - 1; //Searched for value was greater than any value in the cache
                }
                else if (index == 0)
                {
                    return 0; //Searched for valud was less than any value in teh cache.
                }
                else //The return index will be between indices
                {
                    // E.g. cache {10, 20, 40} and value 25: insertion point 2, indexMinus 1,
                    // fraction 5/20, result 1.25.
                    int indexMinus = 0;
                    double fraction = 0.0;
                    indexMinus = index - 1;
                    double minus = m_cache[indexMinus];
                    double diff = m_cache[index] - minus;
                    double remainder = value - minus;
                    fraction = (diff != 0) ?
                        remainder / diff : 1;

                    return indexMinus + fraction;
                }

            }
            else
            {
                returnIndex = index;
                return returnIndex;
            }
        }
        private void ValueChangeCallback(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index < m_cache.Length)
            {
                m_cache[e.Index] = e.Value;
                // Rescans the whole array on every change.
                m_maxSortSize = FindMaxSortedSize();
            }
        }

        /// <summary>
        /// Iterates through teh cached list until the value in the array
        /// is not greater than the previous value. Based on theassumption that the stored
        /// points are ordered from left to right, we are looking for a
        /// change from increasing freq to decreasing freq point.  At that 
        /// point we can no longer look at data with a binary search. 
        /// </summary>
        private int FindMaxSortedSize()
        {
            // The result counts the leading strictly increasing values and is at least 1. An equal
            // value ends the run, so {1, 3, 3, 5} gives 2.
            int sortSize = 0;
            double prevValue = m_cache[0];

            for (int i = 1; i < m_cache.Length; i++)
            {
                double currValue = m_cache[i];
                if (currValue <= prevValue)
                    break;
                sortSize = i;
                prevValue = currValue;
            }

            return sortSize + 1;
        }
    }
}
