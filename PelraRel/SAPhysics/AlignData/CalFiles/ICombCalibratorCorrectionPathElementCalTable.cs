/*
 * Maps one path element row for comb calibrator correction. It ties a 16-byte state ID to the
 * settings the row was taken with: IF, LO, preamp and image shift modes as fixed-width strings,
 * four attenuation values, two bypass flags and a band break number.
 */
using LinqToDB.Mapping;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a CombCalibratorCorrectionPathElement Cal table
    /// </summary>
    public interface ICombCalibratorCorrectionPathElementCalTable
    {
        [Column(Storage = "m_Index", DbType = "Int NOT NULL", IsPrimaryKey = true, IsIdentity = true)]
        int Index { get; set; }

        /// <summary>
        /// This has the same binary(16) type as the ID key in the correction state mapping, so the
        /// array should hold exactly 16 bytes.
        /// </summary>
        [Column(Storage = "m_StateID", DbType = "binary(16) NOT NULL")]
        byte[] StateID { get; set; }

        /// <summary>
        /// These are char(50) fixed-width columns, while the same fields in the state mapping are
        /// char(500).
        /// </summary>
        [Column(Storage = "m_IFType", DbType = "char(50) NOT NULL")]
        string IFType { get; set; }

        [Column(Storage = "m_LOMode", DbType = "char(50) NOT NULL")]
        string LOMode { get; set; }

        [Column(Storage = "m_PreAmpMode", DbType = "char(50) NOT NULL")]
        string PreAmpMode { get; set; }

        [Column(Storage = "m_MechanicalAttenuation", DbType = "Double NOT NULL")]
        double MechanicalAttenuation { get; set; }

        /// <summary>
        /// Only the mechanical and electrical attenuators have a bypass flag beside their value;
        /// the IF and second input attenuations are plain doubles.
        /// </summary>
        [Column(Storage = "m_MechanicalAttenuatorBypass", DbType = "BIT NOT NULL")]
        bool MechanicalAttenuatorBypass { get; set; }

        [Column(Storage = "m_ElectricalAttenuation", DbType = "Double NOT NULL")]
        double ElectricalAttenuation { get; set; }

        [Column(Storage = "m_ElectricalAttenuatorBypass", DbType = "BIT NOT NULL")]
        bool ElectricalAttenuatorBypass { get; set; }

        [Column(Storage = "m_IFAttenuation", DbType = "Double NOT NULL")]
        double IFAttenuation { get; set; }

        /// <summary>
        /// BandBreak is the only integer setting in this row; all the others are strings, doubles
        /// or flags.
        /// </summary>
        [Column(Storage = "m_BandBreak", DbType = "Int NOT NULL")]
        int BandBreak { get; set; }

        [Column(Storage = "m_SecondInputAttenuation", DbType = "Double NOT NULL")]
        double SecondInputAttenuation { get; set; }

        [Column(Storage = "m_ImageShiftType", DbType = "char(50) NOT NULL")]
        string ImageShiftType { get; set; }
    }
}
