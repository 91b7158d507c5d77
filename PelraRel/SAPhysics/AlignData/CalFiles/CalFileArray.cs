/*
 * Wraps a BasicCalFile with a fixed-size cache of doubles filled at construction, which
 * ItemChanged events keep current. Indexes at or beyond the cache size are read from the file on
 * every call.
 */
using System;
using System.Linq;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CalFileArray : CalFileBasicArray
    {
        public CalFileArray(BasicCalFile calFileIn, int size)
            :base(calFileIn)
        {
            // The delegate is stored so DisconnectCalFile can unsubscribe the same instance.
            // Subscription happens before the cache is filled.
            m_evHandler = new BasicCalFile.ItemChangedEventHandler(ValueChangeCallback);
            _calFile.ItemChanged += m_evHandler;

            // The cache is filled from the file here and then kept current through ItemChanged.
            m_cache = new double[size];
            for (int i = 0; i < size; i++)
                m_cache[i] = _calFile.GetValue(i);
        }


        public override void DisconnectCalFile()
        {
            // The null check makes a second call a no-op. After disconnecting, cached entries no
            // longer follow changes in the file.
            if (m_evHandler != null)
            {
                _calFile.ItemChanged -= m_evHandler;
                m_evHandler = null;
            }
        }


        public override double GetValue(int index)
        {
            double value;

            // With a size of 4, index 2 comes from the cache, while index 6 is fetched from
            // _calFile each time.
            if (index < m_cache.Length)
                value = m_cache[index];
            else
                value = _calFile.GetValue(index);

            return (value);
        }


        private void ValueChangeCallback(object sender, CalFileChangedEventArgs e)
        {
            // Changes to indexes outside the cache are ignored, since GetValue reads those indexes
            // from the file anyway.
            if (e.Index < m_cache.Length)
                m_cache[e.Index] = e.Value;
        }


        private BasicCalFile.ItemChangedEventHandler m_evHandler;
        private double[]                              m_cache;
    }
}
