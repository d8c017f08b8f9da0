/*
 * Native error record: a 32-bit code followed by a 255-character inline message buffer, 259 bytes
 * in all.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct _ErrorInfo
    {
        public Int32 errorCode;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string errorMessage;
    }
}
