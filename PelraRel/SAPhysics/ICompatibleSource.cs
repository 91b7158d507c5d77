/*
 * Read-only identity of a compatible source: manufacturer, model, type, serial number, VISA
 * address and the VISA interface types it supports.
 */
namespace PelraRel.SAPhysics
{
    using PelraRel.Physics;

    public interface ICompatibleSource
    {
        string Manufacturer { get; }

        string Model { get; }

        string SourceType { get; }

        VisaInterfaceType[] VisaInterfaceTypes { get; }

        string VisaAddress { get; }

        string SerialNumber { get; }
    }
}
