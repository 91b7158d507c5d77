/*
 * Applies a new swept configuration from a client. IQ work, the sweep and any frequency count are
 * stopped first, then the parameters come from shared memory or from the JSON payload and are
 * stored in the data manager. PreviewSettings yields a sweep time string, stored as the automatic
 * sweep time when auto sweep is on; the client then gets a set response before a control command
 * is queued.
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
    public class ClientSetRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientSetRequest;
        }


        /// <summary>
        ///     处理swept task的所有配置请求，取消上一次执行的任务
        ///     如果是在Swept具体任务中，则要取消任务执行；
        ///     如果是IQ状态，则要取消IQ
        /// </summary>
        /// <param name="strategyContext">client entity</param>

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            if (strategyContext.MIQInstance.IsExecuting) //如果当前server端处于IQ Worker状态，需要取消当前的IQ work,因为要去处理新的sweptbuckets任务
            {
                strategyContext.MIQInstance.AbortRequest();
            }
            // The sweep abort is unconditional, unlike the IQ abort above, which happens only
            // while IQ work is executing.
            strategyContext.MSaInstance.AbortRequest();
            strategyContext.MFrequencyCountInstance.Abort();
            if (strategyContext.MDataInstance.IsSharedMemory == true)
            {
                SwParamInMemory swParam = new SwParamInMemory();
                // Reads as many bytes as the SwParamInMemory struct occupies from the swept
                // request region and maps them onto the struct.
                byte[] bufferBytes = SharedMemoryManager.GetInstance().ReadFromMemory(strategyContext.MDataInstance.SARequest, Marshal.SizeOf<SwParamInMemory>(swParam));
                swParam = ByteUtil.BytesToStuct< SwParamInMemory>(bufferBytes);
                strategyContext.MSaInstance.IsNewRequest = true;
                strategyContext.MDataInstance.SetSWDataInMemory(swParam);
                LogHelper.Info("excute sweptbuckets request PreviewSettings");
                string previewSweepTime = CPAAnalyzerManager.GetInstance().PreviewSettings();
                if (swParam.SweepTimeAuto == 1)
                {
                    strategyContext.MDataInstance.SetAutoSweepTimeSecInMemory(System.Convert.ToDouble(previewSweepTime));
                }
                LogHelper.Info("Get sweptbuckets request PreviewSettings: " + previewSweepTime);
                // This path answers with a null payload, whereas the JSON path below sends the
                // preview sweep time string.
                strategyContext.MTcpServerInstance.SendMessage(strategyContext.MReceiveEvent, (int)TcpInterfaceCodeEnum.ServerSetResponse, null);//防止swept超时5s
                strategyContext.MTcpServerInstance.InsertControlCMD(strategyContext.MReceiveEvent, true);
            }
            else
            {
                // An empty payload returns here after the aborts above have already run, so work
                // is stopped but no response is sent and no command is queued.
                if (string.IsNullOrEmpty(strategyContext.MJson))
                {
                    return;
                }
                InterfaceReceiveEntity request = Pollution.JsonDeserialize<InterfaceReceiveEntity>(strategyContext.MJson);
                TcpServerReceiveData tcpServerReceiveData = request.Data;
                if (tcpServerReceiveData != null)
                {
                    // This is the same singleton StrategyUser places in MSaInstance, so it matches
                    // setting MSaInstance.IsNewRequest in the shared-memory branch.
                    CPAAnalyzerManager.GetInstance().IsNewRequest = true;
                    strategyContext.MDataInstance.SetData(tcpServerReceiveData);
                    LogHelper.Info("excute sweptbuckets request PreviewSettings");
                    string previewSweepTime = CPAAnalyzerManager.GetInstance().PreviewSettings();
                    if (tcpServerReceiveData.Sweep.AutoSweep == 1)
                    {
                        strategyContext.MDataInstance.SetAutoSweepTimeSec(System.Convert.ToDouble(previewSweepTime));
                    }
                    LogHelper.Info("Get sweptbuckets request PreviewSettings: "+ previewSweepTime);
                    strategyContext.MTcpServerInstance.SendMessage(strategyContext.MReceiveEvent, (int)TcpInterfaceCodeEnum.ServerSetResponse, previewSweepTime);
                    strategyContext.MTcpServerInstance.InsertControlCMD(strategyContext.MReceiveEvent, true);

                }
            }

        }
    }
}
