namespace SelneFen.EnCode {
    using System.Collections.Generic;
    using System.Text;

    /// <summary>
    /// GB2312 text (the serial-code files that are imported): a byte below 0x80 is that ASCII
    /// character, a pair of bytes from 0xA1 on is a character of the GB2312 table
    /// (Gb2312toUnicodeDictinary); a pair that the table lacks, or a lead byte at the end, is '?'.
    /// </summary>
    public class Gb2312Encoding : Encoding {
        static Dictionary<char, ushort> unicodeToGb2312;

        public override int GetCharCount(byte[] bytes, int index, int count) {
            int lead = -1;
            return Decode(bytes, index, count, null, 0, ref lead) + (lead < 0 ? 0 : 1);
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) {
            int lead = -1;
            int n = Decode(bytes, byteIndex, byteCount, chars, charIndex, ref lead);
            if (lead >= 0) {
                chars[charIndex + n++] = '?';
            }
            return n;
        }

        public override int GetMaxCharCount(int byteCount) {
            return byteCount + 1;
        }

        /// <summary>A reader's decoder keeps a lead byte that ends one read for the next.</summary>
        public override Decoder GetDecoder() {
            return new Gb2312Decoder();
        }

        public override int GetByteCount(char[] chars, int index, int count) {
            return GetBytes(chars, index, count, null, 0);
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) {
            if (unicodeToGb2312 == null) {
                Dictionary<char, ushort> map = new Dictionary<char, ushort>();
                foreach (KeyValuePair<ushort, ushort> pair in Gb2312toUnicodeDictinary.gb2312toUnicode) {
                    map[(char)pair.Value] = (ushort)(pair.Key + 0x8080);
                }
                unicodeToGb2312 = map;
            }
            int n = 0;
            for (int i = charIndex; i < charIndex + charCount; i++) {
                char c = chars[i];
                ushort code;
                if (c >= 0x80 && unicodeToGb2312.TryGetValue(c, out code)) {
                    if (bytes != null) {
                        bytes[byteIndex + n] = (byte)(code >> 8);
                        bytes[byteIndex + n + 1] = (byte)code;
                    }
                    n += 2;
                } else {
                    if (bytes != null) {
                        bytes[byteIndex + n] = c < 0x80 ? (byte)c : (byte)'?';
                    }
                    n++;
                }
            }
            return n;
        }

        public override int GetMaxByteCount(int charCount) {
            return charCount * 2;
        }

        /// <summary>
        /// Decodes count bytes into chars (or only counts them when chars is null); lead is a lead
        /// byte left from before (-1: none) and, after, one left at the end.
        /// </summary>
        static int Decode(byte[] bytes, int index, int count, char[] chars, int charIndex, ref int lead) {
            int n = 0;
            for (int i = index; i < index + count; i++) {
                byte b = bytes[i];
                char c;
                if (lead >= 0) {
                    if (!Gb2312toUnicodeDictinary.TryGetChar(new byte[] { (byte)lead, b }, out c)) {
                        c = '?';
                    }
                    lead = -1;
                } else if (b >= 0x80) {
                    lead = b;
                    continue;
                } else {
                    c = (char)b;
                }
                if (chars != null) {
                    chars[charIndex + n] = c;
                }
                n++;
            }
            return n;
        }

        class Gb2312Decoder : Decoder {
            int lead = -1;

            public override int GetCharCount(byte[] bytes, int index, int count) {
                int pending = lead;
                return Decode(bytes, index, count, null, 0, ref pending);
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) {
                return Decode(bytes, byteIndex, byteCount, chars, charIndex, ref lead);
            }
        }
    }
}
