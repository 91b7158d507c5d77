/*
 * Callback signature for reporting a bucket change through BucketChangedEventArgs.
 */
using PelraRel.NativeMemory.Arrays;

namespace Antic
{
    public delegate void BucketChangedEventHandler(BucketChangedEventArgs args);
}
