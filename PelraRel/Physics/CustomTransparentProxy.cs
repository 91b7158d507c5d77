/*
 * Attribute holding one proxy name string, set only through the constructor and read back via
 * ProxyName.
 */
using System;
namespace PelraRel.Physics 
{
  [AttributeUsage(AttributeTargets.All)]
  public class CustomTransparentProxy : Attribute
  {
    string m_ProxyName;

    public CustomTransparentProxy(string proxyNameIn)
    {
        m_ProxyName = proxyNameIn;
    }

    public string ProxyName
    {
        get { return m_ProxyName; }
    }
  }
}
