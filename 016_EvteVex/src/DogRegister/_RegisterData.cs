/*
 * Native registration record of nine 255-character inline text buffers followed by three 32-bit
 * integers; unpadded, it marshals to 9×255 + 12 = 2307 bytes with ANSI characters.
 */
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct _RegisterData
    {
        /// <summary>
        /// Values longer than 254 characters are truncated when marshaled.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string CorpName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string CorpTel;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Mobil;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string EMail;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string Area;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string UserCardNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string FirstUseDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string RegDate;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string DVersion;
        /// <summary>
        /// Starts at byte offset 2295 because Pack=1 inserts no alignment padding.
        /// </summary>
        public int RegFlag;
        public int UseFlag;
        public int IsSubmit;
    }
}
