/*
 * Reports the analyzer status and temperature held by the data manager, either by writing them
 * into the shared memory status region or, without shared memory, by sending a ServerStatus
 * message over TCP.
 */
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Manager;
using ObreTra.Utils;

namespace ObreTra.HandleRecStrategy
{
    public class ClientStatusRequest : HandleRecStrategy
    {
        public override TcpInterfaceCodeEnum CommandType
        {
            get => TcpInterfaceCodeEnum.ClientStatusRequest;
        }

        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            if (strategyContext.MDataInstance.IsSharedMemory == true)
            {
                // CpaStatus is stored as a uint in the struct.
                StatusInMemory status = new StatusInMemory
                {
                    CpaStatusInMemory = (uint)strategyContext.MDataInstance.CpaStatus,
                    TempratureInMemory = strategyContext.MDataInstance.CPATemperature,
                };
                byte[] statusBytes = ByteUtil.StructToBytes<StatusInMemory>(status);
                // The shared-memory path writes the bytes and sends no TCP reply.
                strategyContext.MSharedMemoryManager.WriteArrayToMemory(strategyContext.MDataInstance.Status, statusBytes, 0, 0);
                //copy data into memory
            }
            else
            {
                InterfaceEntity infoTemp = new InterfaceEntity
                {
                    Code = (int)TcpInterfaceCodeEnum.ServerStatus,
                    Data = new SendStatusEntity
                    {
                        Status = DataManager.GetInstance().CpaStatus,
                        Temperature = DataManager.GetInstance().CPATemperature,
                    }
                };
                strategyContext.MTcpServerInstance.Send(infoTemp);
            }

        }
    }
}
