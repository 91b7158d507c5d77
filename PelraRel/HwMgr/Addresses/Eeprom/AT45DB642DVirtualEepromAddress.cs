namespace HwMgr.Addresses.Eeprom
{
   using System.Threading;
   using HwMgr.Addresses.Serial;
   using HwMgr.Devices;

   /// <summary>
   /// A class to talk to the Atmel AT45DB642D EEPROM.
   /// </summary>   
   public class AT45DB642DVirtualEepromAddress : EepromRamAddress
   {
      /// <summary>
      /// Constructs an object to talk to a specific address on the EEPROM.
      /// </summary>
      /// <param name="devIn">The hardware device</param>
      /// <param name="abortHandle">Handle to EventSet to indicate exit()</param>
      public AT45DB642DVirtualEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
         : base(devIn, abortHandle, new EepromAT45DB642D()) { }

   }

}
