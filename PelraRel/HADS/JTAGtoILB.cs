using System;
using System.Windows;
using System.IO;
using System.Text;
using PelraRel.Physics.Logging;
using System.Diagnostics;

namespace HADS
{
public class JtagToIlb
{
    #region Other Methods
    protected class LenVal
    {
        public Int16 Len;
        public byte[] Val;
    }

    protected EepromLatch m_EepromLatch;
    protected FileStream m_InStream;

    protected JtagToIlb(EepromLatch targetDevice)
    {
        m_EepromLatch = targetDevice;
    }

    /// <summary>
    /// exitShift must be 0 or 1. When it is 1, the final bit is sent in a separate command byte
    /// that also leaves the shift state.
    /// </summary>
    protected bool ShiftJtagIoData(Int32 numBits, LenVal tdi, LenVal tdoCaptured, Int32 exitShift)
    {
        byte[] pckVal = null;
        int tdiIndex = 0; //index to valid Tdi byte
        int shiftLen = tdi.Len;
        int tdoIdx = 0;

        // Confirm that exitShift is a boolean
        Debug.Assert((exitShift == 1) || (exitShift == 0));

        // Use the sign properties of the match (6-bit) command to reduce 
        // this expression, to a multiplication of exitShift only.
        // By using this expression, command and parameter are encoded 
        // in 1 byte, reducing time and resource overhead.
        int pref = exitShift * (2);

        // True when the exit bit alone fills the top byte. For example, numBits 9 gives 2 bytes,
        // but 8 bits gives 1, so the first byte of tdi is skipped and the copy is one byte
        // shorter.
        if (GetAsNumberOfBytes(numBits) > GetAsNumberOfBytes(numBits - exitShift))
        { // adjust for the byte boudary shift
            shiftLen -= 1;
            tdiIndex = 1; //increment index to aligned with data
            // need to remove the significance of the tdo valid data
            if (tdoCaptured != null)
            {
                tdoCaptured.Val[0] = 0;
            }
        }
        bool success;
        try
        {
            //pckval is preffix + bytes + stop code
            int pckLen = shiftLen + pref + 1;
            pckVal = new byte[pckLen];

            if ((numBits - exitShift) > 0)
            {	//only if we are supposedly shifting in/out some bits 
                Buffer.BlockCopy(tdi.Val, tdiIndex, pckVal, pref, shiftLen);
                pckVal[pckLen - 1] = 1;//stop byte, trailling data is forced
            }
            if (exitShift != 0)
            {
                // The bit position of the exit bit inside tdi.Val[0]. For numBits 9 that is (9 +
                // 7) % 8 = 0, and for 12 it is 2.
                tdoIdx = (numBits + 7) % 8;
                //consolidating command and code in a single byte
                //bit[7]=0 & bit[6]=1 is LAST packet command
                //bit[5:0] is bit counter for JTAG
                pckVal[0] = (byte)(tdi.Val[0] >> tdoIdx);
                pckVal[1] = 3;//stop code when LAST
            } //matches the IcyiqLatch command bit pattern set beofre usage.

            if (tdoCaptured != null)
            {
                // The same buffer is sent and then overwritten with the captured TDO, so the
                // read-back below uses the offsets used to pack it.
                success = m_EepromLatch.Get(pckLen, pckVal, (numBits - exitShift));
                if (success)
                {
                    if ((numBits - exitShift) > 0)
                    {	// only if we are supposedly shifting in/out some bits 
                        Buffer.BlockCopy(pckVal, pref, tdoCaptured.Val, tdiIndex, shiftLen);
                    }
                    if (exitShift != 0)
                    { //or the d[7:6] bits and complete the last byte.
                        tdoCaptured.Val[0] |= (byte)(pckVal[0] << tdoIdx);
                    }
                    // A failed read reports Len 0 so callers can tell nothing valid was captured.
                    tdoCaptured.Len = tdi.Len; // original length TDI and TDO always have same length
                }
                else
                {
                    tdoCaptured.Len = 0;
                }
            }
            else
            {
                success = m_EepromLatch.Set(pckLen, pckVal, (numBits - exitShift));
            }
        }
        finally
        {
            pckVal = null;
        }
        return success;
    }

    protected void JtagWaitTime(int microsec)
    {
        // The wait is sent as a 4-byte little-endian count with a zero bit count.
        m_EepromLatch.Set(4, BitConverter.GetBytes(microsec), 0);
    }

    //helpers

    protected Int16 GetAsNumberOfBytes(int numBits)
    {
        // Rounds up. For example, 9 bits gives 2 bytes and 0 bits gives 0.
        return (Int16)((numBits + 7) / 8);
    }

    /// <summary>
    /// Big-endian: Val[0] is the most significant byte. More than 4 bytes overflow, and the high
    /// bytes are shifted out.
    /// </summary>
    protected int GetLenValue(LenVal lenVal)
    {
        Int32 val = 0;
        for (Int16 idx = 0; idx < lenVal.Len; idx++)
        {
            val = val << 8;
            val = val | lenVal.Val[idx];
        }
        return val;
    }
    /// <summary>
    /// Compares tdoExpected.Len bytes from the last byte down, stopping at the first mismatch. All
    /// arrays must be at least that long, and a null mask compares every bit.
    /// </summary>
    protected bool EqualLenVal(LenVal tdoExpected, LenVal tdoCaptured, LenVal tdoMask)
    {
        byte valTdo, valTdi, valMask;
        bool isEqual = true;
        Int16 idx = tdoExpected.Len;
        while (isEqual && (idx-- > 0))
        {
            valTdo = tdoExpected.Val[idx];
            valTdi = tdoCaptured.Val[idx];
            if (tdoMask != null)
            {
                valMask = tdoMask.Val[idx];
                valTdo &= valMask;
                valTdi &= valMask;
            }
            if (valTdo != valTdi)
            {
                isEqual = false;
            }
        }
        return isEqual;
    }

    /// <summary>
    /// Big-endian add that ripples the carry from the last byte. A carry out of Val[0] is dropped,
    /// so 0xFF + 0x01 in one byte gives 0x00.
    /// </summary>
    protected void AddLenVal(LenVal result, LenVal lenVal1, LenVal lenVal2)
    {
        result.Len = lenVal1.Len;
        byte carry = 0;
        UInt16 sum;
        Int16 idx = lenVal1.Len;
        UInt16 vec1;
        UInt16 vec2;
        while (idx-- > 0)
        {
            vec1 = lenVal1.Val[idx];
            vec2 = lenVal2.Val[idx];
            sum = (UInt16)(vec1 + vec2 + carry);
            carry = (sum > 0xFF) ? (byte)1 : (byte)0;
            result.Val[idx] = (byte)sum;
        }
    }

    protected void PrintLenVal(string appendData, LenVal lenVal, TraceEventType traceLevel)
    {
        if (lenVal != null)
        {
            StringBuilder msg = new System.Text.StringBuilder();
            msg.Append(appendData);
            for (int idx = 0; idx < lenVal.Len; idx++)
            {
                int msn = lenVal.Val[idx] >> 4;
                int lsn = lenVal.Val[idx] & 0xF;
                msg.Append(msn.ToString("X"));
                msg.Append(lsn.ToString("X"));
                // Emits a trace line after byte index 80, 160 and so on, so the first line holds
                // 81 bytes and later lines hold 80.
                if (idx > 0 && idx % 80 == 0)
                {
                    PhysicsTrace.Trace(traceLevel, msg.ToString());
                    msg.Clear();
                }
            }
            PhysicsTrace.Trace(traceLevel, msg.ToString());
        }
    }
    #endregion
}
}
