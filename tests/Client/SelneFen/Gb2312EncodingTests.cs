using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace Tests.Client.SelneFen
{
    /// <summary>
    /// The serial-code import (Other/ImportSnCodeAction) reads its text file as GB2312 through
    /// SelneFen.EnCode.Gb2312Encoding.
    /// </summary>
    public class Gb2312EncodingTests
    {
        [Fact]
        public void AGb2312FileReadsAsTheImportReadsIt()
        {
            // "序列号" in GB2312, its first pair split by the reader's 128-byte buffer
            byte[] chinese = { 0xD0, 0xF2, 0xC1, 0xD0, 0xBA, 0xC5 };
            byte[] file = Enumerable.Repeat((byte)'1', 127).Concat(chinese).Concat(new byte[] { (byte)',', 0xA1, 0xA1 }).ToArray();

            string text;
            using (var reader = new StreamReader(new MemoryStream(file), new global::SelneFen.EnCode.Gb2312Encoding(), false, 128))
                text = reader.ReadToEnd();

            Assert.Equal(new string('1', 127) + "序列号,\u3000", text);
            Assert.Equal(chinese, new global::SelneFen.EnCode.Gb2312Encoding().GetBytes("序列号"));
        }
    }
}
