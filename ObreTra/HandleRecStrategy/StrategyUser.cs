/*
 * Builds the context for one received request: it looks up the handler for the command code and
 * pairs it with the JSON payload, the receiving event and the manager singletons the handlers use.
 * Invoking the strategy is a separate step left to the caller.
 */
using System.Collections.Concurrent;
using ObreTra.Common;
using ObreTra.Communication.Event;
using ObreTra.Device.CPAAnalyzer;

namespace ObreTra.HandleRecStrategy
{
    public class StrategyUser
    {
        private readonly StrategyContext strategyContext;

        public StrategyUser(TcpInterfaceCodeEnum tcpType, string json, ReceiveEvent receiveEvent)
        {
            // The factory returns null for an unknown code, and that null is passed into the
            // context unchanged.
            HandleRecStrategy handleRecStrategy = new StrategyInstanceFactory<HandleRecStrategy>().CreateInstanceBySubClass(tcpType);
            strategyContext = new StrategyContext(handleRecStrategy)
            {
                MJson = json,
                MReceiveEvent = receiveEvent,
                MDataInstance = Manager.DataManager.GetInstance(),
                MSaInstance = CPAAnalyzerManager.GetInstance(),
                MIQInstance = CPAAnalyzerIQManager.GetInstance(),
                MFrequencyCountInstance = FrequencyCountManager.GetInstance(),
                MTcpServerInstance = Manager.TcpServerManager.GetInstance(),
                MAlignmentManager = AlignmentManager.GetInstance(),
                MVersionInfoManager = VersionInfoManager.GetInstance(),
                MSharedMemoryManager = Manager.SharedMemoryManager.GetInstance()
            };
        }

        public void StartInvokingStrategy()
        {
            strategyContext.InvokingStrategy();
        }
    }
}
