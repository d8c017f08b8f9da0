/*
 * Converts a two-byte GB2312 code to a char by swapping the bytes in place and looking the
 * adjusted value up in the shared static table, which must be filled before TryGetChar runs.
 */
namespace SelneFen.EnCode {
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal static partial class Gb2312toUnicodeDictinary {
        public static Dictionary<ushort, ushort> gb2312toUnicode;

        public static bool TryGetChar(byte[] b, out char gbchar) {
            if (b.Length > 2) {
                throw new ArgumentOutOfRangeException();
            }
            // The caller's array is modified, so its bytes come back swapped.
            byte c = b[0];
            b[0] = b[1];
            b[1] = c;
            // On little-endian machines, bytes B0 A1 are read as 0xB0A1, and subtracting 0x8080
            // gives key 0x3021.
            ushort key = (ushort)(BitConverter.ToUInt16(b, 0) - 0x8080);
            ushort num2;
            if (gb2312toUnicode.TryGetValue(key, out num2)) {
                byte[] utf;
                utf = BitConverter.GetBytes(num2);
                gbchar = Encoding.Unicode.GetChars(utf)[0];
                return true;
            } else {
                gbchar = 'e';
                return false;
            }
        }

        public static readonly int Count;
    }
}
