/*
 * Callback signature carrying one front-end capability with an on/off value.
 */
namespace HADS
{
    public delegate void FrontEndComponentHandler(FrontEndCapabilityEnum capability, bool value);
}
