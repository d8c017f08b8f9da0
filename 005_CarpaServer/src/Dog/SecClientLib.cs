/*
 * Creates the IAction COM object through a native security library, loading the 32-bit or 64-bit
 * DLL that matches the running process.
 */
using System;
using System.Runtime.InteropServices;
using QuanoLia;

namespace CarpaServer.dog
{
    class SecClientLib
    {
        /// <summary>
        /// Both imports bind the same CreateAction entry point; only the DLL differs.
        /// </summary>
        [DllImport("gsecurityx86.dll",
                   EntryPoint = "CreateAction",
                   SetLastError = true,
                   CharSet = CharSet.Ansi,
                   ThrowOnUnmappableChar = true)]
        private static extern int CreateActionX86([MarshalAs(UnmanagedType.Interface)]out Object action, int version);

        [DllImport("gsecurityx64.dll",
                   EntryPoint = "CreateAction",
                   SetLastError = true,
                   CharSet = CharSet.Ansi,
                   ThrowOnUnmappableChar = true)]
        private static extern int CreateActionX64([MarshalAs(UnmanagedType.Interface)]out Object action, int version);

        public static IAction CreateAction(int version)
        {
            Object action;
            // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, and loading the DLL of
            // the other bitness would fail with BadImageFormatException.
            if (IntPtr.Size == 4) // 32bit
            {
                // A failing HRESULT becomes an exception; on success, the as cast yields null if
                // the object does not implement IAction.
                Marshal.ThrowExceptionForHR(CreateActionX86(out action, version));
            }
            else // 64bit
            {
                Marshal.ThrowExceptionForHR(CreateActionX64(out action, version));
            }
            return action as IAction;
        }
    }
}
