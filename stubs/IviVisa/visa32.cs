// Stand-in for the VISA C library wrapper (visa32) over the stand-in bus: opening the default
// resource manager, opening and closing an instrument, and the GPIB remote-enable control the
// project uses to send an instrument back to local.
using Ivi.Visa.Interop;
using System.Collections.Generic;

public static class visa32
{
    public const int VI_SUCCESS = 0;
    public const short VI_GPIB_REN_ADDRESS_GTL = 6;

    private static readonly Dictionary<int, SimulatedInstrument> sm_Sessions = new Dictionary<int, SimulatedInstrument>();
    private static int sm_NextSession = 1;

    public static int viOpenDefaultRM(out int sesn)
    {
        lock (sm_Sessions)
        {
            sesn = sm_NextSession++;
            sm_Sessions[sesn] = null;
        }
        return VI_SUCCESS;
    }

    public static int viOpen(int sesn, string viDesc, int mode, int timeout, out int vi)
    {
        vi = 0;
        SimulatedInstrument instrument = SimulatedInstrument.Find(viDesc);
        if (instrument == null)
        {
            return ResourceManager.VI_ERROR_RSRC_NFOUND;
        }
        lock (sm_Sessions)
        {
            vi = sm_NextSession++;
            sm_Sessions[vi] = instrument;
        }
        return VI_SUCCESS;
    }

    public static int viGpibControlREN(int vi, short mode)
    {
        SimulatedInstrument instrument;
        lock (sm_Sessions)
        {
            if (!sm_Sessions.TryGetValue(vi, out instrument) || instrument == null)
            {
                return MessageSessionError;
            }
        }
        if (mode == VI_GPIB_REN_ADDRESS_GTL)
        {
            instrument.GoToLocal();
        }
        return VI_SUCCESS;
    }

    public static int viClose(int vi)
    {
        lock (sm_Sessions) { sm_Sessions.Remove(vi); }
        return VI_SUCCESS;
    }

    private const int MessageSessionError = unchecked((int)0xBFFF000E);
}
