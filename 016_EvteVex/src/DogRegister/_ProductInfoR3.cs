/*
 * Native product record marshaled without padding: two integers, six inline text buffers, four
 * integers and a 1024-character buffer, giving 8 + 160 + 16 + 1024 = 1208 bytes with ANSI
 * characters.
 */
using System;
using System.Runtime.InteropServices;

namespace EvteVex.DogRegister
{
    [StructLayout(LayoutKind.Sequential,Pack=1)]
    public struct _ProductInfoR3
    {
        public Int32 Version;
        public Int32 MinDataVersion;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)]
       public string ProductTypeCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)]
        public string ProductCode;
        /// <summary>
        /// Only 10 characters here, so codes of up to 9 characters survive marshaling intact.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 10)]
        public string ModuleCode;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)]
        public string Password;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)]
        public string ProductVersion;
        [MarshalAs(UnmanagedType.ByValTStr,SizeConst=30)]
        public string DogNO;
        /// <summary>
        /// The integers resume at byte offset 168.
        /// </summary>
        public Int32 UserCount; 
        public Int32 Account;
        public Int32 Handle;
        public Int32 PropertiesSize;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1024)]
        public string Properties;
    }
}
