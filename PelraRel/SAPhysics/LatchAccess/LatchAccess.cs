/*
 * Reads and writes named latches and their lock states through a remote LatchAccessRequest, and
 * turns its asynchronous Complete event into blocking calls. Each public operation clears the
 * request, records the latch name, fills one input, calls Process and waits on an AutoResetEvent.
 * The completed handler copies the result into the shared fields m_Value, m_JumboValue, m_Locked
 * and m_ExceptionString and then sets that event. CheckForErrors then throws if any text was
 * gathered. Because one request and these fields are shared, each call must finish before the next
 * starts; concurrent calls would overwrite each other's state.
 */
using PelraRel.Physics;
using System.Text;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;
using System;
using System.IO;
using System.Threading;

namespace PelraRel.SAPhysics.LatchAccess
{
    public class LatchAccess
    {
        protected CompleteEventHandler m_CompleteEventHandler;

        private PhysicsRequestFactory m_requestFactory;
        private LatchAccessRequest m_LatchAccessRequest;
        private ulong m_Value;
        private ulong[] m_JumboValue;
        private bool isJumboValue;
        private string m_LatchName;
        private string m_ExceptionString;
        private bool m_Locked;
        private AutoResetEvent m_AutoReset = new AutoResetEvent(false);
        /// <summary>
        /// A null host falls back to localhost. A TCP remoting channel is registered only when the
        /// process has none yet. Port 0 lets the system choose a free port, and the Full filter
        /// level allows types such as delegates to be deserialized across the channel.
        /// </summary>
        public LatchAccess(string host)
        {
            if (host == null)
            {
                host = "localhost";
            }
            if (ChannelServices.RegisteredChannels.Length == 0)
            {
                ListDictionary properties = new ListDictionary();
                properties["port"] = 0;
                properties["typeFilterLevel"] = "Full";
                properties["includeVersions"] = "False";
                TcpChannel channel = new TcpChannel
                    (
                     properties,
                     new BinaryClientFormatterSinkProvider(properties, null),
                     new BinaryServerFormatterSinkProvider(properties, null)
                     );
                ChannelServices.RegisterChannel(channel, false);
            }
            
            m_requestFactory = new PhysicsRequestFactory(host);
            m_LatchAccessRequest = (LatchAccessRequest)m_requestFactory.ConstructRequest("LatchAccess");
            // The wrapped delegate returned by EventShim.Create is kept in m_CompleteEventHandler,
            // so the finalizer can detach exactly the instance that was attached.
            m_CompleteEventHandler = PelraRel.SAPhysics.LatchAccess.EventShim.Create(new CompleteEventHandler(completed));
            m_LatchAccessRequest.Complete += m_CompleteEventHandler;
        }
        ~LatchAccess()
        {
            m_LatchAccessRequest.Complete -= m_CompleteEventHandler;
        }
        /// <summary>
        /// Uses the caller's factory and registers no remoting channel. Any channel the factory
        /// needs must already exist.
        /// </summary>
        public LatchAccess(PhysicsRequestFactory requestFactory)
        {
            m_requestFactory = requestFactory;
            m_LatchAccessRequest = (LatchAccessRequest)m_requestFactory.ConstructRequest("LatchAccess");
            m_CompleteEventHandler = PelraRel.SAPhysics.LatchAccess.EventShim.Create(new CompleteEventHandler(completed));
            m_LatchAccessRequest.Complete += m_CompleteEventHandler;
        }

        /// <summary>
        /// Any non-empty text gathered by completed is thrown as a plain Exception, whether it came
        /// from result information or from an exception message.
        /// </summary>
        private void CheckForErrors()
        {
            if (m_ExceptionString != String.Empty)
            {
                throw (new Exception(m_ExceptionString));
            }
        }

        /// <summary>
        /// Appends each ResultInformation entry on its own line. When a latch name is recorded, a
        /// UInt64 entry under that name goes to m_Value and clears isJumboValue. Any other entry is
        /// cast to ulong[] and goes to m_JumboValue. An empty Values table sets m_Value to
        /// UInt64.MaxValue, and an empty LockStates table sets m_Locked to false. Any exception
        /// along the way, such as a null entry for a missing key failing at GetType or a failed
        /// cast, only adds its message to the text.
        /// </summary>
        public void completed(Object sender, Object latchAccessOutputs)
        {
            StringBuilder stringBuilder = new StringBuilder();
            try
            {
                for (int i = 0; i < ((CompleteEventArgs)latchAccessOutputs).ResultInformation.Length; i++)
                {
                    stringBuilder.Append((((CompleteEventArgs)latchAccessOutputs).ResultInformation[i]).ToString());
                    stringBuilder.Append(Environment.NewLine);
                }

                if (m_LatchName != String.Empty)
                {
                    if (((CompleteEventArgs)latchAccessOutputs).Values.Count > 0) {
                        // The entry's kind is chosen by its runtime type name: a single 64-bit
                        // value, or otherwise an array cast to ulong[].
                        if (((CompleteEventArgs)latchAccessOutputs).Values[m_LatchName].GetType().ToString() == "System.UInt64")
                        {
                            m_Value = (ulong)((CompleteEventArgs)latchAccessOutputs).Values[m_LatchName];
                            isJumboValue = false;
                        }
                        else {
                            m_JumboValue = (ulong[])((CompleteEventArgs)latchAccessOutputs).Values[m_LatchName];
                            isJumboValue = true;
                        }
                    }
                    else m_Value = UInt64.MaxValue;
                    if (((CompleteEventArgs)latchAccessOutputs).LockStates.Count > 0)
                        m_Locked = (bool)((CompleteEventArgs)latchAccessOutputs).LockStates[m_LatchName];
                    else
                        m_Locked = false;
                }
                
            }
            catch (Exception e)
            {
                stringBuilder.Append(e.Message);
            }
            finally
            {
                m_ExceptionString = stringBuilder.ToString();
                // The event is set in finally so that the thread blocked in WaitOne is released
                // even when reading the result failed.
                m_AutoReset.Set();
            }
        }

        /// <summary>
        /// For example, ReadValue("A") sends a one-item read list. If the result maps "A" to a
        /// ulong, that value is returned. If it maps "A" to a ulong[], the array is stored, m_Value
        /// keeps its earlier content, and the caller must check IsJumboValue and GetJumboValue.
        /// </summary>
        public ulong ReadValue(string latchname)
        {
            m_LatchAccessRequest.Clear();
            ArrayList readValueArrayList = new ArrayList();
            readValueArrayList.Add(latchname);
            m_LatchName = latchname;
            m_LatchAccessRequest.ReadValueArrayList = readValueArrayList;
            m_LatchAccessRequest.Process();
            // The wait has no timeout, so if Complete never fires this call never returns.
            m_AutoReset.WaitOne();

            CheckForErrors();
            return m_Value;
        }

        /// <summary>
        /// Reports the kind of value seen by the most recent completion, which may come from any of
        /// the operations.
        /// </summary>
        public bool IsJumboValue()
        {
            return (isJumboValue);
        }

        public ulong[] GetJumboValue()
        {
            return (m_JumboValue);
        }

        /// <summary>
        /// Sends a one-entry set table. The completion still refreshes m_Value and m_Locked from
        /// whatever the result tables hold under this name.
        /// </summary>
        public void WriteValue(string latchname, ulong val)
        {
            m_LatchAccessRequest.Clear();
            m_LatchName = latchname;
            Hashtable setValueHashtable = new Hashtable();
            setValueHashtable.Add(latchname, val);
            m_LatchAccessRequest.SetValueTable = setValueHashtable;
            m_LatchAccessRequest.Process();
            m_AutoReset.WaitOne();
            CheckForErrors();
        }

        /// <summary>
        /// Same sequence as the single-value overload, but puts a ulong array in the set table.
        /// </summary>
        public void WriteValue(string latchname, ulong[] val)
        {
            m_LatchAccessRequest.Clear();
            m_LatchName = latchname;
            Hashtable setValueHashtable = new Hashtable();
            setValueHashtable.Add(latchname, val);
            m_LatchAccessRequest.SetValueTable = setValueHashtable;
            m_LatchAccessRequest.Process();
            m_AutoReset.WaitOne();
            CheckForErrors();
        }

        /// <summary>
        /// Returns m_Locked as set by completed, which is false when the result carries no lock
        /// states.
        /// </summary>
        public bool ReadLockState(string latchname)
        {
            m_LatchAccessRequest.Clear();
            ArrayList readLockStateArrayList = new ArrayList();
            readLockStateArrayList.Add(latchname);
            m_LatchName = latchname;
            m_LatchAccessRequest.ReadLockStateArrayList = readLockStateArrayList;
            m_LatchAccessRequest.Process();
            m_AutoReset.WaitOne();
            CheckForErrors();
            return m_Locked;
        }

        /// <summary>
        /// Sends a one-entry lock-state table and returns nothing. Failures surface only through
        /// CheckForErrors.
        /// </summary>
        public void WriteLockState(string latchname, bool val)
        {
            m_LatchAccessRequest.Clear();
            m_LatchName = latchname;
            Hashtable setLockStateHashtable = new Hashtable();
            setLockStateHashtable.Add(latchname, val);
            m_LatchAccessRequest.SetLockStateTable = setLockStateHashtable;
            m_LatchAccessRequest.Process();
            m_AutoReset.WaitOne();
            CheckForErrors();
        }

        /// <summary>
        /// Unlike the other operations, this method neither clears the request nor sets
        /// m_LatchName. Inputs left from an earlier call stay on the request, and the completion
        /// reads results under the previous latch name. Duplicate names make Hashtable.Add throw an
        /// ArgumentException, and this happens before anything is sent.
        /// </summary>
        public void ReadFile(string filename)
        {
            Hashtable setValueHashtable = new Hashtable();
            ArrayList   setValuePriorityArrayList = new ArrayList();
            
            if (!File.Exists(filename))
            {
                throw (new Exception(string.Format("{0} does not exist", filename)));
            }

            using (StreamReader file = File.OpenText(filename))
            {
                string str="";
                while ((str = file.ReadLine()) != null)
                {
                    // The name part allows word characters, spaces and slashes, and the value is
                    // the word characters after the first comma. Lines without that shape are
                    // skipped.
                    System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(?<name>[\w\ /]+),(?<value>\w+)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    System.Text.RegularExpressions.Match match = re.Match(str);

                    if (match.Success)
                    {
                        string registerName = match.Result("${name}");
                        // The value is parsed as hexadecimal, so the line "CTRL REG,1F" stores 31
                        // under "CTRL REG". A value such as "G1" makes ulong.Parse throw a
                        // FormatException.
                        ulong registerValue = ulong.Parse(match.Result("${value}"), System.Globalization.NumberStyles.HexNumber);
                        setValuePriorityArrayList.Add(registerName);
                        setValueHashtable.Add(registerName, registerValue);
                    }
                }
            }
            // The priority list keeps the names in file order next to the unordered hashtable.
            m_LatchAccessRequest.SetValuePriority = setValuePriorityArrayList;
            m_LatchAccessRequest.SetValueTable = setValueHashtable;
            m_LatchAccessRequest.Process();
            m_AutoReset.WaitOne();
            CheckForErrors();
        }

    }
}
