/*
 * Handles a client's IQ data request: it records the request ID as a timer stamp, switches the
 * acquisition technique to FFT and then queues an IQ control command for the client.
 */
using log4net;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;
using ObreTra.Manager;
using ObreTra.Utils;

namespace ObreTra.HandleRecStrategy
{
    public class ClientIQDataRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientIQDataRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            InterfaceCMDDataEntity request =
                 Pollution.JsonDeserialize<InterfaceCMDDataEntity>(strategyContext.MJson);//turn into IQCMD
            ReqCMDData data = request.Data;
            if (data != null)
            {
                // The second argument is false here, where the swept data request passes true to
                // the same call.
                strategyContext.MDataInstance.SetTimerStamp(data.ID, false);
            }
            strategyContext.MDataInstance.Tech = AcquisitionTech.Fft;
            strategyContext.MTcpServerInstance.InsertIQControlCMD(strategyContext.MReceiveEvent, false);
        }
    }
}
