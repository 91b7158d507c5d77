/*
 * Shared enums for server state, sweep-time rules, TCP message codes and alignment names. Members
 * without explicit values number from 0 in declaration order, so reordering them changes their
 * integer values.
 */
using ObreTra.Communication.TCP;
using ObreTra.ExtensionMethod;

namespace ObreTra.Common
{
    public enum ServerState
    {
        running, 
        pausing,
        paused,
    }

    /// <summary>
    /// 计算扫描时间的模式
    /// </summary>
    public enum SwpTimeAutoRule
    {
        /// <summary>
        /// Normal, Acccuracy and StimulusResponse take 0, 1 and 2, the same numbers
        /// SwParamInMemory.SweepTimeRule lists for its modes.
        /// </summary>
        Normal,
        Acccuracy,
        StimulusResponse
    }

    /// <summary>
    /// Codes group by hundreds: 1xx client requests, 2xx server responses, 301 and 4xx status
    /// traffic, 5xx server-side errors. Requests and responses pair by +100 only through Limit
    /// (105/205); Align has no response code, so Version is 107 against 206 and FreqCount 108
    /// against 207.
    /// </summary>
    public enum TcpInterfaceCodeEnum
    {
        //客户端发送请求
        ClientHeartBeatRequest = 100,
        ClientSetRequest = 101,
        ClientDataRequest = 102,
        ClientIQSetRequest = 103,
        ClientIQDataRequest = 104,
        ClientLimitRequest = 105,
        ClientAlignRequest = 106,
        ClientVersionRequest = 107,
        ClientFreqCountRequest = 108,

        //服务端返回响应
        ServerHeartBeatResponse = 200,
        ServerSetResponse = 201,
        ServerDataResponse = 202,
        ServerIQSetResponse = 203,
        ServerIQDataResponse = 204,
        ServerLimitResponse = 205,
        ServerVersionResponse = 206,
        ServerFreqCountResponse = 207,

        //客户端发起状态请求 -> 服务端返回状态
        ClientStatusRequest = 301,
        ServerStatus = 401,
        ServerMessage = 402,

        //服务端处理异常
        UnHandleException = 500,
        FrameHeaderException = 501,
        FrameCheckException = 502,
        FrameLengthException = 503,
        JsonException = 504
    }

    public enum AlignmentNameEnum
    {
        /// <summary>
        /// Each StringValue is the member name plus "Algorithm", or plus "AlignmentAlgorithm" for
        /// the two mechanical attenuator cubes.
        /// </summary>
        [StringValue("AifFlatnessCubeAlgorithm")]
        AifFlatnessCube = 0,
        [StringValue("AifVariableGainAlgorithm")]
        AifVariableGain = 1,
        [StringValue("AifVariableAttenuatorAlgorithm")]
        AifVariableAttenuator = 2,
        [StringValue("MechanicalAttenuatorCubePreampOffAlignmentAlgorithm")]
        MechanicalAttenuatorCubePreampOff = 3,
        [StringValue("MechanicalAttenuatorCubePreampOnAlignmentAlgorithm")]
        MechanicalAttenuatorCubePreampOn = 4,
        [StringValue("LowBandNominalPathSystemGainCubeAlgorithm")]
        LowBandNominalPathSystemGainCube = 5,
        [StringValue("LowBandPreampPathSystemGainCubeAlgorithm")]
        LowBandPreampPathSystemGainCube = 6
    }
}
