/*
 * Exception subclass whose only constructor passes its message straight to the base Exception.
 */
using System;

namespace HwMgr
{
    public class HardwareManagerException : Exception 
    {
        public HardwareManagerException(string message): base(message){}
    }
}
