/*
 * Caches CheckSumCalFile rows by integer index, filling entries lazily in GetValue or in bulk
 * through PreCache. It stays current through the cal file's ItemChanged event from construction
 * until DisconnectCalFile. The indexer turns a row whose RowFound is false into an
 * IndexOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CalFileSmartCheckSumArray : CalFileBaseArray
    {
        /// <summary>
        /// Kept so DisconnectCalFile detaches the same delegate; null marks the array as
        /// disconnected, making repeat calls do nothing.
        /// </summary>
        private CheckSumCalFile.ItemChangedEventHandler m_evHandler;
        Dictionary<int, CheckSumCalFile.CalRow> m_Cache;

        public CalFileSmartCheckSumArray(CheckSumCalFile inCalFile)
            : base(inCalFile)
        {
            m_evHandler = new CheckSumCalFile.ItemChangedEventHandler(SmartItemChanged);
            _calFile.ItemChanged += m_evHandler;
            m_Cache = new Dictionary<int, CheckSumCalFile.CalRow>();
        }

        public override void DisconnectCalFile()
        {
            if (m_evHandler != null)
            {
                _calFile.ItemChanged -= m_evHandler;
                m_evHandler = null;
                // Cleared because, once detached, cached rows would no longer follow changes in
                // the cal file.
                m_Cache.Clear();
            }
        }

        public virtual CheckSumCalFile.CalRow this[int index]
        {
            get
            {
                CheckSumCalFile.CalRow row = GetValue(index);
                if (row.RowFound == false)
                    throw new IndexOutOfRangeException("Index was not found in the cal file");
                return row;
            }
        }

        public virtual CheckSumCalFile.CalRow GetValue(int index)
        {
            CheckSumCalFile.CalRow row;
            if (!m_Cache.TryGetValue(index, out row))
            {
                // Rows whose RowFound is false are cached too, so a missing index is asked of the
                // cal file only once.
                CheckSumCalFile.CalRow temp = _calFile.GetRow(index);
                m_Cache.Add(index, temp);
                return temp;
            }

            return row;
        }

        public void PreCache()
        {
            if (m_Cache.Count > 0)
                m_Cache.Clear();

            // Replaces the whole cache with the cal file's table, dropping rows fetched earlier.
            foreach (KeyValuePair<int, CheckSumCalFile.CalRow> pair in _calFile.GetTable())
            {
                m_Cache.Add(pair.Key, pair.Value);
            }
        }

        public int[] indices
        {
            get
            {
                // Lists only indices cached so far, not every row the cal file may hold.
                return m_Cache.Keys.ToArray();
            }
        }

        private void SmartItemChanged(object sender, CheckSumCalFileChangedEventArgs e)
        {
            int index = e.Index;
            CheckSumCalFile.CalRow row = e.Value;

            if (m_Cache.ContainsKey(index))
            {
                if (m_Cache[index] != row)
                {
                    m_Cache.Remove(index);
                    m_Cache.Add(index,row);
                }
            }
            else
            {
                m_Cache.Add(index, row);
            }
        }

    }
}
