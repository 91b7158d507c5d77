using System;
using System.Collections.Generic;
using System.Linq;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Array view holding every row of a BasicCalFile, read once at construction and kept current
    /// through the file's ItemChanged event (a change at a new index adds it). indices lists the
    /// file's indices in ascending order.
    /// </summary>
    public class CalFileSmartArray : CalFileBasicArray
    {
        private BasicCalFile.ItemChangedEventHandler m_evHandler;
        private SortedDictionary<int, double> m_cache;

        public CalFileSmartArray(BasicCalFile calFileIn)
            : base(calFileIn)
        {
            m_cache = new SortedDictionary<int, double>(_calFile.GetTable());
            m_evHandler = new BasicCalFile.ItemChangedEventHandler(ValueChangeCallback);
            _calFile.ItemChanged += m_evHandler;
        }

        public int[] indices
        {
            get { return m_cache.Keys.ToArray(); }
        }

        public override double GetValue(int index)
        {
            double value;
            if (!m_cache.TryGetValue(index, out value))
                value = base.GetValue(index);
            return value;
        }

        public override void DisconnectCalFile()
        {
            if (m_evHandler != null)
            {
                _calFile.ItemChanged -= m_evHandler;
                m_evHandler = null;
            }
        }

        private void ValueChangeCallback(object sender, CalFileChangedEventArgs e)
        {
            m_cache[e.Index] = e.Value;
        }
    }
}
