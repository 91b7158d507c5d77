/*
 * Simulation kinds for a data source, chosen through IDataSource.SimulationType; Normal is zero.
 */
namespace PelraRel.Physics.DataSource
{
    public enum SimulationType
    {
        Normal,
        Noise,
        CW,
        Pulse,
        ADS
    }
}
