namespace HADS
{
    /// <summary>
    /// Wideband front end 500 MHz filter bypass switch, "WBFrontEndFilterBypassSwitch" of
    /// LowNoiseInputSwitch, which shares the 25 V supply line with the ULNP switch. Closed routes
    /// the filter, Opened the bypass. Negative logic as the other bypass switches.
    /// </summary>
    public class WBFrontEndFilterBypassSwitch : BasicSwitch
    {
        public WBFrontEndFilterBypassSwitch()
        {
            SwitchLogic = SenseEnum.Negative;
        }
    }
}
