/*
 * Passes a client's frequency count request, deserialized from the JSON payload, to the frequency
 * count manager for processing.
 */
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;

namespace ObreTra.HandleRecStrategy
{
    public class ClientFreqCountRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientFreqCountRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            InterfaceFreqCountDataEntity request =
                Pollution.JsonDeserialize<InterfaceFreqCountDataEntity>(strategyContext.MJson);
            ReqFreqCountData freqCountData = request.Data;
            // When Data is null nothing is processed and nothing is sent back from here.
            if (freqCountData != null)
            {
                strategyContext.MFrequencyCountInstance.Process(freqCountData);
            }
        }
    }
}
