/*
 * Streams a stored attachment to the browser. Initialize finds the row whose guid matches the
 * query string, sets the content type from the stored file name's extension and adds a download
 * Content-Disposition header. It then writes the raw bytes and ends the response. GetContentType
 * and EncodeFilename supply those two headers.
 */
using System.Collections;
using System.Linq;
using System.Text;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.Script.Internal;

namespace Galbenia.XiWa.UI
{
    public class AttachmentDownLoad : FileContent
    {
        private static Hashtable mimeMap = null;
        public override void Initialize()
        {
            base.Initialize();
            string guid = Request.QueryString["guid"];
            using (DbHelper db = SelfDataAppUtils.CreateDbHelper())
            {
                XWTableManager.CreateAttachment(db);
                db.AddParameter("@guid", guid);
                System.Data.DataTable dt = db.ExecuteSQL("select Content,Filename from xw_Attachment where guid=@guid");
                // With no matching row the method returns before anything is written and without
                // calling End.
                if (dt.Rows.Count == 0)
                {
                    return;
                }
                string fileName = dt.Rows[0]["Filename"].ToString();//存储文件名
                Response.ContentType = GetContentType(fileName);

                // The file name is URL-encoded as UTF-8, so non-ASCII characters become percent
                // escapes and spaces become '+'.
                Response.AddHeader("Content-Disposition", "attachment; filename=\"" + EncodeFilename(fileName) + "\";");
                byte[] bytes = (byte[])dt.Rows[0]["Content"];
                Response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            End();
        }

        static string EncodeFilename(string filename)
        {
            return System.Web.HttpUtility.UrlEncode(filename, Encoding.UTF8);
        }

        static string GetContentType(string filename)
        {
            string extension = System.IO.Path.GetExtension(filename);

            // The extension map is built on the first call and then shared by all requests. Lookup
            // uses the extension with its dot and is case-sensitive. A name like report.PDF, or
            // one with no extension, falls back to application/octet-stream.
            if (mimeMap == null)
            {
                mimeMap = new Hashtable();
                mimeMap[".txt"] = "text/html;  charset=gb2312";
                mimeMap[".htm"] = "text/html;  charset=gb2312";
                mimeMap[".html"] = "text/html  charset=gb2312;";
                mimeMap[".xml"] = "text/xml";
                mimeMap[".gif"] = "image/gif";
                mimeMap[".jpg"] = "image/jpeg";
                mimeMap[".jpeg"] = "image/jpeg";
                mimeMap[".png"] = "image/x-png";
                mimeMap[".bmp"] = "image/bmp";
                mimeMap[".js"] = "x-javascript";
                mimeMap[".css"] = "text/css";
                mimeMap[".zip"] = "application/x-zip-compressed";
                mimeMap[".gz"] = "application/x-gzip";
                mimeMap[".pdf"] = "application/pdf";
                mimeMap[".xls"] = "application/x-msexcel";
                mimeMap[".swf"] = "application/x-shockwave-flash";
                mimeMap[".mid"] = "audio/mid";
            }

            string contentType = (string)mimeMap[extension];
            return contentType != null ? contentType : "application/octet-stream";
        }
    }
}
