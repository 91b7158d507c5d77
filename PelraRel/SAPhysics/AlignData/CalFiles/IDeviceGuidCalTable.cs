/*
 * Maps a device identity row. Model, SerialNumber and LastCharacterizationTimestamp together form
 * a composite primary key, and a 16-byte ID is carried alongside.
 */
using LinqToDB.Mapping;
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Specifies the operations involved with a DeviceGuid Cal table
    /// </summary>
    public interface IDeviceGuidCalTable
    {
        /// <summary>
        /// ID is not part of the key, and these Column attributes give no Storage, so the property
        /// itself is mapped.
        /// </summary>
        [Column(DbType = "binary(16) NOT NULL")]
        byte[] ID { get; set; }

        [Column(DbType = "char(6) NOT NULL", IsPrimaryKey = true)]
        string Model { get; set; }

        [Column(DbType = "char(10) NOT NULL", IsPrimaryKey = true)]
        string SerialNumber { get; set; }

        [Column(DbType = "DATETIME NOT NULL", IsPrimaryKey = true)]
        DateTime LastCharacterizationTimestamp { get; set; }
    }
}
