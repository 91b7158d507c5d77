/*
 * Signals completion of an attenuation mapping request through Complete.
 */
namespace PelraRel.SAPhysics.AttenuationMapping
{
    public interface IAttenuationMappingEvents
    {
        event CompleteEventHandler Complete;
    }
}
