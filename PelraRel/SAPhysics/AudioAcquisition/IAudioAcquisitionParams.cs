/*
 * Audio acquisition request: which input and wiring, the result sample format, the data source,
 * coupling and range, scaling, impedance, and how much to acquire.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    using System;
    using PelraRel.Physics;
    using PelraRel.Physics.DataSource;

    public interface IAudioAcquisitionParams
    {
        [RequestInitString("PelraRel.SAPhysics.AudioAcquisition.InputChannel.AudioInput1")]
        InputChannel InputChannel { get; set; }

        [RequestInitString("PelraRel.SAPhysics.AudioAcquisition.InputChannelConfig.Differential")]
        InputChannelConfig InputChannelConfig { get; set; }

        [RequestInitString("PelraRel.SAPhysics.AudioAcquisition.DataFormat.Double")]
        DataFormat DataFormat { get; set; }

        /// <summary>
        /// DataSourceLocation defaults to "test.xml", and it shares the DataSource category with
        /// DataSourceLocationType, which defaults to Local, the value shared by the ReadFromLocal,
        /// Environment and Cable aliases.
        /// </summary>
        [RequestInitString("\"test.xml\""), RequestCategory("DataSource")]
        string DataSourceLocation { get; set; }

        [RequestInitString("LocationType.Local"), RequestCategory("DataSource")]
        LocationType DataSourceLocationType { get; set; }

        /// <summary>
        /// DCCoupled starts true, and PeakRange and AmplitudeScaling both start at 1.0.
        /// </summary>
        [RequestInitString("true")]
        bool DCCoupled { get; set; }

        [RequestInitString("1.0")]
        double PeakRange { get; set; }

        /// <summary>
        /// AcquisitionTime is a double initialised from the integer literal 0, so it starts at 0.0;
        /// AcquisitionPoints defaults to 1024.
        /// </summary>
        [RequestInitString("0")]
        double AcquisitionTime { get; set; }

        [RequestInitString("1024")]
        int AcquisitionPoints { get; set; }

        [RequestInitString("1.0")]
        double AmplitudeScaling { get; set; }

        /// <summary>
        /// ExternalImpedance defaults to 50.0, the same default the audio generator request uses.
        /// </summary>
        [RequestInitString("50.0")]
        double ExternalImpedance { get; set; }
    }
}
