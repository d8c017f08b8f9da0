/*
 * Unpadded native record: three 32-bit integers, then two 30-character ANSI buffers, 12 + 60 = 72
 * bytes when marshaled.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DogInfo
    {
        public Int32 Size;
        public Int32 DogIndex;
        public Int32 DogType;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string DogNumber;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string DogId;
    }
}
