// Centering factors file.
namespace PelraRel.SAPhysics.AlignData.CalFiles
{
	using System;

/// <summary>
/// Pairs a row index with the CalRow at that position; both values are fixed at construction and
/// exposed only through getters.
/// </summary>
public class CenteringFactorsCalFileChangedEventArgs
{
    #region - - - Private Data Members - - -
    private int m_Index;
    #endregion

    #region - - - Public Properties - - -
    public int Index
    {
        get
        {
            return m_Index;
        }
    }

    private CenteringFactorsCalFile.CalRow m_Value;

    public CenteringFactorsCalFile.CalRow Value
    {
        get
        {
            return m_Value;
        }
    }
    #endregion

    #region - - - Constructors - - -
    /// <summary>
    /// Leaves Index at 0 and Value at its type's default.
    /// </summary>
    public CenteringFactorsCalFileChangedEventArgs ()
    {
    }

    /// <summary>
    /// Stores both arguments as given, without checking the index against any range.
    /// </summary>
    public CenteringFactorsCalFileChangedEventArgs (int indexIn, CenteringFactorsCalFile.CalRow valueIn)
    {
        m_Index = indexIn;
        m_Value = valueIn;
    }
    #endregion

}
}
