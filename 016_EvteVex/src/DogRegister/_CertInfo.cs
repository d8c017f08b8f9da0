/*
 * Native record of six fixed text fields after a 32-bit integer, marshaled without padding and
 * with ANSI characters into 4 + 6×128 = 772 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct _CertInfo
    {
        public Int32 Size;
        /// <summary>
        /// Inline 128-character buffer; longer strings are cut to 127 characters plus a terminator.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string Region;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string CompanyName;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string CertCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string SafeCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string Tel;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=128)]
        public string DogNum;

    }
}
