/*
 * Callback signature carrying one front-end capability and its numeric value.
 */
namespace HADS
{
    public delegate void FrontEndCapabilityHandler(FrontEndCapabilityEnum capability, double value);
}
