/*
 * Registers and unregisters system-wide hotkeys for a window through user32. The calls are made
 * only when the OS reports a Windows platform; otherwise both methods return false without calling
 * native code. RegisterHotKey splits a WinForms Keys value into the virtual key and the modifier
 * flags the native call expects.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ELLADOR.Utility
{
    /// <summary>
    /// 全局快捷键. 只有 Windows 有 (user32), 其他系统上什么也不做, 返回 false
    /// </summary>
    public static class WinUtil
    {
        /// <summary>
        /// These are the Win32 RegisterHotKey modifier flags; the Windows key has no mapping here.
        /// </summary>
        private const uint MOD_ALT = 0x0001;
        private const uint MOD_CONTROL = 0x0002;
        private const uint MOD_SHIFT = 0x0004;

        [DllImport("user32.dll", EntryPoint = "RegisterHotKey")]
        private static extern bool NativeRegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", EntryPoint = "UnregisterHotKey")]
        private static extern bool NativeUnregisterHotKey(IntPtr hWnd, int id);

        private static bool IsWindows
        {
            get
            {
                // Win32NT and Win32Windows count as Windows; Unix, MacOSX and the other PlatformID
                // values do not.
                PlatformID p = Environment.OSVersion.Platform;
                return p == PlatformID.Win32NT || p == PlatformID.Win32Windows;
            }
        }

        public static bool RegisterHotKey(IntPtr hWnd, int id, Keys keys)
        {
            // Keys.KeyCode masks off the modifier bits; a value holding only modifiers gives 0 and
            // is rejected.
            uint vk = (uint)(keys & Keys.KeyCode);
            if (!IsWindows || vk == 0) return false;

            uint mod = 0;
            if ((keys & Keys.Alt) == Keys.Alt) mod |= MOD_ALT;
            if ((keys & Keys.Control) == Keys.Control) mod |= MOD_CONTROL;
            if ((keys & Keys.Shift) == Keys.Shift) mod |= MOD_SHIFT;
            return NativeRegisterHotKey(hWnd, id, mod, vk);
        }

        public static bool UnregisterHotKey(IntPtr hWnd, int id)
        {
            if (!IsWindows) return false;
            return NativeUnregisterHotKey(hWnd, id);
        }
    }
}
