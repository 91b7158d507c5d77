/*
 * Handles a client's swept data request: it records the request ID as a timer stamp, queues a
 * control command for the receiving client and then switches the acquisition technique to swept.
 */
using log4net;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;
using ObreTra.Manager;

namespace ObreTra.HandleRecStrategy
{
    public class ClientDataRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientDataRequest;
        }


        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            InterfaceCMDDataEntity request = Pollution.JsonDeserialize<InterfaceCMDDataEntity>(strategyContext.MJson);
            ReqCMDData data = request.Data;
            // A missing Data block skips the timer stamp, but the command is still queued and the
            // technique still changes.
            if (data != null)
            {
                strategyContext.MDataInstance.SetTimerStamp(data.ID, true);
            }
            strategyContext.MTcpServerInstance.InsertControlCMD(strategyContext.MReceiveEvent, false);
            strategyContext.MDataInstance.Tech = AcquisitionTech.Swept;
        }
    }
}
