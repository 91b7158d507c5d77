/*
 * Exposes the settings of an ExternalAmpCorSetupRequest as properties of a separate object. Each
 * getter and setter passes straight to the wrapped request, so an edit made here changes the
 * request itself and no value is held here.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup.GeneratedCode
{
    /// <summary>
    /// What a property grid shows for an ExternalAmpCorSetupRequest: the request's settings,
    /// read from and written to the request it wraps.
    /// </summary>
    public class ExternalAmpCorSetupRequestSurrogate
    {
        /// <summary>
        /// Set once in the constructor and never replaced, because the field is readonly.
        /// </summary>
        private readonly ExternalAmpCorSetupRequest m_Request;

        public ExternalAmpCorSetupRequestSurrogate(ExternalAmpCorSetupRequest request)
        {
            m_Request = request;
        }

        public string ID { get { return m_Request.ID; } set { m_Request.ID = value; } }
        public string Description { get { return m_Request.Description; } set { m_Request.Description = value; } }
        /// <summary>
        /// Arrays pass through as the request gets and sets them; this class makes no copy.
        /// </summary>
        public double[] Frequency { get { return m_Request.Frequency; } set { m_Request.Frequency = value; } }
        public double[] Amplitude { get { return m_Request.Amplitude; } set { m_Request.Amplitude = value; } }
        public double[] Phase { get { return m_Request.Phase; } set { m_Request.Phase = value; } }
        public Guid GUID { get { return m_Request.GUID; } set { m_Request.GUID = value; } }
        public ExtAmpCorRequestMode RequestMode { get { return m_Request.RequestMode; } set { m_Request.RequestMode = value; } }
    }
}
