/*
 * Turns a client alignment request into an alignment run. The JSON in the strategy context is
 * deserialized, and a request without a payload changes nothing.
 */
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.ExtensionMethod;

namespace ObreTra.HandleRecStrategy
{
    public class ClientAlignRequest : HandleRecStrategy
    {
        #region 标志指令类型
        public override TcpInterfaceCodeEnum CommandType => TcpInterfaceCodeEnum.ClientAlignRequest;
        #endregion

        #region 自动对准请求
        public override void DoStrategyWork(StrategyContext strategyContext)
        {
            InterfaceAlignDataEntity data = strategyContext.MJson.JsonDeserialize<InterfaceAlignDataEntity>();
            RecAlignData recData = data.Data;
            if (recData != null)
            {
                // Pending requests on both instances are aborted, in this order, before
                // ExecuteNeedAlign runs; Align is passed through unchanged.
                strategyContext.MSaInstance.AbortRequest();
                strategyContext.MIQInstance.AbortRequest();
                strategyContext.MAlignmentManager.ExecuteNeedAlign(recData.Align);
            }
        }
        #endregion
    }
}
