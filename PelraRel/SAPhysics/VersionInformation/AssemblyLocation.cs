/*
 * Serializable base for location types that writes and reads nothing of its own. PciBusLocation
 * calls both its serialization members before handling its own keys.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.VersionInformation
{
    [Serializable]
    public class AssemblyLocation : ISerializable
    {
        public AssemblyLocation()
        {

        }

        public AssemblyLocation(SerializationInfo info, 
            StreamingContext context)
        {
        }

        [SecurityPermission(SecurityAction.Demand, 
            SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, 
            StreamingContext context)
        {
        }
    }
}
