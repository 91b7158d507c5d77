/*
 * Base for request handlers, each naming its command code and doing its work on a context.
 */
using ObreTra.Common;

namespace ObreTra.HandleRecStrategy
{
    public abstract class HandleRecStrategy
    {
        public abstract TcpInterfaceCodeEnum CommandType
        {
            get;
        }

        public abstract void DoStrategyWork(StrategyContext strategyContext);
    }
}
