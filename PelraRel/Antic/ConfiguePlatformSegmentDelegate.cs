/*
 * Callback signature that receives an IPlatform together with an FftDirective.
 */
namespace Antic
{
    public delegate void ConfiguePlatformSegmentDelegate(IPlatform platform, FftDirective spec);
}
