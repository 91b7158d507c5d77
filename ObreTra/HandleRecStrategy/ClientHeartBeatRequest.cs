/*
 * Replies to each client heartbeat on arrival, without reading the request JSON or changing any
 * device state.
 */
using log4net;
using ObreTra.Common;

namespace ObreTra.HandleRecStrategy
{
    /// <summary>
    /// Answers a heartbeat with code 200 and no body.
    /// </summary>
    public class ClientHeartBeatRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientHeartBeatRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            // No request fields are parsed, so any heartbeat payload is ignored.
            strategyContext.MTcpServerInstance.SendMessage(strategyContext.MReceiveEvent, (int)TcpInterfaceCodeEnum.ServerHeartBeatResponse, null);
        }
    }
}
