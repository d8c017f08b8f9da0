namespace SelneFen.EnCode {
    using System.Collections.Generic;
    using System.Text;

    internal static partial class Gb2312toUnicodeDictinary {
        /// <summary>
        /// The GB2312 table, keyed as TryGetChar looks it up (row and cell from 0x21, rows up to
        /// 0x77), taken from the platform's Chinese code page 936 (GBK, whose GB2312 part it is);
        /// the user-defined areas (private-use characters) are left out.
        /// </summary>
        static Gb2312toUnicodeDictinary() {
            gb2312toUnicode = new Dictionary<ushort, ushort>();
            Encoding gbk = Encoding.GetEncoding(936, EncoderFallback.ReplacementFallback, new DecoderReplacementFallback("\uFFFD"));
            for (int row = 0x21; row <= 0x77; row++) {
                for (int cell = 0x21; cell <= 0x7E; cell++) {
                    string s = gbk.GetString(new byte[] { (byte)(row | 0x80), (byte)(cell | 0x80) });
                    if (s.Length == 1 && s[0] != '\uFFFD' && (s[0] < '\uE000' || s[0] > '\uF8FF')) {
                        gb2312toUnicode[(ushort)(row << 8 | cell)] = s[0];
                    }
                }
            }
            Count = gb2312toUnicode.Count;
        }
    }
}
