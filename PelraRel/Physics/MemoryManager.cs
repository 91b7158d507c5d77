/*
 * Carves slices out of five large arrays allocated up front, one each of double, float, int, ulong
 * and byte, through one ArrayManager per array. It also keeps three double, float and int managers
 * that are built with no array. The static constructor builds every array and manager the first
 * time the class is used, so most members simply forward to one of these managers. Each GetSegment
 * call takes a slice and records it in a per-thread list: a dictionary keyed by managed thread ID
 * for the shared pools, and a ThreadLocal list for the other three managers.
 * ClearAllThreadSegments uses those lists to hand back only the calling thread's slices, while
 * ClearAllSegments resets every manager at once. Disposable slices skip the lists entirely.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace PelraRel.Physics
{
    /// <summary>
    /// Static front over fixed pools of double, float, int, ulong and byte elements, plus three
    /// managers that have no shared array. Slices taken through the GetSegment methods are tracked
    /// per thread, so a thread can release all of its slices at once.
    /// </summary>
    public sealed class MemoryManager
    {
        #region Singleton Pattern

        /// <summary>
        /// volatile lets the unlocked first check see only a fully built instance. The second check
        /// inside the lock stops two threads that both passed the first check from each creating
        /// one.
        /// </summary>
        private static volatile MemoryManager m_Instance;
        /// <summary>
        /// This is the lock target for the double-checked creation in Instance. Because it is a
        /// private object, code outside this class cannot lock on it and block or interleave with
        /// that check. Its field initializer runs before the static constructor body.
        /// </summary>
        private static object m_SyncRoot = new Object();
        /// <summary>
        /// Every other member of this class is static, so the instance carries no state of its own.
        /// </summary>
        public static MemoryManager Instance
        {
            // Reading this property touches a static field, so it also triggers the static
            // constructor, and with it every pool allocation, if that has not run yet.
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                            m_Instance = new MemoryManager();
                    }
                }

                // Every call after the first returns the same object.
                return m_Instance;
            }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Runs once, before any static member is first used, so every pool exists before the first
        /// GetSegment call. Each array must be created before the manager that receives it.
        /// </summary>
        static MemoryManager()
        {

            // All five arrays are allocated here in one go, before any slice is requested:
            // 88,000,000 + 32,000,000 + 65,000,000 + 136,000 + 170,000 = 185,306,000 bytes, about
            // 176.7 megabytes at 1,048,576 bytes each. If an allocation throws, the runtime
            // reports a TypeInitializationException, and every later use of the class fails the
            // same way.
            m_ArrayDouble = new double[DEFAULT_POOL_SIZE_DOUBLE];
            m_ArrayFloat = new float[DEFAULT_POOL_SIZE_FLOAT];
            m_ArrayInt = new int[DEFAULT_POOL_SIZE_INT];
            m_ArrayULong = new ulong[DEFAULT_POOL_SIZE_ULONG];
            m_ArrayByte = new byte[DEFAULT_POOL_SIZE_BYTE];

            // Each manager receives the array built just above as the pool it carves from. The
            // arrays are private and are not passed anywhere else in this class, so each pool
            // belongs to exactly one manager.
            m_ArrayManagerDouble = new Common.MemoryManager.ArrayManager<double>(m_ArrayDouble);
            m_ArrayManagerFloat = new Common.MemoryManager.ArrayManager<float>(m_ArrayFloat);
            m_ArrayManagerInt = new Common.MemoryManager.ArrayManager<int>(m_ArrayInt);
            m_ArrayManagerULong = new Common.MemoryManager.ArrayManager<ulong>(m_ArrayULong);
            m_ArrayManagerByte = new Common.MemoryManager.ArrayManager<byte>(m_ArrayByte);

            // These three managers get null in place of a pool array, unlike the five above, and
            // there are no ulong or byte counterparts.
            m_ArrayManagerIndividualBackingDouble = new Common.MemoryManager.ArrayManager<double>(null);
            m_ArrayManagerIndividualBackingFloat = new Common.MemoryManager.ArrayManager<float>(null);
            m_ArrayManagerIndividualBackingInt = new Common.MemoryManager.ArrayManager<int>(null);

            // All eight managers get the same User value. It is set once here and never changed
            // elsewhere in this class.
            m_ArrayManagerDouble.User = "PelraRel Technologies";
            m_ArrayManagerFloat.User = "PelraRel Technologies";
            m_ArrayManagerInt.User = "PelraRel Technologies";
            m_ArrayManagerULong.User = "PelraRel Technologies";
            m_ArrayManagerByte.User = "PelraRel Technologies";

            m_ArrayManagerIndividualBackingDouble.User = "PelraRel Technologies";
            m_ArrayManagerIndividualBackingFloat.User = "PelraRel Technologies";
            m_ArrayManagerIndividualBackingInt.User = "PelraRel Technologies";

            // Keyed by managed thread ID; each value holds the slices that thread took through
            // GetSegment.
            m_AllocationListDouble = new Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<double>>>();
            m_AllocationListFloat = new Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<float>>>();
            m_AllocationListInt = new Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<int>>>();
            m_AllocationListULong = new Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<ulong>>>();
            m_AllocationListByte = new Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<byte>>>();

            // The factory gives each thread its own empty list the first time that thread reads
            // Value.
            m_AllocationListIndividualBackingDouble =
                new ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<double>>>(
                    () => new List<Common.MemoryManager.ArraySegmentEx<double>>());
            m_AllocationListIndividualBackingFloat =
                new ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<float>>>(
                    () => new List<Common.MemoryManager.ArraySegmentEx<float>>());
            m_AllocationListIndividualBackingInt =
                new ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<int>>>(
                    () => new List<Common.MemoryManager.ArraySegmentEx<int>>());
        }
        #endregion

        #region Variable Declarations

        /// <summary>
        /// Pool sizes count elements, not bytes. 11,000,000 doubles take 88,000,000 bytes, and
        /// 16,250,000 ints take 65,000,000 bytes.
        /// </summary>
        private const Int32 DEFAULT_POOL_SIZE_DOUBLE = 11000000;
        /// <summary>
        /// Float pool: 8,000,000 × 4 = 32,000,000 bytes.
        /// </summary>
        private const Int32 DEFAULT_POOL_SIZE_FLOAT = 8000000;
        private const Int32 DEFAULT_POOL_SIZE_INT = 16250000;
        /// <summary>
        /// ulong pool: 17,000 × 8 = 136,000 bytes, far smaller than the double, float and int
        /// pools.
        /// </summary>
        private const Int32 DEFAULT_POOL_SIZE_ULONG = 17000;
        /// <summary>
        /// byte pool: one byte per element, so 170,000 bytes.
        /// </summary>
        private const Int32 DEFAULT_POOL_SIZE_BYTE = 170000;
        /// <summary>
        /// 1024 × 1024.
        /// </summary>
        private const int BYTES_IN_A_MEGABYTE = 1048576;

        /// <summary>
        /// The = null initializers run first, and the static constructor body then assigns each
        /// readonly field once. After that no member of this class can point these fields at
        /// another manager.
        /// </summary>
        private static readonly Common.MemoryManager.ArrayManager<double> m_ArrayManagerDouble = null;
        private static readonly Common.MemoryManager.ArrayManager<float> m_ArrayManagerFloat = null;
        private static readonly Common.MemoryManager.ArrayManager<int> m_ArrayManagerInt = null;
        private static readonly Common.MemoryManager.ArrayManager<ulong> m_ArrayManagerULong = null;
        private static readonly Common.MemoryManager.ArrayManager<byte> m_ArrayManagerByte = null;

        /// <summary>
        /// The GetIndividualBackingSegment and ClearIndividualBacking methods use these three
        /// managers, and ClearAllSegments and ClearAllThreadSegments also reach them. The
        /// GetSegment and ClearSegment methods never do.
        /// </summary>
        private static readonly Common.MemoryManager.ArrayManager<double> m_ArrayManagerIndividualBackingDouble = null;
        private static readonly Common.MemoryManager.ArrayManager<float> m_ArrayManagerIndividualBackingFloat = null;
        private static readonly Common.MemoryManager.ArrayManager<int> m_ArrayManagerIndividualBackingInt = null;

        /// <summary>
        /// These arrays are only handed to the managers in the static constructor. No other member
        /// here reads them directly, so all access to the pool memory goes through the managers.
        /// </summary>
        private static readonly double[] m_ArrayDouble = null;
        private static readonly float[] m_ArrayFloat = null;
        private static readonly int[] m_ArrayInt = null;
        private static readonly ulong[] m_ArrayULong = null;
        private static readonly byte[] m_ArrayByte = null;

        /// <summary>
        /// All threads share these dictionaries. AddToAllocationList locks on the dictionary object
        /// itself while it looks up or inserts the calling thread's key.
        /// </summary>
        private static Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<double>>> m_AllocationListDouble = null;
        private static Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<float>>> m_AllocationListFloat = null;
        private static Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<int>>> m_AllocationListInt = null;
        private static Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<ulong>>> m_AllocationListULong = null;
        private static Dictionary<int, List<Common.MemoryManager.ArraySegmentEx<byte>>> m_AllocationListByte = null;

        /// <summary>
        /// Each thread sees only its own list through Value, so the IndividualBacking methods
        /// append and clear without any lock.
        /// </summary>
        private static ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<double>>> m_AllocationListIndividualBackingDouble = null;
        private static ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<float>>> m_AllocationListIndividualBackingFloat = null;
        private static ThreadLocal<List<Common.MemoryManager.ArraySegmentEx<int>>> m_AllocationListIndividualBackingInt = null;

        #endregion

        #region Properties

        /// <summary>
        /// This exposes the shared manager itself. A caller who takes slices from it directly skips
        /// AddToAllocationList, so ClearAllThreadSegments will not release those slices.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArrayManager<double> ArrayManagerDouble
        {
            get { return m_ArrayManagerDouble; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<float> ArrayManagerFloat
        {
            get { return m_ArrayManagerFloat; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<int> ArrayManagerInt
        {
            get { return m_ArrayManagerInt; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<ulong> ArrayManagerULong
        {
            get { return m_ArrayManagerULong; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<byte> ArrayManagerByte
        {
            get { return m_ArrayManagerByte; }
        }

        /// <summary>
        /// The same applies to the managers built without an array: slices taken from them directly
        /// never enter the ThreadLocal lists.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArrayManager<double> ArrayManagerIndividualBackingDouble
        {
            get { return m_ArrayManagerIndividualBackingDouble; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<float> ArrayManagerIndividualBackingFloat
        {
            get { return m_ArrayManagerIndividualBackingFloat; }
        }

        public static PelraRel.Common.MemoryManager.ArrayManager<int> ArrayManagerIndividualBackingInt
        {
            get { return m_ArrayManagerIndividualBackingInt; }
        }

        /// <summary>
        /// Falls back to an empty list only when the manager is null.
        /// </summary>
        public static List<Common.MemoryManager.ArraySegmentEx<double>> SegmentsDouble
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<double>> segments = new List<Common.MemoryManager.ArraySegmentEx<double>>();

                // The static constructor assigns every manager, so this branch is the normal path,
                // and the result is whatever the manager's Segments returns.
                if (m_ArrayManagerDouble != null)
                    segments = m_ArrayManagerDouble.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<float>> SegmentsFloat
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<float>> segments = new List<Common.MemoryManager.ArraySegmentEx<float>>();

                if (m_ArrayManagerFloat != null)
                    segments = m_ArrayManagerFloat.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<int>> SegmentsInt
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<int>> segments = new List<Common.MemoryManager.ArraySegmentEx<int>>();

                if (m_ArrayManagerInt != null)
                    segments = m_ArrayManagerInt.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<ulong>> SegmentsULong
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<ulong>> segments = new List<Common.MemoryManager.ArraySegmentEx<ulong>>();

                if (m_ArrayManagerInt != null)
                    segments = m_ArrayManagerULong.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<byte>> SegmentsByte
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<byte>> segments = new List<Common.MemoryManager.ArraySegmentEx<byte>>();

                if (m_ArrayManagerByte != null)
                    segments = m_ArrayManagerByte.Segments;

                return segments;
            }
        }

        /// <summary>
        /// The value comes from the manager, not from the ThreadLocal lists that
        /// GetIndividualBackingSegment fills. It is not limited to the calling thread's slices.
        /// </summary>
        public static List<Common.MemoryManager.ArraySegmentEx<double>> SegmentsIndividualBackingDouble
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<double>> segments = new List<Common.MemoryManager.ArraySegmentEx<double>>();

                if (m_ArrayManagerIndividualBackingDouble != null)
                    segments = m_ArrayManagerIndividualBackingDouble.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<float>> SegmentsIndividualBackingFloat
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<float>> segments = new List<Common.MemoryManager.ArraySegmentEx<float>>();

                if (m_ArrayManagerIndividualBackingFloat != null)
                    segments = m_ArrayManagerIndividualBackingFloat.Segments;

                return segments;
            }
        }

        public static List<Common.MemoryManager.ArraySegmentEx<int>> SegmentsIndividualBackingInt
        {
            get
            {
                List<Common.MemoryManager.ArraySegmentEx<int>> segments = new List<Common.MemoryManager.ArraySegmentEx<int>>();

                if (m_ArrayManagerIndividualBackingInt != null)
                    segments = m_ArrayManagerIndividualBackingInt.Segments;

                return segments;
            }
        }

        /// <summary>
        /// Reads 0 when the manager is null.
        /// </summary>
        public static int TotalLengthDouble
        {
            get
            {
                int totalLength = 0;

                // TotalLength is passed through unscaled. Turning it into bytes is left to the
                // caller, as the MegabytesAvailable properties below do for RemainingLength.
                if (m_ArrayManagerDouble != null)
                    totalLength = m_ArrayManagerDouble.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthFloat
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerFloat != null)
                    totalLength = m_ArrayManagerFloat.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthInt
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerInt != null)
                    totalLength = m_ArrayManagerInt.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthULong
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerULong != null)
                    totalLength = m_ArrayManagerULong.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthByte
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerByte != null)
                    totalLength = m_ArrayManagerByte.TotalLength;

                return totalLength;
            }
        }

        /// <summary>
        /// These three totals come from managers that were given a null array. Whatever length they
        /// report comes from the manager itself, not from a pool allocated in this class.
        /// </summary>
        public static int TotalLengthIndividualBackingDouble
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerIndividualBackingDouble != null)
                    totalLength = m_ArrayManagerIndividualBackingDouble.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthIndividualBackingFloat
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerIndividualBackingFloat != null)
                    totalLength = m_ArrayManagerIndividualBackingFloat.TotalLength;

                return totalLength;
            }
        }

        public static int TotalLengthIndividualBackingInt
        {
            get
            {
                int totalLength = 0;

                if (m_ArrayManagerIndividualBackingInt != null)
                    totalLength = m_ArrayManagerIndividualBackingInt.TotalLength;

                return totalLength;
            }
        }

        /// <summary>
        /// Counts free elements, not bytes.
        /// </summary>
        public static int RemainingLengthDouble
        {
            get
            {
                int remainingLength = 0;

                // RemainingLength is passed through unchanged, and MegabytesAvailableDouble below
                // converts this same value into whole megabytes.
                if (m_ArrayManagerDouble != null)
                    remainingLength = m_ArrayManagerDouble.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthFloat
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerFloat != null)
                    remainingLength = m_ArrayManagerFloat.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthInt
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerInt != null)
                    remainingLength = m_ArrayManagerInt.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthULong
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerULong != null)
                    remainingLength = m_ArrayManagerULong.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthByte
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerByte != null)
                    remainingLength = m_ArrayManagerByte.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthIndividualBackingDouble
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerIndividualBackingDouble != null)
                    remainingLength = m_ArrayManagerIndividualBackingDouble.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthIndividualBackingFloat
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerIndividualBackingFloat != null)
                    remainingLength = m_ArrayManagerIndividualBackingFloat.RemainingLength;

                return remainingLength;
            }
        }

        public static int RemainingLengthIndividualBackingInt
        {
            get
            {
                int remainingLength = 0;

                if (m_ArrayManagerIndividualBackingInt != null)
                    remainingLength = m_ArrayManagerIndividualBackingInt.RemainingLength;

                return remainingLength;
            }
        }

        /// <summary>
        /// The multiply and divide run in int before the result is widened to double, so the answer
        /// is whole megabytes rounded down. A full pool of 11,000,000 doubles gives 88,000,000 /
        /// 1,048,576 = 83, not 83.9. With the pool sizes here the product stays within int.
        /// </summary>
        public static double MegabytesAvailableDouble
        {
            get
            {
                double mbAvailable = 0;

                // The int product must stay at or below 2,147,483,647, so RemainingLength must
                // stay below 268,435,456 doubles. For example, half a pool, 5,500,000 doubles,
                // gives 44,000,000 / 1,048,576 = 41.
                if (m_ArrayManagerDouble != null)
                    mbAvailable = (m_ArrayManagerDouble.RemainingLength * 8) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableFloat
        {
            get
            {
                double mbAvailable = 0;

                // A full pool of 8,000,000 floats gives 32,000,000 / 1,048,576 = 30.
                if (m_ArrayManagerFloat != null)
                    mbAvailable = (m_ArrayManagerFloat.RemainingLength * 4) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableInt
        {
            get
            {
                double mbAvailable = 0;

                // A full pool of 16,250,000 ints gives 65,000,000 / 1,048,576 = 61.
                if (m_ArrayManagerInt != null)
                    mbAvailable = (m_ArrayManagerInt.RemainingLength * 4) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableULong
        {
            get
            {
                double mbAvailable = 0;

                // A full pool of 17,000 ulongs is 136,000 bytes, which reads as 0.
                if (m_ArrayManagerULong != null)
                    mbAvailable = (m_ArrayManagerULong.RemainingLength * 8) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableByte
        {
            get
            {
                double mbAvailable = 0;

                // Anything under 1,048,576 bytes reads as 0, so the full 170,000-byte pool also
                // reads as 0.
                if (m_ArrayManagerByte != null)
                    mbAvailable = m_ArrayManagerByte.RemainingLength / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableIndividualBackingDouble
        {
            get
            {
                // This uses the same whole-megabyte int arithmetic as MegabytesAvailableDouble.
                // For example, 1,000,000 free doubles read as 8,000,000 / 1,048,576 = 7.
                double mbAvailable = 0;

                if (m_ArrayManagerIndividualBackingDouble != null)
                    mbAvailable = (m_ArrayManagerIndividualBackingDouble.RemainingLength * 8) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableIndividualBackingFloat
        {
            get
            {
                double mbAvailable = 0;

                // Floats take 4 bytes each, so 300,000 free floats give 1,200,000 / 1,048,576 = 1.
                if (m_ArrayManagerIndividualBackingFloat != null)
                    mbAvailable = (m_ArrayManagerIndividualBackingFloat.RemainingLength * 4) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        public static double MegabytesAvailableIndividualBackingInt
        {
            get
            {
                double mbAvailable = 0;

                // Ints take 4 bytes each, so anything under 262,144 free ints is under 1,048,576
                // bytes and reads as 0.
                if (m_ArrayManagerIndividualBackingInt != null)
                    mbAvailable = (m_ArrayManagerIndividualBackingInt.RemainingLength * 4) / BYTES_IN_A_MEGABYTE;

                return mbAvailable;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Takes a slice of the shared double pool and records it under the calling thread's ID.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<double> GetSegmentDouble(int size)
        {
            // The slice is recorded only after GetSegment returns. If the manager's GetSegment
            // throws, nothing is added to this thread's list.
            PelraRel.Common.MemoryManager.ArraySegmentEx<double> segment = m_ArrayManagerDouble.GetSegment(size);

            // T is inferred as double here, so AddToAllocationList takes its double branch and
            // files the slice under the current thread's ID in m_AllocationListDouble.
            AddToAllocationList(segment);

            return segment;
        }

        /// <summary>
        /// The wrapper receives the manager so it can hand the slice back itself. The slice is not
        /// added to any allocation list, so neither ClearAllThreadSegments nor
        /// RemoveFromAllocationList sees it.
        /// </summary>
        public static DisposableArraySegmentEx<double> GetDisposableSegmentDouble(int size)
        {
            // Both arguments name the same manager, so when the wrapper hands the slice back, it
            // goes to the pool it was cut from.
            return new DisposableArraySegmentEx<double>(m_ArrayManagerDouble, m_ArrayManagerDouble.GetSegment(size));
        }

        /// <summary>
        /// This follows the same steps as GetSegmentDouble against the float pool. The slice is
        /// filed under this thread's ID in m_AllocationListFloat.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<float> GetSegmentFloat(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<float> segment = m_ArrayManagerFloat.GetSegment(size);

            AddToAllocationList(segment);

            return segment;
        }

        /// <summary>
        /// This is the float counterpart of GetDisposableSegmentDouble. The slice is likewise never
        /// listed, so ClearAllThreadSegments leaves it alone.
        /// </summary>
        public static DisposableArraySegmentEx<float> GetDisposableSegmentFloat(int size)
        {
            return new DisposableArraySegmentEx<float>(m_ArrayManagerFloat, m_ArrayManagerFloat.GetSegment(size));
        }

        /// <summary>
        /// This is the int counterpart: take from the int pool, then file the slice in
        /// m_AllocationListInt under this thread's ID.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<int> GetSegmentInt(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<int> segment = m_ArrayManagerInt.GetSegment(size);

            AddToAllocationList(segment);

            return segment;
        }

        public static DisposableArraySegmentEx<int> GetDisposableSegmentInt(int size)
        {
            return new DisposableArraySegmentEx<int>(m_ArrayManagerInt, m_ArrayManagerInt.GetSegment(size));
        }

        /// <summary>
        /// The ulong pool holds only 17,000 elements in all, so requests here draw on a much
        /// smaller pool than the double, float and int methods do.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<ulong> GetSegmentULong(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<ulong> segment = m_ArrayManagerULong.GetSegment(size);

            AddToAllocationList(segment);

            return segment;
        }

        /// <summary>
        /// The slice is returned through the same ulong manager that cut it. It is not listed.
        /// </summary>
        public static DisposableArraySegmentEx<ulong> GetDisposableSegmentULong(int size)
        {
            return new DisposableArraySegmentEx<ulong>(m_ArrayManagerULong, m_ArrayManagerULong.GetSegment(size));
        }

        /// <summary>
        /// The byte pool holds 170,000 elements in all. The slice is recorded in
        /// m_AllocationListByte.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<byte> GetSegmentByte(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<byte> segment = m_ArrayManagerByte.GetSegment(size);

            AddToAllocationList(segment);

            return segment;
        }

        /// <summary>
        /// The slice is returned through the same byte manager that cut it, and
        /// ClearAllThreadSegments never sees it.
        /// </summary>
        public static DisposableArraySegmentEx<byte> GetDisposableSegmentByte(int size)
        {
            return new DisposableArraySegmentEx<byte>(m_ArrayManagerByte, m_ArrayManagerByte.GetSegment(size));
        }

        /// <summary>
        /// The slice comes from a manager that was built without a shared array. It is recorded in
        /// the calling thread's ThreadLocal list, not in the ID-keyed dictionary.
        /// </summary>
        public static PelraRel.Common.MemoryManager.ArraySegmentEx<double> GetIndividualBackingSegmentDouble(int size)
        {
            // The slice is recorded only after GetSegment returns, so a throwing GetSegment leaves
            // this thread's list unchanged.
            PelraRel.Common.MemoryManager.ArraySegmentEx<double> segment = m_ArrayManagerIndividualBackingDouble.GetSegment(size);

            // Value creates this thread's list on first access. Unlike AddToAllocationList, no key
            // check or lock is needed before appending.
            m_AllocationListIndividualBackingDouble.Value.Add(segment);

            return segment;
        }

        public static PelraRel.Common.MemoryManager.ArraySegmentEx<float> GetIndividualBackingSegmentFloat(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<float> segment = m_ArrayManagerIndividualBackingFloat.GetSegment(size);

            // The float slice goes into the current thread's own list, which only that thread can
            // reach through Value.
            m_AllocationListIndividualBackingFloat.Value.Add(segment);

            return segment;
        }

        public static PelraRel.Common.MemoryManager.ArraySegmentEx<int> GetIndividualBackingSegmentInt(int size)
        {
            PelraRel.Common.MemoryManager.ArraySegmentEx<int> segment = m_ArrayManagerIndividualBackingInt.GetSegment(size);

            // The int slice is recorded the same way, in the calling thread's ThreadLocal list.
            m_AllocationListIndividualBackingInt.Value.Add(segment);

            return segment;
        }

        /// <summary>
        /// Returns one slice to the shared pool but leaves it in the allocation list. Pair this
        /// with RemoveFromAllocationList on the same thread, so that a later ClearAllThreadSegments
        /// does not hand the slice back a second time.
        /// </summary>
        public static void ClearSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<double> segment)
        {
            m_ArrayManagerDouble.ClearSegment(segment);
        }

        /// <summary>
        /// This is the float counterpart. The slice still sits in the allocation list until
        /// RemoveFromAllocationList drops it on the thread that took it.
        /// </summary>
        public static void ClearSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<float> segment)
        {
            m_ArrayManagerFloat.ClearSegment(segment);
        }

        public static void ClearSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<int> segment)
        {
            // The int slice returns to the int pool, and its allocation-list entry is left as it
            // was.
            m_ArrayManagerInt.ClearSegment(segment);
        }

        public static void ClearSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<ulong> segment)
        {
            m_ArrayManagerULong.ClearSegment(segment);
        }

        public static void ClearSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<byte> segment)
        {
            m_ArrayManagerByte.ClearSegment(segment);
        }

        /// <summary>
        /// Same pairing rule applies, except that the entry sits in the calling thread's
        /// ThreadLocal list rather than the dictionary.
        /// </summary>
        public static void ClearIndividualBackingSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<double> segment)
        {
            m_ArrayManagerIndividualBackingDouble.ClearSegment(segment);
        }

        public static void ClearIndividualBackingSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<float> segment)
        {
            // Only the manager is told. The entry stays in the ThreadLocal list of whichever
            // thread took the slice.
            m_ArrayManagerIndividualBackingFloat.ClearSegment(segment);
        }

        public static void ClearIndividualBackingSegment(PelraRel.Common.MemoryManager.ArraySegmentEx<int> segment)
        {
            m_ArrayManagerIndividualBackingInt.ClearSegment(segment);
        }

        /// <summary>
        /// The list is passed to the manager as given. The allocation lists are left untouched.
        /// </summary>
        public static void ClearSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>> segments)
        {
            m_ArrayManagerDouble.ClearSegments(segments);
        }

        public static void ClearSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>> segments)
        {
            // Only the float manager is called; m_AllocationListFloat is not consulted or changed.
            m_ArrayManagerFloat.ClearSegments(segments);
        }

        public static void ClearSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>> segments)
        {
            m_ArrayManagerInt.ClearSegments(segments);
        }

        public static void ClearSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>> segments)
        {
            m_ArrayManagerULong.ClearSegments(segments);
        }

        public static void ClearSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>> segments)
        {
            m_ArrayManagerByte.ClearSegments(segments);
        }

        /// <summary>
        /// These release slices to the managers built without an array. Matching entries stay in
        /// the ThreadLocal lists until ClearAllThreadSegments or ClearAllSegments runs on the
        /// owning thread.
        /// </summary>
        public static void ClearIndividualBackingSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>> segments)
        {
            m_ArrayManagerIndividualBackingDouble.ClearSegments(segments);
        }

        public static void ClearIndividualBackingSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>> segments)
        {
            m_ArrayManagerIndividualBackingFloat.ClearSegments(segments);
        }

        public static void ClearIndividualBackingSegments(List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>> segments)
        {
            m_ArrayManagerIndividualBackingInt.ClearSegments(segments);
        }

        /// <summary>
        /// Returns every slice of every shared pool at once, whichever thread took it. The
        /// dictionary lists are emptied but their thread keys stay, so later allocations append to
        /// the same list objects.
        /// </summary>
        public static void ClearAllSegments()
        {
            // Managers are reset before the lists are emptied. Emptying the lists afterwards stops
            // a later ClearAllThreadSegments from passing these same slices back to a manager that
            // has already released them.
            m_ArrayManagerDouble.ClearSegments();
            m_ArrayManagerFloat.ClearSegments();
            m_ArrayManagerInt.ClearSegments();
            m_ArrayManagerULong.ClearSegments();
            m_ArrayManagerByte.ClearSegments();

            if (m_AllocationListDouble != null)
            {
                // Only each list's contents change, not the dictionary itself, so the foreach
                // enumerator is not invalidated by the Clear calls.
                foreach (KeyValuePair<int, List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>>> kvp in m_AllocationListDouble)
                {
                    // AddToAllocationList always stores a newly built list, so a null value is not
                    // produced by the code here; the check only keeps the loop from throwing.
                    if (kvp.Value != null)
                        kvp.Value.Clear();
                }
            }

            if (m_AllocationListFloat != null)
            {
                foreach (KeyValuePair<int, List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>>> kvp in m_AllocationListFloat)
                {
                    if (kvp.Value != null)
                        kvp.Value.Clear();
                }
            }

            if (m_AllocationListInt != null)
            {
                foreach (KeyValuePair<int, List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>>> kvp in m_AllocationListInt)
                {
                    if (kvp.Value != null)
                        kvp.Value.Clear();
                }
            }

            if (m_AllocationListULong != null)
            {
                foreach (KeyValuePair<int, List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>>> kvp in m_AllocationListULong)
                {
                    if (kvp.Value != null)
                        kvp.Value.Clear();
                }
            }

            if (m_AllocationListByte != null)
            {
                foreach (KeyValuePair<int, List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>>> kvp in m_AllocationListByte)
                {
                    if (kvp.Value != null)
                        kvp.Value.Clear();
                }
            }

            // Value reaches only the calling thread's list. Lists held by other threads keep their
            // entries, although their manager has already been cleared here.
            m_ArrayManagerIndividualBackingDouble.ClearSegments();
            m_AllocationListIndividualBackingDouble.Value.Clear();

            m_ArrayManagerIndividualBackingFloat.ClearSegments();
            m_AllocationListIndividualBackingFloat.Value.Clear();

            m_ArrayManagerIndividualBackingInt.ClearSegments();
            m_AllocationListIndividualBackingInt.Value.Clear();
        }

        /// <summary>
        /// Releases only what the calling thread took through the GetSegment and
        /// GetIndividualBackingSegment methods. Slices taken by other threads stay allocated.
        /// Disposable slices are never listed, so this call never releases them.
        /// </summary>
        public static void ClearAllThreadSegments()
        {
            // The ID is read once, so every lookup below uses the same key that
            // AddToAllocationList used when it filed this thread's slices.
            Int32 thisThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;

            // Lists are keyed by managed thread ID, so a thread that never took a slice of this
            // type has no entry and is skipped here.
            if (m_AllocationListDouble != null && m_AllocationListDouble.ContainsKey(thisThreadID))
            {
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>> segments =
                    m_AllocationListDouble[thisThreadID];

                // A null or empty list is skipped, so the pool is not asked to clear nothing.
                if (segments != null && segments.Count > 0)
                {
                    // The slices go back to the pool before the list is emptied. In the other
                    // order an empty list would be passed and the slices would stay allocated.
                    m_ArrayManagerDouble.ClearSegments(segments);
                    segments.Clear();
                }
            }

            // Float, int, ulong and byte repeat the double steps, each against its own dictionary
            // and manager: look up this thread's list, hand back its slices, then empty it.
            if (m_AllocationListFloat != null && m_AllocationListFloat.ContainsKey(thisThreadID))
            {
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>> segments =
                    m_AllocationListFloat[thisThreadID];

                if (segments != null && segments.Count > 0)
                {
                    m_ArrayManagerFloat.ClearSegments(segments);
                    segments.Clear();
                }
            }

            if (m_AllocationListInt != null && m_AllocationListInt.ContainsKey(thisThreadID))
            {
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>> segments =
                    m_AllocationListInt[thisThreadID];

                if (segments != null && segments.Count > 0)
                {
                    m_ArrayManagerInt.ClearSegments(segments);
                    segments.Clear();
                }
            }

            if (m_AllocationListULong != null && m_AllocationListULong.ContainsKey(thisThreadID))
            {
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>> segments =
                    m_AllocationListULong[thisThreadID];

                if (segments != null && segments.Count > 0)
                {
                    m_ArrayManagerULong.ClearSegments(segments);
                    segments.Clear();
                }
            }

            if (m_AllocationListByte != null && m_AllocationListByte.ContainsKey(thisThreadID))
            {
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>> segments =
                    m_AllocationListByte[thisThreadID];

                if (segments != null && segments.Count > 0)
                {
                    m_ArrayManagerByte.ClearSegments(segments);
                    segments.Clear();
                }
            }

            // Value is the calling thread's own list. It is handed over even when empty, because
            // reading Value for the first time creates an empty list for that thread.
            m_ArrayManagerIndividualBackingDouble.ClearSegments(m_AllocationListIndividualBackingDouble.Value);
            // On this thread both reads of Value return the same list object, so the list just
            // handed back is the one emptied. As above, emptying it first would pass an empty
            // list.
            m_AllocationListIndividualBackingDouble.Value.Clear();

            m_ArrayManagerIndividualBackingFloat.ClearSegments(m_AllocationListIndividualBackingFloat.Value);
            m_AllocationListIndividualBackingFloat.Value.Clear();

            m_ArrayManagerIndividualBackingInt.ClearSegments(m_AllocationListIndividualBackingInt.Value);
            m_AllocationListIndividualBackingInt.Value.Clear();
        }

        /// <summary>
        /// Records a slice under the calling thread's ID so that ClearAllThreadSegments on the same
        /// thread can release it. Only double, float, int, ulong and byte are accepted; any other T
        /// throws.
        /// </summary>
        public static void AddToAllocationList<T>(PelraRel.Common.MemoryManager.ArraySegmentEx<T> segment)
        {
            // This ID is the key shared with ClearAllThreadSegments. A slice filed here is
            // released by ClearAllThreadSegments only when that call runs on this same thread.
            Int32 thisThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;

            if (typeof(T) == typeof(double))
            {
                // The cast goes through object because C# has no direct conversion from
                // ArraySegmentEx<T> to ArraySegmentEx<double>. The typeof check above means the as
                // cast never yields null here.
                PelraRel.Common.MemoryManager.ArraySegmentEx<double> segmentDouble =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<double>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>> segmentsForThisThread;
                // The first slice a thread takes of this type creates its list; later slices are
                // appended to that list.
                lock (m_AllocationListDouble)
                {
                    // Dictionary does not support concurrent writers, so the key check and the
                    // insert of a new key happen under one lock. Without the lock, two threads
                    // adding their first slice at once could corrupt the dictionary.
                    if (m_AllocationListDouble.ContainsKey(thisThreadID))
                        segmentsForThisThread = m_AllocationListDouble[thisThreadID];
                    else
                    {
                        segmentsForThisThread = new List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>>();
                        m_AllocationListDouble.Add(thisThreadID, segmentsForThisThread);
                    }
                }

                // The append happens after the lock is released. Through this method, only the
                // thread whose ID is the key appends to this list.
                segmentsForThisThread.Add(segmentDouble);
            }
            else if (typeof(T) == typeof(float))
            {
                // These are the same steps as the double branch, with m_AllocationListFloat
                // serving as both the lock object and the store.
                PelraRel.Common.MemoryManager.ArraySegmentEx<float> segmentFloat =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<float>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>> segmentsForThisThread;
                lock (m_AllocationListFloat)
                {
                    if (m_AllocationListFloat.ContainsKey(thisThreadID))
                        segmentsForThisThread = m_AllocationListFloat[thisThreadID];
                    else
                    {
                        segmentsForThisThread = new List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>>();
                        m_AllocationListFloat.Add(thisThreadID, segmentsForThisThread);
                    }
                }

                segmentsForThisThread.Add(segmentFloat);
            }
            else if (typeof(T) == typeof(int))
            {
                // For int, m_AllocationListInt is both the lock object and the store.
                PelraRel.Common.MemoryManager.ArraySegmentEx<int> segmentInt =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<int>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>> segmentsForThisThread;
                lock (m_AllocationListInt)
                {
                    if (m_AllocationListInt.ContainsKey(thisThreadID))
                        segmentsForThisThread = m_AllocationListInt[thisThreadID];
                    else
                    {
                        segmentsForThisThread = new List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>>();
                        m_AllocationListInt.Add(thisThreadID, segmentsForThisThread);
                    }
                }

                segmentsForThisThread.Add(segmentInt);
            }
            else if (typeof(T) == typeof(ulong))
            {
                // For ulong, m_AllocationListULong is both the lock object and the store.
                PelraRel.Common.MemoryManager.ArraySegmentEx<ulong> segmentULong =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>> segmentsForThisThread;
                lock (m_AllocationListULong)
                {
                    if (m_AllocationListULong.ContainsKey(thisThreadID))
                        segmentsForThisThread = m_AllocationListULong[thisThreadID];
                    else
                    {
                        segmentsForThisThread = new List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>>();
                        m_AllocationListULong.Add(thisThreadID, segmentsForThisThread);
                    }
                }

                segmentsForThisThread.Add(segmentULong);
            }
            else if (typeof(T) == typeof(byte))
            {
                // For byte, m_AllocationListByte is both the lock object and the store.
                PelraRel.Common.MemoryManager.ArraySegmentEx<byte> segmentByte =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<byte>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>> segmentsForThisThread;
                lock (m_AllocationListByte)
                {
                    if (m_AllocationListByte.ContainsKey(thisThreadID))
                        segmentsForThisThread = m_AllocationListByte[thisThreadID];
                    else
                    {
                        segmentsForThisThread = new List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>>();
                        m_AllocationListByte.Add(thisThreadID, segmentsForThisThread);
                    }
                }

                segmentsForThisThread.Add(segmentByte);
            }
            else
            {
                // Reached only for an element type that has no pool.
                throw new Exception("MemoryManager.RemoveFromAllocationList() - Unknown data type.");
            }
        }

        /// <summary>
        /// Drops a slice from the calling thread's list without returning it to the pool. Call it
        /// on the thread that took the slice. The dictionary indexer throws KeyNotFoundException
        /// when that thread has never taken a slice of this type. List.Remove returns false and
        /// changes nothing when the slice is not in the list.
        /// </summary>
        public static void RemoveFromAllocationList<T>(PelraRel.Common.MemoryManager.ArraySegmentEx<T> segment)
        {
            // Example: a slice taken on thread 5 and removed on thread 7 is looked up in thread
            // 7's list. If thread 7 has a list, Remove returns false, and the entry under 5 stays
            // for thread 5's ClearAllThreadSegments to hand back.
            Int32 thisThreadID = System.Threading.Thread.CurrentThread.ManagedThreadId;

            if (typeof(T) == typeof(double))
            {
                PelraRel.Common.MemoryManager.ArraySegmentEx<double> segmentDouble =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<double>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<double>> segmentsForThisThread =
                    m_AllocationListDouble[thisThreadID];

                // List.Remove drops only the first entry equal to the slice under the default
                // equality comparer.
                segmentsForThisThread.Remove(segmentDouble);
            }
            else if (typeof(T) == typeof(float))
            {
                // For float, this thread's list is read from m_AllocationListFloat and the first
                // matching entry is removed.
                PelraRel.Common.MemoryManager.ArraySegmentEx<float> segmentFloat =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<float>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<float>> segmentsForThisThread =
                    m_AllocationListFloat[thisThreadID];

                segmentsForThisThread.Remove(segmentFloat);
            }
            else if (typeof(T) == typeof(int))
            {
                PelraRel.Common.MemoryManager.ArraySegmentEx<int> segmentInt =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<int>;

                // For int, the lookup goes through m_AllocationListInt, with the same
                // KeyNotFoundException case as double.
                List<PelraRel.Common.MemoryManager.ArraySegmentEx<int>> segmentsForThisThread =
                    m_AllocationListInt[thisThreadID];

                segmentsForThisThread.Remove(segmentInt);
            }
            else if (typeof(T) == typeof(ulong))
            {
                PelraRel.Common.MemoryManager.ArraySegmentEx<ulong> segmentULong =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<ulong>> segmentsForThisThread =
                    m_AllocationListULong[thisThreadID];

                segmentsForThisThread.Remove(segmentULong);
            }
            else if (typeof(T) == typeof(byte))
            {
                PelraRel.Common.MemoryManager.ArraySegmentEx<byte> segmentByte =
                    (object)segment as PelraRel.Common.MemoryManager.ArraySegmentEx<byte>;

                List<PelraRel.Common.MemoryManager.ArraySegmentEx<byte>> segmentsForThisThread =
                    m_AllocationListByte[thisThreadID];

                segmentsForThisThread.Remove(segmentByte);
            }
            else
            {
                // Any T other than the five pooled types ends here, before any list has been
                // touched.
                throw new Exception("MemoryManager.RemoveFromAllocationList() - Unknown data type.");
            }
        }

        #endregion
    }
}
