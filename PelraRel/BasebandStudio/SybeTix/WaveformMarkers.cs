/*
 * An empty class holding no state, with only a parameterless constructor.
 */
namespace PelraRel.BasebandStudio.SybeTix
{
    public class WaveformMarkers
    {
        public WaveformMarkers()
        {
        }
    }
}
