/* Stand-in for the console calls of Windows' kernel32.dll that ObreTra's QuickEditUtil makes.
   Linux has no console modes: each standard handle keeps its mode word here, starting from the
   mode a Windows console input gives (quick edit on), so that GetConsoleMode reads back what
   SetConsoleMode wrote. ObreTra.exe.config maps kernel32.dll to this library (Mono dllmap). */
#include <stdint.h>

static uint32_t modes[3] = { 0x1F7, 0x3, 0x3 };

static int slot(intptr_t handle)
{
    return (handle >= 0 && handle < 3) ? (int)handle : -1;
}

/* STD_INPUT_HANDLE -10, STD_OUTPUT_HANDLE -11, STD_ERROR_HANDLE -12 become descriptors 0, 1, 2. */
intptr_t GetStdHandle(int32_t std_handle)
{
    if (std_handle <= -10 && std_handle >= -12) return -10 - std_handle;
    return -1;
}

int32_t GetConsoleMode(intptr_t handle, uint32_t *mode)
{
    int i = slot(handle);
    if (i < 0 || mode == 0) return 0;
    *mode = modes[i];
    return 1;
}

int32_t SetConsoleMode(intptr_t handle, uint32_t mode)
{
    int i = slot(handle);
    if (i < 0) return 0;
    modes[i] = mode;
    return 1;
}
