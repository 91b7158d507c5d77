
/*
 * Each class here pairs an int Code with a single payload. InterfaceEntity carries an untyped
 * object, and the others carry one specific payload type each, so a consumer can read the payload
 * without casting.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class InterfaceEntity
    {
        public int Code { get; set; }

        /// <summary>
        /// Being typed as object, this payload must be cast or converted by whoever reads it, and
        /// nothing here checks that it matches Code.
        /// </summary>
        public object Data { get; set; }
    }

    public class InterfaceReceiveEntity
    {
        public int Code { get; set; }

        public TcpServerReceiveData Data { get; set; }
    }

    public class InterfaceIQDataEntity
    {
        public int Code { get; set; }

        public TcpServerRecIQData Data { get; set; }
    }
    
    public class InterfaceAlignDataEntity
    {
        public int Code { get; set; }

        public RecAlignData Data { get; set; }
    }
    
    public class InterfaceFreqCountDataEntity
    {
        public int Code { get; set; }

        public ReqFreqCountData Data { get; set; }
    }

    public class InterfaceCMDDataEntity
    {
        public int Code { get; set; }

        public ReqCMDData Data { get; set; }
    }
}
