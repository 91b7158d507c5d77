/*
 * Turns the console's Quick Edit mode on or off. It reads the standard input handle's mode flags,
 * changes only the ENABLE_QUICK_EDIT_MODE bit and writes the flags back. This read-modify-write
 * keeps every other input mode flag as it was. With Quick Edit on, a mouse selection in the window
 * pauses console output until the selection ends.
 */
using System;
using System.Runtime.InteropServices;

namespace ObreTra.Utils
{
    public static class QuickEditUtil
    {
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern IntPtr GetStdHandle(int hConsoleHandle);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetConsoleMode(IntPtr hConsoleHandle, out UInt32 mode);
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool SetConsoleMode(IntPtr hConsoleHandle, UInt32 mode);
        /// <summary>
        /// -10 is the Win32 STD_INPUT_HANDLE value. Quick Edit belongs to the input buffer's mode,
        /// not the output's.
        /// </summary>
        const Int32 STD_INPUT_HANDLE = -10;

        const UInt32 ENABLE_QUICK_EDIT_MODE = 0x0040;

        public static void EnableQuickEditMode()
        {
            //启用控制台的快速编辑模式

            // 获取标准输入句柄
            IntPtr hStdin = GetStdHandle(STD_INPUT_HANDLE);
            UInt32 mode;
            GetConsoleMode(hStdin, out mode);
            // 设置控制台模式，启用快速编辑模式
            mode |= ENABLE_QUICK_EDIT_MODE;
            SetConsoleMode(hStdin, mode);
        }
        public static void DisableQuickEditMode()
        {
            //禁用控制台的快速编辑模式
            IntPtr hStdin = GetStdHandle(STD_INPUT_HANDLE);
            UInt32 mode;
            GetConsoleMode(hStdin, out mode);
            // 设置控制台模式，禁用快速编辑模式
            mode &= ~ENABLE_QUICK_EDIT_MODE;
            SetConsoleMode(hStdin, mode);
        }
    }
}
