using System;
using System.Xml.XPath;

namespace HADS
{
    public class SclLatch : Latch
    {

        #region Member Data
        private ulong m_shadow;

        #endregion

        #region Constructors
        public SclLatch() 
            : base()
        {
            // Starts at ulong.MaxValue so the first Set of any Byte, UInt16 or UInt32 value
            // differs from the shadow and always reaches the base latch.
            m_shadow= ulong.MaxValue;
        }

        #endregion

        #region Public Methods

        // Latches a value to its addresses IF it has changed value from the shadow register.
        // bForceWrite is passed on to the base latch when the value has changed
        public override bool Set(Byte value, bool bForceWrite = false)
        {
            bool status = true;
            // When the value equals the shadow, the base latch is not called and bForceWrite has
            // no effect; true is returned.
            if (value != m_shadow)
            {
                m_shadow = value;
                status = base.Set(value, bForceWrite);
            }

            return status;
        }

        // Latches a value to its addresses IF it has changed value from the shadow register.
        // bForceWrite is passed on to the base latch when the value has changed
        public override bool Set(UInt16 value, bool bForceWrite = false)
        {
            bool status = true;
            if (value != m_shadow)
            {
                m_shadow = value;
                status = base.Set(value, bForceWrite);
            }

            return status;
        }

        // Latches a value to its addresses IF it has changed value from the shadow register.
        // bForceWrite is passed on to the base latch when the value has changed
        public override bool Set(UInt32 value, bool bForceWrite = false)
        {
            bool status = true;
            if (value != m_shadow)
            {
                m_shadow = value;
                status = base.Set(value, bForceWrite);
            }

            return status;
        }

        // Latches a non-negative value to its addresses and updates the shadow register.
        // bForceWrite is passed on to the base latch
        public override bool Set(Int32 value, bool bForceWrite = false)
        {
            // This overload does not compare with the shadow, so every non-negative Int32 is
            // written to the base latch.
            bool status = true;
            // Negative values throw rather than wrap when cast to ulong for the shadow.
            if (value < 0)
            {
                throw (new Exception(this.Name + " SclLatch can not take negative number"));
            }

            // The shadow is updated before the base write, so a failed write still leaves it
            // holding the new value and an equal later value is skipped.
            m_shadow = (ulong)value;
            status = base.Set(value, bForceWrite);
            
            return status;
        }

        // Latches a value to its addresses IF it has changed value from the shadow register.
        // bForceWrite is passed on to the base latch when the value has changed
        public override bool Set(ulong value, bool bForceWrite = false)
        {
            bool status = true;
            // Writing ulong.MaxValue as the very first value is skipped, because it matches the
            // initial shadow.
            if (value != m_shadow)
            {
                m_shadow = value;
                status = base.Set(value, bForceWrite);
            }

            return status;
        }

        #endregion

    }
}
