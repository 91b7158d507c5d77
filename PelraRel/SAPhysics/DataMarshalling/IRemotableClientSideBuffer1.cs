/*
 * Exposes the stream that RemotableClientSideBuffer holds as its marshaller specification.
 */
using System.IO;

namespace PelraRel.SAPhysics.DataMarshalling
{
    public interface IRemotableClientSideBuffer1
    {
        Stream MarshallerStream { get; set; }
    }
}
