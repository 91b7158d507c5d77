/*
 * Maps rows of the DDSStandardSpurData table to objects through LinqToDB attributes, and defines a
 * change-notification payload that pairs an integer index with a DDSStandardSpurDataCalRow. The
 * table class only holds data; each column attribute points at its private backing field.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
  using LinqToDB.Mapping;
  using System;

  [Table(Name = "DDSStandardSpurData")]
  public class DDSStandardSpurDataCalTable
  {
    private int m_Index;
    private double m_SpurLoLimitDdsFreq;
    private double m_SpurHiLimitDdsFreq;
    private int m_SpurDdsHarm;
    private int m_SpurClkHarm;
    private int m_AvoidXOnly;

    /// <summary>
    /// Index is the primary key, so rows with the same Index collide when inserted; every column is
    /// declared NOT NULL.
    /// </summary>
    [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
    public int Index
    {
      get { return m_Index; }
      set { m_Index = value; }
    }
    /// <summary>
    /// The Storage setting tells LinqToDB to read and write m_SpurLoLimitDdsFreq directly rather
    /// than go through this property.
    /// </summary>
    [Column(Storage = "m_SpurLoLimitDdsFreq", DbType = "Double NOT NULL")]
    public double SpurLoLimitDdsFreq
    {
      get { return m_SpurLoLimitDdsFreq; }
      set { m_SpurLoLimitDdsFreq = value; }
    }
    [Column(Storage = "m_SpurHiLimitDdsFreq", DbType = "Double NOT NULL")]
    public double SpurHiLimitDdsFreq
    {
      get { return m_SpurHiLimitDdsFreq; }
      set { m_SpurHiLimitDdsFreq = value; }
    }
    [Column(Storage = "m_SpurDdsHarm", DbType = "Int NOT NULL")]
    public int SpurDdsHarm
    {
      get { return m_SpurDdsHarm; }
      set { m_SpurDdsHarm = value; }
    }
    [Column(Storage = "m_SpurClkHarm", DbType = "Int NOT NULL")]
    public int SpurClkHarm
    {
      get { return m_SpurClkHarm; }
      set { m_SpurClkHarm = value; }
    }
    /// <summary>
    /// AvoidXOnly is kept as an Int column, not as a boolean.
    /// </summary>
    [Column(Storage = "m_AvoidXOnly", DbType = "Int NOT NULL")]
    public int AvoidXOnly
    {
      get { return m_AvoidXOnly; }
      set { m_AvoidXOnly = value; }
    }
  }

  public class DDSLOSpurDataChangedEventArgs
  {
    private int m_Index;
    private DDSStandardSpurDataCalRow m_Value;

    public int Index
    {
      get { return m_Index; }
      set { m_Index = value; }
    }
    public DDSStandardSpurDataCalRow Value
    {
      get { return m_Value; }
      set { m_Value = value; }
    }

    /// <summary>
    /// With this constructor, Index stays 0 and Value stays null until set.
    /// </summary>
    public DDSLOSpurDataChangedEventArgs() { }
    public DDSLOSpurDataChangedEventArgs(int indexIn, DDSStandardSpurDataCalRow valueIn)
    {
      m_Index = indexIn;
      m_Value = valueIn;
    }
  }
}
