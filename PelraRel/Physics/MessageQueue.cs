using System.Collections;
using System.Threading;

namespace PelraRel.Physics
{
    /// <summary>
    /// All reads and writes to the underlying Queue go through m_lock; the event stays set while
    /// items remain so waiting receivers wake.
    /// </summary>
    public class MessageQueue : Queue
    {
        //Declare Event
        protected ManualResetEvent m_objectAvailable;

        //lock object for synchronization
        protected readonly object m_lock = new object();

        //Keep track of the object which is processing in physics processor 
        private object m_current;

        public MessageQueue()
        {
            m_objectAvailable = new ManualResetEvent(false);
        }

        //Send to first in queue
        public void SendToFront(IPhysicsParameters requestToProcess)
        {
            lock (m_lock)
            {
                // Copies the current items aside so the new request can be enqueued first and the
                // old order appended after it.
                Queue queueBuffer = new Queue();

                IEnumerator queueEnumerator = GetEnumerator();
                while (queueEnumerator.MoveNext())
                {
                    queueBuffer.Enqueue(queueEnumerator.Current);
                }

                base.Clear();
                Enqueue(requestToProcess);

                IEnumerator queueBufferEnumerator = queueBuffer.GetEnumerator();
                while (queueBufferEnumerator.MoveNext())
                {
                    Enqueue(queueBufferEnumerator.Current);
                }
                
                // Signals under the lock so a waiting Receive wakes once the request is in place.
                m_objectAvailable.Set();
            }
        }

        //Send to back of queue
        public void Send(IPhysicsParameters requestToProcess)
        {
            lock (m_lock)
            {
                Enqueue(requestToProcess);
                m_objectAvailable.Set();
            }            
        }

        public object Receive()
        {
            return Receive(-1);
        }

        public object Receive(int msTimeout)
        {
            object request = null;

            // A timeout of -1 waits indefinitely; on timeout null is returned and nothing is
            // dequeued.
            if (!m_objectAvailable.WaitOne(msTimeout, false)) return request;

            lock (m_lock)
            {
                // The event may be set with an empty queue (after Clear or Pulse), so a wakeup can
                // still yield null.
                if (Count > 0)
                {
                    request = Dequeue();
                }

                // The event is reset only once the queue is drained, so later Receive calls do not
                // block while items remain.
                if (Count == 0)
                {
                    m_objectAvailable.Reset();
                }

                // Records the dequeued request, or null, as the one now executing so FindAndRemove
                // can abort it.
                m_current = request;
            }
            return request;
        }

        public object FindAndRemove(IPhysicsParameters requestToRemove, ref bool isExecuting)
        {
            object removedRequest = null;

            // Default behavior.
            isExecuting = false;

            lock (m_lock)
            {
                // A null request removes nothing and leaves isExecuting false.
                if (requestToRemove == null) return null;

                // check if current guys is the one that needs to be removed   
                PhysicsParameters currentParam = m_current as PhysicsParameters;
                // The executing request is matched by Guid first; when it matches, the queue is
                // not searched.
                if (currentParam != null && currentParam.Guid == requestToRemove.Guid)
                {
                    // We should set the Abort flag true so that this request will not been executed if m_CurrentAbortHandler is not update yet.                    
                    currentParam.AbortRequested = true;
                    removedRequest = currentParam;

                    // Important - This triggers the client to issue an abort and properly clean things up
                    isExecuting = true;
                    m_current = null;
                }
                else
                {
                    Queue queueBuffer = new Queue();

                    IEnumerator queueEnumerator = GetEnumerator();

                    while (queueEnumerator.MoveNext())
                    {
                        IPhysicsParameters param = queueEnumerator.Current as IPhysicsParameters;
                        // Every queued item is cast to IPhysicsParameters; all duplicates with the
                        // same Guid are removed and flagged, and the last one is returned.
                        if (param.Guid != requestToRemove.Guid)
                        {
                            queueBuffer.Enqueue(queueEnumerator.Current);
                        }
                        else
                        {
                            param.AbortRequested = true;
                            removedRequest = param;
                        }
                    }
                    base.Clear();
                    // The rebuilt queue keeps the remaining requests in their original order.
                    TrimToSize();

                    IEnumerator queueBufferEnumerator = queueBuffer.GetEnumerator();

                    while (queueBufferEnumerator.MoveNext())
                    {
                        Enqueue(queueBufferEnumerator.Current);
                    }
                }
            }

            return removedRequest;
        }


        /// <summary>
        /// Clears the queue and sets the event signaled state
        /// </summary>
        public override void Clear()
        {
            // Setting the event before clearing releases any receiver blocked with an infinite
            // timeout; it then gets null.
            m_objectAvailable.Set();

            lock (m_lock)
            {
                base.Clear();
            }            
        }

        /// <summary>
        /// Thread safe way to clear the current parameter being executed.
        /// Used by physics processor to nullify the current parameter after processing it.
        /// </summary>
        public void ClearCurrent()
        {
            lock (m_lock)
            {
                m_current = null;
            }
        }

        //Pulse to release thread if waiting for infinite timeout
        public void Pulse()
        {
            // Sets the event without adding an item, so a blocked Receive returns null.
            m_objectAvailable.Set();
        }
    }
}
