using System.IO;
using Xunit;

namespace Tests.Client.SelneFen
{
    /// <summary>
    /// ImportSnCodeAction reads the serial-number file through SelneFen.EnCode.Gb2312Encoding.
    /// </summary>
    public class Gb2312EncodingTests
    {
        [Fact]
        public void ReadsGb2312TextAndKeepsACharacterSplitAcrossReads()
        {
            // "SN序列号01" in GB2312: 序 D0F2, 列 C1D0, 号 BAC5
            byte[] text = { 0x53, 0x4E, 0xD0, 0xF2, 0xC1, 0xD0, 0xBA, 0xC5, 0x30, 0x31 };
            using (var reader = new StreamReader(new MemoryStream(text), new global::SelneFen.EnCode.Gb2312Encoding()))
                Assert.Equal("SN序列号01", reader.ReadToEnd());

            var decoder = new global::SelneFen.EnCode.Gb2312Encoding().GetDecoder();
            char[] chars = new char[4];
            int n = decoder.GetChars(text, 0, 3, chars, 0);   // ends on the lead byte of 序
            n += decoder.GetChars(text, 3, 2, chars, n);
            Assert.Equal("SN序", new string(chars, 0, n));
        }
    }
}
