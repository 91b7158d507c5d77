/*
 * Declares a service-command request, made of a command and a double array of parameters, whose
 * completion args expose read-only calibration and readback values.
 */
using System.Collections;

using PelraRel.Physics;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.CRFSServiceCommand;


namespace PelraRel.SAPhysics.CRFSServiceCommand
{
    public interface ICRFSServiceCommandEvents
    {
        event CompleteEventHandler Complete;
    }

    public interface ICRFSServiceCommandParams
    {
        QUAVIRIXSourceServiceCommand ServiceCommand { get; set; }

        double[] Parameters { get; set; }
    }

    public interface ICompleteEventArgs
    {
        /// <summary>
        /// Hashtable is non-generic, so its keys and values come back as object and need casts.
        /// </summary>
        Hashtable CalFileMap { get; }

        int CalTableSize { get; }

        double IQValue { get; }

        double AbusValue { get; }

        int Attenuation { get; }
    }
}
