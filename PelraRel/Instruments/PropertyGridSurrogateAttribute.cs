using System;

namespace PelraRel.Instruments
{
    /// <summary>
    /// Names the class a property grid shows in place of the marked request: an object that
    /// exposes the request's settings for editing.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class PropertyGridSurrogateAttribute : Attribute
    {
        private readonly Type m_SurrogateType;

        public PropertyGridSurrogateAttribute(Type surrogateType)
        {
            m_SurrogateType = surrogateType;
        }

        public Type SurrogateType
        {
            get { return m_SurrogateType; }
        }
    }
}
