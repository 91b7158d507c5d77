/*
 * Filters EEPROM writes by hardware ID. Only a write exactly one header long is passed on, and
 * only if the base hardware ID decoded from that header is in the list built through HardwareIDs;
 * every other write is silently dropped.
 */
namespace HwMgr.Addresses.Eeprom
{
   using HwMgr.Addresses.Serial;
   using HwMgr.Devices;
   using System;
   using System.Collections.Generic;
   using System.Linq;
   using System.Net;
   using System.Threading;

   [XmlType("ConditionalFtdiUsbToXilinxSpiAT45DB642D")]
   public class ConditionalFtdiUsbToXilinxSpiAT45DB642DEepromAddress : FtdiUsbToXilinxSpiAT45DB642DEepromAddress
   {
      private List<ushort> m_HWIDs = new List<ushort>();

      /// <summary>
      /// Each assignment appends, so repeated hwid values build an allow list; an empty list blocks
      /// all writes.
      /// </summary>
      [XmlProperty("hwid")]
      public ushort HardwareIDs { set { m_HWIDs.Add(value); } }

      public ConditionalFtdiUsbToXilinxSpiAT45DB642DEepromAddress(HardwareDevice devIn,
                                                                  EventWaitHandle abortHandle)
         : base(devIn, abortHandle) { }

      /// <summary>
      /// Hides the base write rather than overriding it, so only calls made through this type are
      /// filtered.
      /// </summary>
      public new void write(int byteCount, byte[] srcPtr, int startOffset)
      {
         int hdrLen = System.Runtime.InteropServices.Marshal.SizeOf(typeof(EepromHeader.EeHeader));
         if (hdrLen == byteCount)
         {
            EepromHeader.EeHeader hdr = new EepromHeader.EeHeader(srcPtr);
            // Hardware_Id is converted from network byte order before the base ID is extracted.
            ushort hwID = (ushort)EepromHeader.ExtractBaseHdwId((ushort)IPAddress.NetworkToHostOrder(hdr.Hardware_Id));
            if (m_HWIDs.Contains(hwID))
               base.write(byteCount, srcPtr, startOffset);
         }
      }
   }
}
