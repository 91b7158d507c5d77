/*
 * Maps one database table to a class through LinqToDB attributes, and defines an event-args class
 * that pairs an integer index with a DoublyFlatnessCalRow value. Each table row holds an alignment
 * time, a center frequency, gain, delta and ripple values, all as NOT NULL columns. Nothing in
 * this code links the two classes.
 */
using System;
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// LinqToDB reads and writes instances of this class against the table named here, not a table
    /// named after the class.
    /// </summary>
    [Table(Name = "YtfDoublyFlatnessValues")]
    public class DoublyFlatnessCalTable
    {
        private int m_Index;
        /// <summary>
        /// Storage makes LinqToDB set and read m_Index directly, bypassing the property. Index and
        /// Band are both marked IsPrimaryKey, so a row is identified by the pair: Index 3 may
        /// appear once per Band value, but never twice with the same Band.
        /// </summary>
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true, IsDiscriminator = false)]
        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        private double m_AlignmentTime;
        [Column(Storage = "m_AlignmentTime", DbType = "Double NOT NULL")]
        public double AlignmentTime
        {
            get { return m_AlignmentTime; }
            set { m_AlignmentTime = value; }
        }

        private double m_CenterFreq;
        [Column(Storage = "m_CenterFreq", DbType = "Double NOT NULL")]
        public double CenterFreq
        {
            get { return m_CenterFreq; }
            set { m_CenterFreq = value; }
        }

        private double m_DeltaCenter;
        [Column(Storage = "m_DeltaCenter", DbType = "Double NOT NULL")]
        public double DeltaCenter
        {
            get { return m_DeltaCenter; }
            set { m_DeltaCenter = value; }
        }

        private double m_CenterGain;
        [Column(Storage = "m_CenterGain", DbType = "Double NOT NULL")]
        public double CenterGain
        {
            get { return m_CenterGain; }
            set { m_CenterGain = value; }
        }

        private double m_DeltaPeak;
        [Column(Storage = "m_DeltaPeak", DbType = "Double NOT NULL")]
        public double DeltaPeak
        {
            get { return m_DeltaPeak; }
            set { m_DeltaPeak = value; }
        }

        private double m_PeakGain;
        [Column(Storage = "m_PeakGain", DbType = "Double NOT NULL")]
        public double PeakGain
        {
            get { return m_PeakGain; }
            set { m_PeakGain = value; }
        }

        private double m_Ripple;
        [Column(Storage = "m_Ripple", DbType = "Double NOT NULL")]
        public double Ripple
        {
            get { return m_Ripple; }
            set { m_Ripple = value; }
        }

        private int m_Band;
        /// <summary>
        /// Band is the second column of the composite key begun with Index.
        /// </summary>
        [Column(Storage = "m_Band", DbType = "Int NOT NULL", IsPrimaryKey = true, IsDiscriminator = false)]
        public int Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }
    }

    public class DoublyFlatnessCalFileChangedEventArgs
    {
        private int m_Index;

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        private DoublyFlatnessCalRow m_Value;

        public DoublyFlatnessCalRow Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// The parameterless form leaves Index at 0 and Value at null until the properties are set.
        /// </summary>
        public DoublyFlatnessCalFileChangedEventArgs()
        {
        }

        #region Constructor overload
        /// <summary>
        /// Both arguments are stored as given, without checks, so valueIn may be null.
        /// </summary>
        public DoublyFlatnessCalFileChangedEventArgs(int indexIn, DoublyFlatnessCalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
        #endregion
    }
}
