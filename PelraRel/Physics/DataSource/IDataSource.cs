/*
 * Settable description of a data source: location kind, simulation kind and location string.
 */
namespace PelraRel.Physics.DataSource
{
    public interface IDataSource
    {
        LocationType LocationType { get; set; }

        SimulationType SimulationType { get; set; }

        string Location { get; set; }
    }
}
