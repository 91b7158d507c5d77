/*
 * Lazily caches doubles from a BasicCalFile by index: a miss in GetValue falls back to the base
 * class and stores the result, and PreCache seeds entries without overwriting existing ones.
 */
using System;
using System.Collections.Generic;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CalFileSparseArray : CalFileBasicArray
    {
        private BasicCalFile.ItemChangedEventHandler m_evHandler;
        private Dictionary<int, double> m_cache = new Dictionary<int,double>();

        public CalFileSparseArray(BasicCalFile calFileIn)
            :base(calFileIn)
        {
            m_evHandler = new BasicCalFile.ItemChangedEventHandler(ValueChangeCallback);
            _calFile.ItemChanged += m_evHandler;
        }

        public override void DisconnectCalFile()
        {
            if (m_evHandler != null)
            {
                _calFile.ItemChanged -= m_evHandler;
                // Cached values are kept after this, but stop tracking changes in the cal file.
                m_evHandler = null;
            }
        }

        public void PreCache(Dictionary<int, double> seed)
        {
            foreach (KeyValuePair<int, double> pair in seed)
            {
                if (!m_cache.ContainsKey(pair.Key))
                    m_cache.Add(pair.Key, pair.Value);
            }
        }

        public override double GetValue(int index)
        {
            double value;
            bool found = m_cache.TryGetValue(index, out value);
            if (!found)
            {
                value = base.GetValue(index);
                m_cache.Add(index, value);
            }
            return value;
        }

        private void ValueChangeCallback(object sender, CalFileChangedEventArgs e)
        {
            // Only indices already cached are updated; others are read fresh from the base class
            // on their first GetValue.
            if(m_cache.ContainsKey(e.Index))
                m_cache[e.Index]=e.Value;
        }
        
    }
}
