/*
 * Runs one HandleRecStrategy by handing it this object, which carries manager references, the
 * received JSON text and the receive event. The properties are not set by the constructor, so
 * callers assign the ones needed before calling InvokingStrategy.
 */
using ObreTra.Communication.Event;
using ObreTra.Manager;
using ObreTra.Device.CPAAnalyzer;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace ObreTra.HandleRecStrategy
{
    /// <summary>
    /// 调用策略类,传递参数信息到具体策略类中执行
    /// </summary>
    public class StrategyContext
    {
        /// <summary>
        /// Set only by the constructor, so a context always runs the same strategy.
        /// </summary>
        private HandleRecStrategy _strategy;
        
        public DataManager MDataInstance { get; set; }

        public CPAAnalyzerManager MSaInstance { get; set; }

        public CPAAnalyzerIQManager MIQInstance { get; set; }

        public FrequencyCountManager MFrequencyCountInstance { get; set; }

        public AlignmentManager MAlignmentManager { get; set; }

        public TcpServerManager MTcpServerInstance { get; set; }

        public VersionInfoManager MVersionInfoManager { get; set; }

        public SharedMemoryManager MSharedMemoryManager { get; set; }

        /// <summary>
        /// Null until assigned, like every property here.
        /// </summary>
        public string MJson { get; set; }

        public ReceiveEvent MReceiveEvent { get; set; }

        //构造器，初始化策略类
        public StrategyContext(HandleRecStrategy strategy)
        {
            _strategy = strategy;
        }

        //调用执行策略类方法
        public void InvokingStrategy()
        {
            // The strategy receives this context itself, so it sees property values as they are at
            // call time; a null strategy throws a NullReferenceException here.
            _strategy.DoStrategyWork(this);
        }
    }
}
