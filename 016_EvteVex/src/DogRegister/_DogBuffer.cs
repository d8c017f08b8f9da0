/*
 * Native pointer plus two 32-bit integers, unpadded: 12 bytes on 32-bit, 16 on 64-bit.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct _DogBuffer
    {
        public IntPtr buffer;
        public Int32 offset;
        public Int32 size;
    }
}
