using System.Collections.Generic;

namespace HADS
{
    /// <summary>
    /// A construction policy named by the customConstructor attribute of a hardware definition
    /// (construction="Custom"): from the installed boards and the indices of the boards that met
    /// the definition's requirement, it lists the copies to build.
    /// </summary>
    public interface ICustomConstructionPolicy
    {
        List<CustomConstructionInfo> GetSuffixes(List<string> installedBoards, int[] satisfiedIndices);
    }
}
