/*
 * Prepares JavaScript resources for serving: Process copies the script into a new MemoryStream,
 * lets the static ResourceProcessor replace its text if one is set, and then appends a sourceURL
 * line and a notifyScriptLoaded call. Unmodified scripts keep their bytes when they begin with a
 * UTF-8 byte order mark; otherwise they are decoded with InternalUtils.DefaultEncoding and
 * re-encoded as UTF-8 with a mark.
 */
using System.IO;
using System.Web;
using System.Text;

namespace Galbenia.Web.Handlers
{
    internal class JavaScriptResouce : ResourceType
    {
        internal const string JavaScriptContentType = "application/x-javascript; charset=utf-8";

        /// <summary>
        /// Shared by every request; while null, Process keeps the original script text.
        /// </summary>
        private static IJavaScriptResourceProcessor _ResourceProcessor;
        public static IJavaScriptResourceProcessor ResourceProcessor
        {
            get { return _ResourceProcessor; }
            set { _ResourceProcessor = value; }
        }


        internal JavaScriptResouce(string contentType)
            : base(contentType)
        {
        }

        /// <summary>
        /// Compares the first bytes with the three-byte UTF-8 preamble, so a stream shorter than
        /// that returns false; Position is reset to 0 on both paths, which lets callers read from
        /// the start.
        /// </summary>
        private static bool IsUTF8Stream(Stream stream)
        {
            byte[] bytes = Encoding.UTF8.GetPreamble();
            int length = bytes.Length;
            byte[] temp = new byte[length];

            stream.Position = 0;
            bool result = stream.Read(temp, 0, length) == length;
            if (result)
            {
                for (int i = 0; i < length; i++)
                {
                    if (temp[i] != bytes[i])
                    {
                        result = false;
                        break;
                    }
                }
            }

            stream.Position = 0;
            return result;
        }

        internal static string ReadScript(MemoryStream content)
        {
            return new StreamReader(content, IsUTF8Stream(content) ? Encoding.UTF8 : Galbenia.Web.Common.InternalUtils.DefaultEncoding).ReadToEnd();
        }

        static void WriteContent(MemoryStream content, MemoryStream newConent)
        {
            if (IsUTF8Stream(content))
            {
                // MemoryStream.WriteTo copies the whole buffer regardless of Position, so the
                // existing mark is kept.
                content.WriteTo(newConent);
            }
            else
            {
                string scrit = new StreamReader(content, Galbenia.Web.Common.InternalUtils.DefaultEncoding).ReadToEnd();
                WriteContent(newConent, scrit);   
            }
        }

        /// <summary>
        /// GetBytes emits no preamble, so the mark is written first and the output always starts
        /// with it.
        /// </summary>
        internal static void WriteContent(MemoryStream newConent, string script)
        {
            Encoding enc = Encoding.UTF8;
            byte[] input = enc.GetBytes(script);
            byte[] preamble = enc.GetPreamble();
            newConent.Write(preamble, 0, preamble.Length);
            newConent.Write(input, 0, input.Length);
        }

        static readonly byte[] cAppend = Encoding.UTF8.GetBytes("\r\nif (typeof(Sys) !== 'undefined') Sys.Application.notifyScriptLoaded();");
        internal override MemoryStream Process(HttpContext context, string url, MemoryStream content)
        {
            content.Position = 0;
            string header = "\r\n//@ sourceURL=" + url;
            byte[] headerData = Encoding.UTF8.GetBytes(header);

            // Stays true unless the processor clears it, and its value still applies when the
            // processor returns null or empty and the original content is used.
            bool includeEnd = true;
            byte[] modifiedContent = null;
            if (ResourceProcessor != null)
            {
                string temp = ResourceProcessor.ModifyContent(url, content, out includeEnd);
                if (!string.IsNullOrEmpty(temp))
                {
                    modifiedContent = Encoding.UTF8.GetBytes(temp);
                }
            }

            // Only an initial size: a 100-byte script at url "a/b.js" reserves 100 + 22 header
            // bytes + the trailer length; re-encoded scripts may differ and the stream grows as
            // needed.
            int capacity = modifiedContent == null ? (int)content.Length : modifiedContent.Length;
            if (includeEnd)
            {
                capacity = capacity + headerData.Length + cAppend.Length;
            }
            MemoryStream newConent = new MemoryStream(capacity);
            if (modifiedContent == null)
            {
                WriteContent(content, newConent);
            }
            else
            {
                // Processor output is written with no UTF-8 mark.
                newConent.Write(modifiedContent, 0, modifiedContent.Length);
            }
            if (includeEnd)
            {
                newConent.Write(headerData, 0, headerData.Length);
                newConent.Write(cAppend, 0, cAppend.Length);
            }

            return newConent;
        }
    }
}
