/*
 * Declares the columns of one attenuation calibration row for LinqToDB mapping, so any
 * implementing class can be read from or written to the table through these properties. Each
 * Storage value names the member on the implementing class that LinqToDB reads and writes
 * directly, so implementers need backing members with exactly those names. Index is the primary
 * key, and every column is NOT NULL except the last three.
 */
using System;
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public interface IVWMultiplierInputAttenuationCalTable
    {
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        int Index
        {
            get;
            set;
        }

        [Column(Storage = "m_StartFrequency", DbType = "Double NOT NULL")]
        double StartFrequency
        {
            get;
            set;
        }

        [Column(Storage = "m_StopFrequency", DbType = "Double NOT NULL")]
        double StopFrequency
        {
            get;
            set;
        }

        [Column(Storage = "m_MixingMode", DbType = "varchar(50) NOT NULL")]
        string MixingMode
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the two boolean multiplier columns after it, this one holds text of at most ten
        /// characters.
        /// </summary>
        [Column(Storage = "m_MMM_Multiplier1", DbType = "varchar(10) NOT NULL")]
        string MMM_Multiplier1
        {
            get;
            set;
        }

        [Column(Storage = "m_MMM_Multiplier2", DbType = "Boolean NOT NULL")]
        bool MMM_Multiplier2
        {
            get;
            set;
        }

        [Column(Storage = "m_VDubbya_Multiplier3", DbType = "Boolean NOT NULL")]
        bool VDubbya_Multiplier3
        {
            get;
            set;
        }

        [Column(Storage = "m_LOHarmonicNumber", DbType = "Int NOT NULL")]
        int LOHarmonicNumber
        {
            get;
            set;
        }

        /// <summary>
        /// char(10) is fixed-width, so values shorter than ten characters can come back padded with
        /// spaces.
        /// </summary>
        [Column(Storage = "m_AttenuationType", DbType = "char(10) NOT NULL")]
        string AttenuationType
        {
            get;
            set;
        }

        [Column(Storage = "m_IFType", DbType = "varchar(50) NOT NULL")]
        string IFType
        {
            get;
            set;
        }

        [Column(Storage = "m_Value", DbType = "Double NOT NULL")]
        double Value
        {
            get;
            set;
        }

        [Column(Storage = "m_TemperatureType", DbType = "nchar(10)")]
        string TemperatureType
        {
            get;
            set;
        }

        /// <summary>
        /// The nullable double matches a column that allows NULL, so a row stored without a
        /// temperature reads back as null rather than zero.
        /// </summary>
        [Column(Storage = "m_Temperature", DbType = "Double")]
        double? Temperature
        {
            get;
            set;
        }

        [Column(Storage = "m_DetectorValue", DbType = "Double")]
        double? DetectorValue
        {
            get;
            set;
        }
    }
}
