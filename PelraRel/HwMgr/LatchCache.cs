using Cypress_USB_LIB;
using System.Collections.Generic;
using System.Linq;

namespace HwMgr
{
    /// <summary>
    /// Shared single instance that collects outgoing send data and hands it to the endpoint manager
    /// in one batch instead of line by line.
    /// </summary>
    public class LatchCache
    {
        /// <summary>
        /// Singleton implementation
        /// </summary>
        private static LatchCache m_latchCache;
        /// <summary>
        /// Stays null until PointManager is set; until then sendAAllData does nothing and data
        /// keeps accumulating.
        /// </summary>
        private EndPointManager m_endPointManager;
        private List<SendDataStruct> m_lstSendDataSt = new List<SendDataStruct>();

        /// <summary>
        /// Property for EndPointManager
        /// </summary>
        public EndPointManager PointManager
        {
            set { m_endPointManager = value; }
        }
          /// <summary>
        /// Singleton
        /// </summary>
        public static LatchCache Instance
        {
            get
            {
                if (m_latchCache == null)
                {
                    // Double-checked lock so only one instance is created when several threads
                    // first read Instance together.
                    lock (obj)
                    {
                        if (m_latchCache == null)
                        {
                            m_latchCache = new LatchCache();
                        }
                    }
                }
                return m_latchCache;
            }
        }

        /// <summary>
        /// Method for adding send data
        /// </summary>
        /// <param name="sendData"></param>
        public void addSendData(SendDataStruct sendData)
        {
            //add to local list..  (try to avoid read line by line)

            m_lstSendDataSt.Add(sendData);
        }
        
        /// <summary>
        /// Method for send all data from the cache list
        /// </summary>
        public void sendAAllData()
        {
            // Without an endpoint manager the cached data is kept, not dropped, so a later call
            // can still send it.
            if (m_endPointManager != null)
            {
                // set all data to the endPointManager cache
                m_endPointManager.setListLatches(m_lstSendDataSt);

                // clear cache
                m_lstSendDataSt.Clear();
            }
        }
        
        /// <summary>
        /// Method for clearing cache list
        /// </summary>
        public void clearAllData()
        {
            // Discards queued data without sending it.
            m_lstSendDataSt.Clear();
        }


        private static object obj = new object();
    }
}
