/*
 * Applies a new IQ configuration from a client. It first stops a running sweep, any frequency
 * count and IQ work, then reads the settings from shared memory or from the JSON payload, stores
 * them in the data manager and answers with an IQ preview message. Both paths end by queuing an IQ
 * control command.
 */
using System.Runtime.InteropServices;
using log4net;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;
using ObreTra.Log;
using ObreTra.Manager;
using ObreTra.Utils;

namespace ObreTra.HandleRecStrategy
{
    public class ClientIQSetRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientIQSetRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            if (strategyContext.MSaInstance.IsExecuting) //I know this because data task is configed with IQ STOP
            {
                strategyContext.MSaInstance.AbortRequest();//Somehow because IQ request share SA's RF config route. 

            }
            // Frequency count and IQ work are aborted unconditionally, while the sweep is aborted
            // only if it is executing.
            strategyContext.MFrequencyCountInstance.Abort();
            strategyContext.MIQInstance.AbortRequest();
            strategyContext.MIQInstance.IsNewRequest = true;
            if (strategyContext.MDataInstance.IsSharedMemory == true)
            {
                IqReqInMemory iqReq = new IqReqInMemory();
                // Reads exactly as many bytes as the IqReqInMemory struct occupies from the IQ
                // request region, then maps them back onto the struct.
                byte[] bufferBytes = SharedMemoryManager.GetInstance().ReadFromMemory(strategyContext.MDataInstance.IQRequest, Marshal.SizeOf<IqReqInMemory>(iqReq));
                iqReq = ByteUtil.BytesToStuct<IqReqInMemory>(bufferBytes);
                strategyContext.MDataInstance.SetIQDataInMemory(iqReq);

                CPAAnalyzerIQManager.GetInstance().TakeSweepInMemory(true);
                // The shared-memory path sends the preview message with no preview data.
                strategyContext.MTcpServerInstance.SendIQPreviewMessage(strategyContext.MReceiveEvent, null);
            }
            else
            {
                InterfaceIQDataEntity request =
                    Pollution.JsonDeserialize<InterfaceIQDataEntity>(strategyContext.MJson);
                TcpServerRecIQData tcpServerRecIQData = request.Data;
                if (tcpServerRecIQData != null)
                {
                    strategyContext.MDataInstance.SetIQData(tcpServerRecIQData);
                    SendIQPreviewData sendIqPreviewData = CPAAnalyzerIQManager.GetInstance().PreviewSettings();
                    strategyContext.MTcpServerInstance.SendIQPreviewMessage(strategyContext.MReceiveEvent, sendIqPreviewData);
                }
            }


            // Runs even when the JSON payload carried no Data, so an IQ control command is queued
            // without new settings.
            strategyContext.MTcpServerInstance.InsertIQControlCMD(strategyContext.MReceiveEvent, true);
        }
    }
}
