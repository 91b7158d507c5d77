namespace HADS
{
  /// <summary>
  /// Summary description for PllRegister.
  /// </summary>
  public class PllRegister
  {
    // private data
    uint m_R0;
    uint m_R1;
    uint m_R2;
    uint m_R3;
    uint m_R4;

    #region public method

    /// <summary>
    /// Constructor
    /// </summary>
    /// 
    /// <param name="r2">
    /// R2 register setting
    /// </param>
    public PllRegister(uint r2)
    {
      // The low bits of each default hold that register's index (R1 = 1, R3 = 3, R4 = 4).
      // GetPllRegisterData ORs its fields into R0 and R1 on top of these defaults.
      m_R0 = 0x30000000;
      m_R1 = 0x00000001;
      m_R2 = r2;
      m_R3 = 0x00000003;
			m_R4 = 0x00080004;
    }

    public uint R0
    {
      get { return m_R0; }
      set { m_R0 = value; }
    }

    public uint R1
    {
      get { return m_R1; }
      set { m_R1 = value; }
    }

    public uint R2
    {
      get { return m_R2; }
      set { m_R2 = value; }
    }

    public uint R3
    {
      get { return m_R3; }
      set { m_R3 = value; }
    }

    public uint R4
		{
			get { return m_R4; }
			set { m_R4 = value; }
		}

	#endregion

	}// END OF CLASS

}// END OF NAMESPACE
