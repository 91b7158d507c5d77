/*
 * Stops any executing IQ or sweep work, then has the version info manager process the version
 * request; a running frequency count is left untouched.
 */
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;

namespace ObreTra.HandleRecStrategy
{
    public class ClientVersionRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientVersionRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            if (strategyContext.MIQInstance.IsExecuting)
            {
                strategyContext.MIQInstance.AbortRequest();
            }
            if (strategyContext.MSaInstance.IsExecuting)
            {
                strategyContext.MSaInstance.AbortRequest();
            }
            // Process takes no arguments, so the request payload is not used.
            strategyContext.MVersionInfoManager.Process();
        }
    }
}
