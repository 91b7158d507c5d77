/*
 * Runs capture playback and filter requests one at a time, holding later requests in a FIFO queue
 * until the one in flight ends. Enqueue launches a request at once when nothing is running and
 * otherwise queues it. LaunchRequest points the shared client buffer, spectrogram buffer and
 * marshaller at that request, hooks its Complete and AbortComplete events, and starts a one-shot
 * 2000 ms timeout before calling Process. The event handlers unhook the events, then launch the
 * next queued request or mark the queue idle. The timer only records that the request overran. One
 * lock object guards all this shared state.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.CapturePlayback;
using PelraRel.SAPhysics.DataMarshalling;
using CompleteEventHandler = PelraRel.SAPhysics.CapturePlayback.CompleteEventHandler;
using EventShim = PelraRel.SAPhysics.CapturePlayback.EventShim;
using System.Threading;
using System.IO;
using PelraRel.SAPhysics.RealTimeSA;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Collections;

namespace windowsTest
{
    public class CapturePlaybackQueue
    {
        /// <summary>
        /// Held by Enqueue, by the event handlers and by the timer callback, which runs on a
        /// thread-pool thread, so only one of them changes the queue, idle flag, current request or
        /// state at a time.
        /// </summary>
        private object m_LockObject = new object();

        /// <summary>
        /// Describes one job: either a playback over a channel, start position and length, or a
        /// filter operation that carries no range.
        /// </summary>
        private class PlaybackInfo
        {
            private int m_Channel;
            private int m_Position;
            private int m_Length;
            private CapturePlaybackRequest m_Request;
            private OperationEnum m_Operation;

            public PlaybackInfo(CapturePlaybackRequest request, int channel, int position, int length)
            {
                m_Channel = channel;
                m_Position = position;
                m_Length = length;
                m_Request = request;
                m_Operation = OperationEnum.kPlayback;
            }

            /// <summary>
            /// Filter jobs use zero channel, position and length, so launching one sets the buffer
            /// range and the slice count to zero.
            /// </summary>
            public PlaybackInfo(CapturePlaybackRequest request)
            {
                m_Request = request;
                m_Channel = 0;
                m_Position = 0;
                m_Length = 0;
                m_Operation = OperationEnum.kFilter;
            }


            public int Channel
            {
                get
                {
                    return m_Channel;
                }
            }

            public int Position
            {
                get
                {
                    return m_Position;
                }
            }

            public int Length
            {
                get
                {
                    return m_Length;
                }
            }

            public CapturePlaybackRequest Request
            {
                get
                {
                    return m_Request;
                }
            }

            public OperationEnum Operation
            {
                get
                {
                    return m_Operation;
                }
            }
        }

        /// <summary>
        /// Kept as a reference type so the timer callback and the event handlers read and update
        /// the same per-request object.
        /// </summary>
        private class PlaybackState
        {
            /// <summary>
            /// Running is set at launch. TimedOut is set only by the timer, and only from Running.
            /// Completed is set when Complete arrives while still Running. Finished is set when
            /// Complete arrives after a timeout.
            /// </summary>
            public enum CurrentState
            {
                Idle,
                Running,
                Completed,
                TimedOut,
                Finished
            }

            private CurrentState m_State;

            public PlaybackState()
            {
                m_State = CurrentState.Idle;
            }

            public CurrentState State
            {
                get
                {
                    return m_State;
                }
                set
                {
                    m_State = value;
                }
            }
        }

        private Guid m_CaptureResourceHandle;
        private Guid m_CaptureID;

        private ClientSideBuffer m_ClientBuffer;
        private DataMarshallingObject m_DataMarshaller;
        private SpectrogramPlaybackBuffer m_SpectrogramPlaybackBuffer;
        

        /// <summary>
        /// Requests waiting while another is in flight; the event handlers launch them in arrival
        /// order.
        /// </summary>
        private Queue<PlaybackInfo> m_PlaybackQueue;

        /// <summary>
        /// True only when no request is in flight. Enqueue clears it on launch, and the event
        /// handlers set it when they find the queue empty.
        /// </summary>
        private bool m_Idle;

        /// <summary>
        /// The delegate instances are kept so the same ones added to the request's events can be
        /// removed again when it ends.
        /// </summary>
        private CompleteEventHandler m_PlaybackComplete;
        private AbortCompleteEventHandler m_AbortComplete;

        /// <summary>
        /// The request in flight; set at launch and nulled when its completion or abort is handled.
        /// </summary>
        private PlaybackInfo m_CurrentPlaybackRequest;

        private Timer m_RequestTimer;

        private PlaybackState m_CurrentState;

        public CapturePlaybackQueue(ClientSideBuffer clientBuffer, DataMarshallingObject dataMarshaller, SpectrogramPlaybackBuffer spectrogramPlaybackBuffer)
        {
            m_ClientBuffer = clientBuffer;
            m_SpectrogramPlaybackBuffer = spectrogramPlaybackBuffer;
            m_DataMarshaller = dataMarshaller;
            m_PlaybackQueue = new Queue<PlaybackInfo>();
            m_Idle = true;
        }

        /// <summary>
        /// Read by LaunchRequest when a request starts, not when it is queued, so a new value also
        /// applies to requests already waiting in the queue.
        /// </summary>
        public Guid CaptureResourceHandle
        {
            get
            {
                return m_CaptureResourceHandle;
            }
            set
            {
                m_CaptureResourceHandle = value;
            }
        }

        public Guid CaptureID
        {
            get
            {
                return m_CaptureID;
            }
            set
            {
                m_CaptureID = value;
            }
        }

        /// <summary>
        /// Queues a playback of the given length, starting at the given position on the given
        /// channel.
        /// </summary>
        public void EnQueue(CapturePlaybackRequest request, int channel, int position, int length)
        {
            Enqueue(new PlaybackInfo(request, channel, position, length));
        }

        /// <summary>
        /// Queues a filter operation, which runs without a channel or range.
        /// </summary>
        public void EnQueue(CapturePlaybackRequest request)
        {
            Enqueue(new PlaybackInfo(request));
        }

        /// <summary>
        /// The first request after an idle period skips the queue and launches directly; later ones
        /// wait in FIFO order.
        /// </summary>
        private void Enqueue(PlaybackInfo info)
        {
            lock(m_LockObject)
            { 
                if (m_Idle)
                {
                    m_Idle = false;
                    LaunchRequest(info);
                }
                else
                {
                    m_PlaybackQueue.Enqueue(info);
                }
            }
        }

        /// <summary>
        /// Always runs with the lock held, whether it is called from Enqueue or from an event
        /// handler, because it rewrites the shared buffers and fields for each request.
        /// </summary>
        private void LaunchRequest(PlaybackInfo info)
        {
            //Set up the required markers so the CapturePlaybackRequest will work
            info.Request.Offset = info.Position;
            info.Request.Length = info.Length;
            m_ClientBuffer.DataLength = info.Length;
            m_ClientBuffer.DataOffset = info.Position;
            m_ClientBuffer.Channel = info.Channel;
            // The slice count equals the request length; a length of 512 sets 512 slices.
            m_SpectrogramPlaybackBuffer.NumSlices = (uint)info.Length;

            // Each launch removes buffer 0 and adds the client buffer again, so one marshaller is
            // reused for every request.
            m_DataMarshaller.RemoveBuffer(0);

            m_DataMarshaller.AddBuffer(m_ClientBuffer);

            //Set up the markers so the request knows what kind of data we are looking for (complex)
            //and to Marshall the data using the ClientSideBuffer object
            info.Request.ResourceHandle = m_CaptureResourceHandle;
            info.Request.CaptureID = CaptureID;
            m_ClientBuffer.CaptureID = CaptureID;
            info.Request.Operation = info.Operation;
            info.Request.DataMarshallingObject = m_DataMarshaller;
            info.Request.DataFormat = DataFormatEnum.ftComplex;

            //Create the Complete event to use later
            m_PlaybackComplete = EventShim.Create(PlaybackComplete);
            info.Request.Complete += m_PlaybackComplete;

            m_AbortComplete = PhysicsResultShim.Create(new AbortCompleteEventHandler(AbortComplete));
            info.Request.AbortComplete += m_AbortComplete;

            m_CurrentPlaybackRequest = info;

            // A new state object and its timer are made before Process, so a completion raised
            // during Process finds this request's state and timer.
            m_CurrentState = new PlaybackState();
            m_CurrentState.State = PlaybackState.CurrentState.Running;

            // Fires once after 2000 ms with no period. It receives this request's own state
            // object, so a timer left from an earlier request can only change that earlier state.
            m_RequestTimer = new Timer(RequestTimeout, m_CurrentState, 2000, Timeout.Infinite);

            //Launch the request
            info.Request.Process();
        }

        /// <summary>
        /// After unhooking, advances the queue when the request ended normally (Running) or after a
        /// timeout (TimedOut). It does nothing further in any other state.
        /// </summary>
        private void PlaybackComplete(object sender, object args)
        {
            lock(m_LockObject)
            {
                m_CurrentPlaybackRequest.Request.Complete -= m_PlaybackComplete;
                m_CurrentPlaybackRequest.Request.AbortComplete -= m_AbortComplete;
                m_CurrentPlaybackRequest = null;
                // Running means the timer has not fired, so it is disposed. For example, a request
                // done in 300 ms moves from Running to Completed, and a timer callback already
                // under way finds Completed and changes nothing.
                if (m_CurrentState.State == PlaybackState.CurrentState.Running)
                {
                    m_RequestTimer.Dispose();
                    m_CurrentState.State = PlaybackState.CurrentState.Completed;
                    if (m_PlaybackQueue.Count > 0)
                    {
                        LaunchRequest(m_PlaybackQueue.Dequeue());
                    }
                    else
                    {
                        m_Idle = true;
                    }
                }
                else if (m_CurrentState.State == PlaybackState.CurrentState.TimedOut)
                {
                    m_CurrentState.State = PlaybackState.CurrentState.Finished;
                    if (m_PlaybackQueue.Count > 0)
                    {
                        LaunchRequest(m_PlaybackQueue.Dequeue());
                    }
                    else
                    {
                        m_Idle = true;
                    }
                }
            }
        }

        /// <summary>
        /// Acts only when the abort result carries an empty information array and the timer has
        /// already marked the request TimedOut. In that case it releases the request, drops the
        /// timer and moves to the next queued request.
        /// </summary>
        private void AbortComplete(object sender, object args)
        {
            PhysicsResultEventArgs result = args as PhysicsResultEventArgs;
            if (result.ResultInformation.Length == 0)
            {
                lock (m_LockObject)
                {
                    if (m_CurrentState.State == PlaybackState.CurrentState.TimedOut)
                    {
                        if (m_CurrentPlaybackRequest != null)
                        {
                            m_CurrentPlaybackRequest.Request.Complete -= m_PlaybackComplete;
                            m_CurrentPlaybackRequest.Request.AbortComplete -= m_AbortComplete;
                            m_CurrentPlaybackRequest = null;
                        }
                        m_RequestTimer.Dispose();
                        m_RequestTimer = null;
                        if (m_PlaybackQueue.Count > 0)
                        {
                            LaunchRequest(m_PlaybackQueue.Dequeue());
                        }
                        else
                        {
                            m_Idle = true;
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Only marks a running request TimedOut. It does not abort the request or advance the
        /// queue; that waits for Complete or AbortComplete.
        /// </summary>
        private void RequestTimeout(object state)
        {
            PlaybackState playbackState = state as PlaybackState;

            lock(m_LockObject)
            {
                // A request already Completed keeps its state, so a timer that fires just after
                // completion changes nothing.
                if (playbackState.State == PlaybackState.CurrentState.Running)
                {
                    playbackState.State = PlaybackState.CurrentState.TimedOut;
                }
            }
        }
    }
}
