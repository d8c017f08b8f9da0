/*
 * Module code in a 30-character inline buffer plus a 32-bit count, 34 bytes unpadded.
 */
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct _ProductModule
    {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 30)]
        public string ModuleCode;
        public int UserNumber;
    }
}
