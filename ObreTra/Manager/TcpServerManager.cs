/*
 * Runs a singleton TCP server that frames JSON messages and dispatches them to strategies. Each
 * frame is the ASCII header @CPA-FRAME#, a nine-digit zero-padded ASCII decimal length and the
 * ASCII JSON body. OnReceived reassembles frames per client in receiveBuffers and hands each body
 * to HandleRecJsonData, which picks a strategy by the message code. Link and disconnect events
 * maintain the address list that broadcasts use, and disconnects also purge that client's buffer
 * and queued analyzer commands. InsertControlCMD and InsertIQControlCMD queue sweep and IQ
 * requests and start work only when the queue was idle.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using PelraRel.Physics;
using ObreTra.Common;
using ObreTra.Communication.Event;
using ObreTra.Communication.TCP;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;
using ObreTra.HandleRecStrategy;
using ObreTra.Log;
using ObreTra.Utils;

namespace ObreTra.Manager
{
    public class TcpServerManager
    {
        private static readonly object locker = new object();
        private static TcpServerManager instance;
        private readonly TcpServer tcpServer;
        private readonly int port;
        /// <summary>
        /// Client endpoints as ip:port strings, added on link and removed on disconnect;
        /// Send(InterfaceEntity) broadcasts to each of them.
        /// </summary>
        private readonly List<string> addresses;
        private bool IsStart = false;
        /// <summary>
        /// Holds the bytes not yet consumed as whole frames, keyed by the event's address.
        /// </summary>
        public ConcurrentDictionary<string, byte[]> receiveBuffers = new ConcurrentDictionary<string, byte[]>();
        /// <summary>
        /// Offset of the nine length digits, equal to the length of the header text.
        /// </summary>
        private readonly int headSize = 11;//协议头字符长度
        /// <summary>
        /// Header text plus nine length digits; the JSON body starts at this offset.
        /// </summary>
        private readonly int headLength = 20;//协议头长度
        /// <summary>
        /// A buffer is parsed only when it holds at least this many bytes, so a complete frame
        /// shorter than 32 bytes waits for further data.
        /// </summary>
        private readonly int minFrameSize = 32;//最小帧长度

        #region 单例
        private TcpServerManager()
        {
            // The port comes from the TcpServerPort setting; handlers are attached here, before
            // Start can open the server.
            port = Convert.ToInt32(LocalConfigManager.GetAppSettingValue("TcpServerPort"));
            addresses = new List<string>();
            tcpServer = new TcpServer(port, TcpServerEnum.NetSocket);
            tcpServer.Link += OnLinkedEvent;
            tcpServer.Disconnection += OnDisconnectedEvent;
            tcpServer.Receive += OnReceived;
        }
        public static TcpServerManager GetInstance()
        {
            // Double-checked locking: the outer test skips the lock once the instance exists, and
            // the inner test stops two threads that both passed the first test from building two
            // servers.
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new TcpServerManager();
                    }
                }
            }
            return instance;
        }
        #endregion
       

        #region 事件
        private void OnReceived(object sender, ReceiveEvent e)
        {
            int length = e.Data.Length;
            if (length > 0)
            {    
                // New data is appended to any leftover bytes for this address, so frames split
                // across reads are joined again.
                if (receiveBuffers.TryGetValue(e.Address, out byte[] bytes))
                {
                    //字节集合
                    byte[] merged = bytes.Concat(e.Data).ToArray();
                    receiveBuffers.TryUpdate(e.Address, merged, bytes);
                    bytes = merged;
                }
                else
                {
                    receiveBuffers.TryAdd(e.Address, e.Data);
                    bytes = e.Data;
                }
                var dataLength = bytes.Length;
                // Each pass consumes one frame from the front. The loop ends on a short buffer, an
                // incomplete frame, a header mismatch or an unparsable length, and leaves the
                // remaining bytes buffered.
                while (minFrameSize <= dataLength)
                {
                    byte[] head = new byte[headLength];//帧头所在内存空间

                    Buffer.BlockCopy(bytes, 0, head, 0, headLength);
                    // Only the first four bytes are compared, matching @CPA at the start of the
                    // header that Send writes.
                    bool isHeader = CompareHeaderData(head);
                    if (isHeader)
                    {
                        byte[] jsonlength = new byte[9];
                        for (int i = 0; i < jsonlength.Length; i++)
                        {
                            jsonlength[i] = bytes[i + headSize];
                        }
                        // Nine ASCII digits from offset 11 give the body length. For example,
                        // 000000042 is 42, so the frame spans 20 + 42 = 62 bytes.
                        if (int.TryParse(ByteUtil.GetStringByAscii(jsonlength), out int totallength) && totallength >= 0)
                        {
                            // The body has not fully arrived, so the buffer is kept as it is and
                            // parsing waits for the next receive.
                            if (headLength + totallength > dataLength)
                            {
                                byte[] dataTemp = new byte[dataLength];
                                Buffer.BlockCopy(bytes, 0, dataTemp, 0, dataLength);
                                receiveBuffers.TryUpdate(e.Address, dataTemp, bytes);
                                bytes = dataTemp;
                                break;
                            }
                            var mjson = bytes.Skip(headLength).Take(totallength).ToArray();//json数组
                            // The body is dispatched before the buffer is trimmed. The return
                            // value is not used, so frames whose handling fails are consumed as
                            // well.
                            HandleRecJsonData(mjson, e);
                            {
                                //清空已经处理过的数据
                                byte[] dataright = new byte[receiveBuffers[e.Address].Length - (headLength + totallength)];
                                Buffer.BlockCopy(receiveBuffers[e.Address], headLength + totallength, dataright, 0, dataright.Length);
                                receiveBuffers.TryRemove(e.Address, out byte[] dataTemp);//移除
                                receiveBuffers.TryAdd(e.Address, dataright);
                                dataLength = dataright.Length;
                                bytes = dataright;
                            }

                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }

                }
            }
        }

        private bool HandleRecJsonData(byte[] jsonData, ReceiveEvent e)
        {
            string json = ByteUtil.GetStringByAscii(jsonData);
            var data = json.JsonDeserialize<InterfaceEntity>();
            // A null result from JsonDeserialize counts as malformed JSON and is answered with the
            // JsonException code.
            if (data != null)
            {
                LogHelper.Info("Server Rec " + e.Address + " Json Deserialize Success " + json.TrimEnd());
                try
                {
                    // A code with no enum member makes GetName return null and Enum.Parse throw,
                    // which lands in the catch and answers 501. Exceptions thrown while the
                    // strategy runs are answered the same way.
                    TcpInterfaceCodeEnum tcpCode = (TcpInterfaceCodeEnum)Enum.Parse(typeof(TcpInterfaceCodeEnum), System.Enum.GetName(typeof(TcpInterfaceCodeEnum), data.Code));
                    ///策略用户
                    StrategyUser strategyUser = new StrategyUser(tcpCode, json, e);
                    strategyUser.StartInvokingStrategy();
                    return true;
                }
                catch
                {
                    SendMessage(e, 501);
                    return false;
                }
            }
            else
            {
                SendMessage(e, (int)TcpInterfaceCodeEnum.JsonException);
                LogHelper.Info("Server Rec " + e.Address + " Json Deserialize Failed " + json.TrimEnd());
                return false;
            }
        }

        private void OnDisconnectedEvent(object sender, DisconnectionEvent e)
        {
            string message = string.Format("本机端口-{0},TcpServer断开连接,Client地址{1}", port, e.AddressPort);
            // The sockList entry is removed by IP alone, while addresses and receiveBuffers use
            // the full ip:port.
            tcpServer.sockList.Remove(e.AddressPort.Split(':')[0]);
            addresses.Remove(e.AddressPort);
            byte[] bytes;
            receiveBuffers.TryRemove(e.AddressPort, out bytes);
            // Queued analyzer and IQ commands from this client are dropped; the null-conditional
            // skips lists that were never created.
            CPAAnalyzerManager.GetInstance().AnalyzerCMDList?.RemoveAll(i => i.IPAddress == e.AddressPort);
            CPAAnalyzerIQManager.GetInstance().IQCMDList?.RemoveAll(i => i.IPAddress == e.AddressPort);
            Console.WriteLine(message);
            LogHelper.Info(message);
        }

        private void OnLinkedEvent(object sender, LinkEvent e)
        {
            string message = string.Format("本机端口-{0},TcpServer连接成功,Client地址{1}", port, e.Address);
            addresses.Add(e.Address);
            Console.WriteLine(message);
            LogHelper.Info(message);
            // If startup did not succeed, bit 5 of CpaStatus is set and a server message goes to
            // every linked client, not just the new one.
            if (!DataManager.GetInstance().IsStartSuccess)
            {
                DataManager.GetInstance().CpaStatus = BitUtil.SetBit(DataManager.GetInstance().CpaStatus, 5, true);
                InterfaceEntity res = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerMessage,
                    Data = new SendMessageEntity
                    {
                        Message = "The object reference is not set to the instance of the object",
                    }
                };
                Send(res);
            }


            // Current status is published either through shared memory or as a ServerStatus
            // message broadcast to all clients.
            if (DataManager.GetInstance().IsSharedMemory)
            {
                StatusInMemory statusInMemory = new StatusInMemory
                {
                    CpaStatusInMemory = (uint)DataManager.GetInstance().CpaStatus,
                    TempratureInMemory = DataManager.GetInstance().CPATemperature
                };
                byte[] bytes = ByteUtil.StructToBytes(statusInMemory);
                SharedMemoryManager.GetInstance().WriteArrayToMemory(DataManager.GetInstance().Status, bytes, 0, 0);
            }
            else
            {
                InterfaceEntity res = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerStatus,
                    Data = new SendStatusEntity
                    {
                        Status = DataManager.GetInstance().CpaStatus,
                        Temperature = DataManager.GetInstance().CPATemperature,
                    }
                };
                Send(res);
            }
        }
        #endregion

        #region 启动停止释放
        public void Start()
        {
            // IsStart turns repeated calls into no-ops and is never reset, so each instance starts
            // its server at most once.
            if (tcpServer != null && !IsStart)
            {
                IsStart = true;
                tcpServer.Start();
                Console.WriteLine("TcpServer Start");
                LogHelper.Info("TcpServer Start");
            }
        }
        public void Dispose()
        {
            if (tcpServer != null)
            {
                tcpServer.Dispose();
            }
        }

        #endregion

        #region 发送消息
        /// <summary>
        /// Replies only to the requesting client by splitting its ip:port address. When
        /// autoSweepTimeSec is given, the reply also carries that value parsed as a double and the
        /// manager's RBWNoiseBandwidth.
        /// </summary>
        public void SendMessage(ReceiveEvent e, int Code, string autoSweepTimeSec = null)
        {
            InterfaceEntity res;
            if (autoSweepTimeSec == null)
            {
                res = new InterfaceEntity
                {
                    Code = Code,
                };
            }
            else
            {
                res = new InterfaceEntity
                {
                    Code = Code,
                    Data = new SendSweepTimeData
                    {
                        AutoSweepTimeSec = Convert.ToDouble(autoSweepTimeSec),
                        RBWNoiseBandwidth = CPAAnalyzerManager.GetInstance().RBWNoiseBandwidth
                    }
                };
            }
            Send(e.Address.Split(':')[0], Convert.ToInt32(e.Address.Split(':')[1]), res);
        }
        /// <summary>
        /// Broadcasts to all linked clients, for example the MariaDB output lines relayed by Main.
        /// </summary>
        public void SendMessage(string message)
        {
            InterfaceEntity res = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerMessage,
                Data = new SendMessageEntity
                {
                    Message = message,
                }
            };
            Send(res);
        }
        /// <summary>
        /// Unicast reply that carries the limit data under ServerLimitResponse.
        /// </summary>
        public void SendLimitMessage(ReceiveEvent e, LimitData data)
        {
            InterfaceEntity res = new InterfaceEntity
            {
                Code = (int)TcpInterfaceCodeEnum.ServerLimitResponse,
                Data = data
            };
            Send(e.Address.Split(':')[0], Convert.ToInt32(e.Address.Split(':')[1]), res);
        }
        /// <summary>
        /// Without data, the ServerIQSetResponse reply carries only the code.
        /// </summary>
        public void SendIQPreviewMessage(ReceiveEvent e, SendIQPreviewData data = null)
        {
            InterfaceEntity res;
            if (data == null)
            {
                res = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerIQSetResponse
                };
            }
            else
            {
                res = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerIQSetResponse,
                    Data = data
                };
            }

            Send(e.Address.Split(':')[0], Convert.ToInt32(e.Address.Split(':')[1]), res);
        }

        #endregion

        #region 压入测试指令到列表中
        public void InsertControlCMD(ReceiveEvent e, bool IsSet)
        {
            // A set request clears this client's queued commands and resets the sweep identifier,
            // the data index and the receive array sized by DataCount.
            if (IsSet)
            {
                CPAAnalyzerManager.GetInstance().AnalyzerCMDList.RemoveAll(i => e.Address == i.IPAddress);//先清空自己的指令
                CPAAnalyzerManager.GetInstance().m_sweptbuckets_request.SweepIdentifier = Guid.Empty;
                CPAAnalyzerManager.GetInstance().DataIndex = 0;
                CPAAnalyzerManager.GetInstance().NewRecData = new double[DataManager.GetInstance().DataCount];
            }
            else
            {
                // Within this branch IsSet is false, so Source is always ClientDataRequest; the
                // command goes to the front of the list.
                CPAAnalyzerCMDEntity cmd = new CPAAnalyzerCMDEntity
                {
                    Source = (IsSet) ? (int)TcpInterfaceCodeEnum.ClientSetRequest : (int)TcpInterfaceCodeEnum.ClientDataRequest,
                    IPAddress = e.Address,
                    CMDCode = 102,
                    Executing = false
                };
                CPAAnalyzerManager.GetInstance().AnalyzerCMDList.Insert(0, cmd);//增加新的指令获取JSON数据，插入到第一个
                // A sweep is started here only when this command is alone in the list and nothing
                // is executing; otherwise the command waits in the list.
                if (CPAAnalyzerManager.GetInstance().AnalyzerCMDList.Count == 1 && !CPAAnalyzerManager.GetInstance().IsExecuting)
                {

                    CPAAnalyzerManager.GetInstance().AnalyzerCMDList[0].Executing = true;
                    if (DataManager.GetInstance().IsSharedMemory)
                    {
                        CPAAnalyzerManager.GetInstance().TakeSweepInSharedMemory(false, false, DetectorMode.Positive, -1, -1, -1, -1);
                    }
                    else
                    {
                        CPAAnalyzerManager.GetInstance().TakeSweep(false, false, DetectorMode.Positive, -1, -1, -1, -1);
                    }
                }
            }
        }
        public void InsertIQControlCMD(ReceiveEvent e, bool IsSet)
        {
            // The queue edit and the start check happen together under the IQ manager's lock.
            lock (CPAAnalyzerIQManager.GetInstance().m_lockobject)
            {
                if (IsSet)
                {
                    CPAAnalyzerIQManager.GetInstance().IQCMDList.RemoveAll(i => e.Address == i.IPAddress);//先清空自己的指令
                }
                else
                {
                    CPAAnalyzerCMDEntity cmd = new CPAAnalyzerCMDEntity
                    {
                        Source = (IsSet) ? (int)TcpInterfaceCodeEnum.ClientIQSetRequest : (int)TcpInterfaceCodeEnum.ClientIQDataRequest,
                        IPAddress = e.Address,
                        CMDCode = 103,
                        Executing = false
                    };
                    CPAAnalyzerIQManager.GetInstance().IQCMDList.Insert(0, cmd);//增加新的指令获取JSON数据，插入到第一个
                    // The start rule matches the sweep case: only a lone command with nothing
                    // executing triggers TakeSweepInMemory or RequestData.
                    if (CPAAnalyzerIQManager.GetInstance().IQCMDList.Count == 1 && !CPAAnalyzerIQManager.GetInstance().IsExecuting)
                    {
                        CPAAnalyzerIQManager.GetInstance().IQCMDList[0].Executing = true;
                        if (DataManager.GetInstance().IsSharedMemory)
                        {
                            CPAAnalyzerIQManager.GetInstance().TakeSweepInMemory(false);
                        }
                        else
                        {
                            CPAAnalyzerIQManager.GetInstance().RequestData();
                        }
                    }
                }
            }
        }
        #endregion

        #region 发送响应消息
        #region 逻辑处理
        private void Send(string ip, int port, InterfaceEntity resp)
        {
            string jsonData = resp.JsonSerialize();
            // The header is 11 ASCII bytes; together with the nine length digits it fills the
            // 20-byte headLength that OnReceived skips.
            byte[] header = "@CPA-FRAME#".GetBytesByAscii(); //字符输出共11位
            byte[] jsonBytes = jsonData.GetBytesByAscii();
            byte[] jsonSize = jsonBytes.Length.ToString().GetBytesByAscii();
            // Lengths under nine digits are left-padded with ASCII '0' (48), so 42 becomes
            // 000000042; lengths of nine or more digits are written unpadded.
            if (jsonSize.Count() < 9)
            {
                byte[] padding = new byte[9 - jsonSize.Count()];
                for (int i = 0; i < padding.Length; i++)
                {
                    padding[i] = 48;
                }
                tcpServer.Send(new IPEndPoint(IPAddress.Parse(ip), port), header.Concat(padding).Concat(jsonSize).Concat(jsonBytes).ToArray());
            }
            else
            {
                tcpServer.Send(new IPEndPoint(IPAddress.Parse(ip), port), header.Concat(jsonSize).Concat(jsonBytes).ToArray());
            }

        }
        public void Send(InterfaceEntity resp)
        {
            if (tcpServer != null && addresses != null && addresses.Count > 0)
            {
                // Each stored ip:port is split and sent the same frame, in the order the clients
                // linked.
                addresses.ForEach(i =>
                {
                    string ip = i.Split(':')[0];
                    int port = Convert.ToInt32(i.Split(':')[1]);
                    Send(ip,port,resp);
                });
            }
        }
        #endregion
        #endregion
        #region 校验
        private bool CompareHeaderData(byte[] data)
        {
            bool flag = false;
            if (data[0] == 64 && data[1] == 67 && data[2] == 80 && data[3] == 65)
            {
                flag = true;
            }
            return flag;
        }
        #endregion
    }
}
