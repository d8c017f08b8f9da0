namespace SelneFen.EnCode {
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal static partial class Gb2312toUnicodeDictinary {
        /// <summary>
        /// The GB2312 table (row/column code, that is the double-byte value less 0x8080, to its
        /// Unicode character), taken from the runtime's GB2312 code page (936) for every code of
        /// the GB2312 rows A1-F7 and columns A1-FE.
        /// </summary>
        static Gb2312toUnicodeDictinary() {
            gb2312toUnicode = new Dictionary<ushort, ushort>();
            Encoding gb = Gb2312Encoding.CodePage936;
            byte[] pair = new byte[2];
            for (int hi = 0xA1; hi <= 0xF7; hi++) {
                for (int lo = 0xA1; lo <= 0xFE; lo++) {
                    pair[0] = (byte)hi;
                    pair[1] = (byte)lo;
                    char[] c = gb.GetChars(pair);
                    if (c.Length != 1 || c[0] == '?' || c[0] == '\uFFFD') continue;
                    gb2312toUnicode[(ushort)(((hi << 8) | lo) - 0x8080)] = c[0];
                }
            }
            Count = gb2312toUnicode.Count;
        }
    }

    /// <summary>
    /// GB2312 text encoding (ImportSnCodeAction reads serial-number .txt files with it): single
    /// bytes below 0x80 are ASCII, every other byte starts a double-byte code looked up in
    /// Gb2312toUnicodeDictinary; a code it does not hold reads as '?'.
    /// </summary>
    public class Gb2312Encoding : Encoding {
        internal static readonly Encoding CodePage936 = Encoding.GetEncoding(936);

        public override int GetByteCount(char[] chars, int index, int count) {
            return CodePage936.GetByteCount(chars, index, count);
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex) {
            return CodePage936.GetBytes(chars, charIndex, charCount, bytes, byteIndex);
        }

        public override int GetCharCount(byte[] bytes, int index, int count) {
            return new GbDecoder().GetCharCount(bytes, index, count, true);
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) {
            return new GbDecoder().GetChars(bytes, byteIndex, byteCount, chars, charIndex, true);
        }

        public override Decoder GetDecoder() {
            return new GbDecoder();
        }

        public override int GetMaxByteCount(int charCount) {
            return charCount * 2;
        }

        public override int GetMaxCharCount(int byteCount) {
            return byteCount + 1;
        }

        /// <summary>
        /// Keeps a lead byte that ends one buffer for the next, so a stream read in blocks splits
        /// no character.
        /// </summary>
        private class GbDecoder : Decoder {
            private int lead = -1;

            public override int GetCharCount(byte[] bytes, int index, int count) {
                return GetCharCount(bytes, index, count, false);
            }

            public override int GetCharCount(byte[] bytes, int index, int count, bool flush) {
                int pending = lead, n = 0;
                for (int i = index; i < index + count; i++) {
                    if (pending >= 0) { pending = -1; n++; }
                    else if (bytes[i] < 0x80) n++;
                    else pending = bytes[i];
                }
                if (pending >= 0 && flush) n++;
                return n;
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex) {
                return GetChars(bytes, byteIndex, byteCount, chars, charIndex, false);
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex, bool flush) {
                int start = charIndex;
                for (int i = byteIndex; i < byteIndex + byteCount; i++) {
                    byte b = bytes[i];
                    if (lead >= 0) {
                        char c;
                        chars[charIndex++] = Gb2312toUnicodeDictinary.TryGetChar(new byte[] { (byte)lead, b }, out c) ? c : '?';
                        lead = -1;
                    } else if (b < 0x80) {
                        chars[charIndex++] = (char)b;
                    } else {
                        lead = b;
                    }
                }
                if (lead >= 0 && flush) {
                    chars[charIndex++] = '?';
                    lead = -1;
                }
                return charIndex - start;
            }

            public override void Reset() {
                lead = -1;
            }
        }
    }
}
