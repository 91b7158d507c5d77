using System.Collections.Generic;

namespace HwMgr.Addresses
{
    /// <summary>
    /// What the hardware manager and the address handles need of an address: its description
    /// from the device file (size, access, initial value), its set-up, and reads, writes and
    /// deferred (echo) writes in each integer width and as real values. Address is the common
    /// implementation.
    /// </summary>
    public interface IAddress
    {
        AccessType DefaultAccess { get; }
        uint Size { get; set; }
        AccessType Access { get; set; }
        ulong InitialValue { get; set; }
        string ExtensionString { get; }
        bool UseFloatingPointValues { get; }

        void SetAddressTypeString(string type);
        void Init();
        void PostInit();
        int Ctrl(int function, ref object data);

        void write(byte value, bool bForceWrite = false, uint bitEnable = 0);
        void write(ushort value, bool bForceWrite = false, uint bitEnable = 0);
        void write(uint value, bool bForceWrite = false, uint bitEnable = 0);
        void write(ulong value, bool bForceWrite = false, uint bitEnable = 0);
        void WriteReal(float value, bool bForceWrite = false);
        void WriteReal(double value, bool bForceWrite = false);

        void read(out byte rtrn, bool maskedWrite = false);
        void read(out ushort rtrn, bool maskedWrite = false);
        void read(out uint rtrn, bool maskedWrite = false);
        void read(out ulong rtrn, bool maskedWrite = false);
        void ReadReal(out float rtrn, bool maskedWrite = false);
        void ReadReal(out double rtrn, bool maskedWrite = false);

        int echoWrite(byte value, int pause, List<DataPacket> stream);
        int echoWrite(ushort value, int pause, List<DataPacket> stream);
        int echoWrite(uint value, int pause, List<DataPacket> stream);
        int echoWrite(ulong value, int pause, List<DataPacket> stream);
        int echoInfo(byte value, int pause, out uint bitWidth);
        int echoInfo(ushort value, int pause, out uint bitWidth);
        int echoInfo(uint value, int pause, out uint bitWidth);
        int echoInfo(ulong value, int pause, out uint bitWidth);
    }
}
