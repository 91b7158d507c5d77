using System;
using System.Collections.Generic;


namespace HADS
{
    /// <summary>
    /// A dictionary holding at most Capacity entries; adding to a full cache drops the least
    /// recently used entry. A successful TryGetValue counts as a use. Thread safe.
    /// </summary>
    public class LruCache<TKey, TValue>
    {
        private readonly int m_Capacity;
        private readonly Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>> m_Map;
        private readonly LinkedList<KeyValuePair<TKey, TValue>> m_Order;   // most recent first
        private readonly object m_Lock = new object();

        public LruCache(int capacity)
        {
            if (capacity < 1)
                throw new ArgumentOutOfRangeException("capacity");
            m_Capacity = capacity;
            m_Map = new Dictionary<TKey, LinkedListNode<KeyValuePair<TKey, TValue>>>();
            m_Order = new LinkedList<KeyValuePair<TKey, TValue>>();
        }

        public int Capacity
        {
            get { return m_Capacity; }
        }

        public int Count
        {
            get { lock (m_Lock) { return m_Map.Count; } }
        }

        public bool TryGetValue(TKey key, out TValue value)
        {
            lock (m_Lock)
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node;
                if (m_Map.TryGetValue(key, out node))
                {
                    m_Order.Remove(node);
                    m_Order.AddFirst(node);
                    value = node.Value.Value;
                    return true;
                }
                value = default(TValue);
                return false;
            }
        }

        /// <summary>
        /// Adds the entry, or replaces the value of an existing key, as the most recent entry.
        /// </summary>
        public void Add(TKey key, TValue value)
        {
            lock (m_Lock)
            {
                LinkedListNode<KeyValuePair<TKey, TValue>> node;
                if (m_Map.TryGetValue(key, out node))
                {
                    m_Order.Remove(node);
                    m_Map.Remove(key);
                }
                else if (m_Map.Count >= m_Capacity)
                {
                    LinkedListNode<KeyValuePair<TKey, TValue>> oldest = m_Order.Last;
                    m_Order.RemoveLast();
                    m_Map.Remove(oldest.Value.Key);
                }
                m_Map[key] = m_Order.AddFirst(new KeyValuePair<TKey, TValue>(key, value));
            }
        }

        public void Clear()
        {
            lock (m_Lock)
            {
                m_Map.Clear();
                m_Order.Clear();
            }
        }
    }
}
