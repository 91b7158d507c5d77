/*
 * Answers a client's limit request by reading the limit data from the analyzer device and sending
 * it back to the same client in a limit message.
 */
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;

namespace ObreTra.HandleRecStrategy
{
    public class ClientLimitRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientLimitRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            LimitData limitData = strategyContext.MSaInstance.CPAAnalyzerDevice.GetRequestLimitData();
            strategyContext.MTcpServerInstance.SendLimitMessage(strategyContext.MReceiveEvent, limitData);
        }
    }
}
