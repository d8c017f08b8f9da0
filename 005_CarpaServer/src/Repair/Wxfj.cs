/*
 * Sends an attachment stored in the visitfj table to the browser, found by the billnumberid query
 * parameter. Initialize reads the first matching row's bytes and file name. With type=open it sets
 * a MIME type from the extension so the browser can show the file. Otherwise it adds a
 * content-disposition attachment header with the URL-encoded name. It then writes the bytes to the
 * output stream. GetContentType builds a shared extension table the first time it is called.
 */
using System;
using System.Text;
using System.Data;
using Galbenia.Web.Script;
using System.IO;
using Galbenia.Web.Ajax;
using System.Collections;
using System.Web;
using Microsoft.Win32;
namespace CarpaServer.Repair
{
    public class Wxfj : FileContent
    {
        private static Hashtable mimeMap;
        public override void Initialize()
        {
            base.Initialize();
            string billnumberid = base.Request.QueryString["billnumberid"];
            string sType = base.Request.QueryString["type"];
            // This default stays in place for downloads; the open path replaces it.
            base.Response.ContentType = "Application/Save";


            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    // Single quotes are doubled so the id stays inside the SQL string literal, and
                    // a missing id becomes an empty string. The column order matters because the
                    // bytes are read later by index 0.
                    System.Data.DataRow dr = dbHelper.ExecuteFirstRowSQL("select top 1 binarydata,filename1 from visitfj where billnumberid='" + (billnumberid ?? string.Empty).Replace("'", "''") + "'");
                    if (dr != null)     //如果不为空
                    {                   //如果查询类型是OPEN
                        if (sType == "open")
                        {               //按扩展名设置内容类型
                            base.Response.ContentType = GetContentType(dr["filename1"].ToString());
                        }
                        else
                        {               //将Http头添加到内部buffer中
                           base.Response.AppendHeader("content-disposition", "attachment; filename=" + UTF_FileName(dr["filename1"].ToString()));
                        }

                        // Index 0 is binarydata because of the select order.
                        byte[] buffer = (byte[])dr[0];  //把附件内容写到输出流
                        base.Response.OutputStream.Write(buffer, 0, buffer.Length);
                    }
                    else
                    {
                        //检查错误，如果发现错误后则报错提示
                        AppUtils.CheckError(true, "无相关附件，请确认后重试");
                    }
                                       
                }
                // Any exception here, including one from CheckError, is caught and dropped, so the
                // response keeps whatever was already written.
                base.End();
            }
            catch
            {
            }

        }

        #region 文件名UTF8编码
        /// <summary>
        /// 文件名UTF8编码
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static string UTF_FileName(string filename)
        {
            // UTF-8 URL encoding keeps non-ASCII names valid inside the header; a space becomes
            // "+".
            return HttpUtility.UrlEncode(filename, Encoding.UTF8);
        }
        #endregion
        #region 根据文件扩展名获取资源MIME类型
        private static string GetContentType(string filename)
        {
            string filenameExtension = Path.GetExtension(filename);
            // The table is filled once and then reused by every later call, since the field is
            // static.
            if (mimeMap == null)
            {
                mimeMap = new Hashtable();
                mimeMap[".txt"] = "text/plain";
                mimeMap[".htm"] = "text/html;  charset=gb2312";
                mimeMap[".html"] = "text/html  charset=gb2312;";
                mimeMap[".xml"] = "text/xml";
                mimeMap[".gif"] = "image/gif";
                mimeMap[".jpg"] = "image/jpeg";
                mimeMap[".jpeg"] = "image/jpeg";
                mimeMap[".png"] = "image/x-png";
                mimeMap[".bmp"] = "image/bmp";
                mimeMap[".xps"] = "application/vnd.ms-xpsdocument";
                mimeMap[".js"] = "x-javascript";
                mimeMap[".css"] = "text/css";
                mimeMap[".zip"] = "application/x-zip-compressed";
                mimeMap[".gz"] = "application/x-gzip";
                mimeMap[".pdf"] = "application/pdf";
                mimeMap[".xls"] = "application/x-msexcel";
                mimeMap[".swf"] = "application/x-shockwave-flash";
                mimeMap[".mid"] = "audio/mid";
                mimeMap[".doc"] = "application/msword";
            }
            // The extension includes the dot, and the Hashtable keys are case-sensitive, so
            // "a.JPG" yields ".JPG", which is not found.
            string mimeType = (string)mimeMap[filenameExtension];
            if (mimeType == null)
            {
                // Unknown extensions and names without an extension fall back to a generic binary
                // type.
                mimeType = "application/octet-stream";
            }
            return mimeType;
        }
        #endregion
    }
}
