/*
 * Receives an uploaded serial-number text file and returns its contents. Initialize copies the
 * serialcount, ifserial and billtype page parameters into Context. SaveData then checks the upload
 * and reads it whole as text.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer;
using Galbenia.Web.Validation.Validators;

namespace CarpaServer.Vch
{
    [NeedLogin]
    public class MultiInputSerialService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string serialcount = PageParams.GetValue<string>("serialcount");
            string ifserial = PageParams.GetValue<string>("ifserial");
            string billtype = PageParams.GetValue<string>("billtype");

            Context["SerialCount"] = serialcount;
            Context["IfSerial"] = ifserial;
            Context["BillType"] = billtype;
        }

        [WebMethod]
        public string SaveData(FileInfo fileInfo)
        {
            HttpPostedFile uploadFile = fileInfo.SerialFile;

            // The extension test ignores case, so "A.TXT" passes; the size limit is 1024 * 1024 =
            // 1,048,576 bytes, and an empty upload is rejected.
            AppUtils.CheckError((Path.GetExtension(uploadFile.FileName).ToLower() != ".txt") && (Path.GetExtension(uploadFile.FileName).ToLower() != ".dat"), "请载入txt或者dat类型文件！");
            AppUtils.CheckError((uploadFile.ContentLength == 0), "上传的文件不存在或没有内容！");
            AppUtils.CheckError((uploadFile.ContentLength > 1024 * 1024), "大小不能超过1M字节！");
            string strValue = null;
            // The file is decoded with the platform default encoding and returned as one string,
            // including any line breaks.
            using (StreamReader sr = new StreamReader(uploadFile.InputStream, Encoding.Default))
            {
                strValue = sr.ReadToEnd();
            }

            return strValue;
        }

        public class FileInfo
        {
            public int Id;
            public string Remark;

            /// <summary>
            /// The NotEmpty validator is applied to the posted file, which SaveData reads without a
            /// further null check.
            /// </summary>
            [NotEmpty]
            public HttpPostedFile SerialFile;
        }
    }
}
