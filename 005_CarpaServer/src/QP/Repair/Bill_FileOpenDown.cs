/*
 * Sends a stored bill attachment to the browser. Initialize reads id and type from the query
 * string and loads the file bytes and metadata from BillAttachFiles. With type "open" it shows the
 * file inline under its stored content type; otherwise it sends a download and first logs it to
 * BillAttachFilesLog through InsertFilesLog. The response is ended after writing. GetContentType
 * keeps a lazily filled extension map shared by all instances.
 */
using System;
using System.Text;
using System.IO;
using System.Data;
using Galbenia.Web.Script;
using System.Collections;
using System.Web;

namespace CarpaServer.QP.Repair
{
    public class Bill_FileOpenDown : Galbenia.Web.Script.FileContent
    {
        /// <summary>
        /// Static, so it is filled on the first GetContentType call and shared by all instances
        /// after that.
        /// </summary>
        private static Hashtable mimeMap;
        public override void Initialize()
        {
            base.Initialize();
            string id = base.Request.QueryString["id"];
            string type = base.Request.QueryString["type"];
            // Default content type, replaced only when type is "open" and a row is found.
            base.Response.ContentType = "Application/Save";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The id goes in as a parameter rather than into the SQL text.
                dbHelper.AddParameter("@id", id);
                // Data is selected first so that dr[0] below is the file content, and top 1 keeps
                // a single row.
                DataRow dr = dbHelper.ExecuteFirstRowSQL("select top 1 [Data],FileName,filetype,billnumberid,etypeid,size,comment,attachdate,billguid,billindextype,billtype from BillAttachFiles where id=@id");
                if (dr != null)
                {
                    // Only the exact string "open" shows the file inline; any other value, or no
                    // type at all, gives a download.
                    if (type == "open")
                    {
                        base.Response.ContentType = dr["filetype"].ToString();
                    }
                    else
                    {
                        // Logging happens only for downloads and before the bytes are written;
                        // opening inline writes no log row.
                        InsertFilesLog(dbHelper, dr, "下载");
                        // The file name is URL-encoded in UTF-8 so that non-ASCII names survive in
                        // the header.
                        base.Response.AppendHeader("content-disposition", "attachment; filename=" + UTF_FileName(dr["FileName"].ToString()));
                    }
                    // Data must hold a byte array; the whole array is written in one call.
                    byte[] array = (byte[])dr[0];
                    base.Response.OutputStream.Write(array, 0, array.Length);
                }
                else
                {
                    // With no matching row nothing is written, and the fixed message is passed to
                    // AppUtils.CheckError.
                    AppUtils.CheckError(true, "无相关附件，请确认后重试", new object[0]);
                }
            }
            // Ends the response in both branches, after the using block has closed the connection.
            base.End();
        }
        /// <summary>
        /// Copies the attachment's metadata from the loaded row into the log, with the current user
        /// as actor and the current time as date. It uses the caller's DbHelper, so the insert runs
        /// on the same connection as the file read.
        /// </summary>
        private void InsertFilesLog(DbHelper db, DataRow _params, string logtype)
        {
            db.AddParameter("@billnumberid", _params["billnumberid"]);
            db.AddParameter("@OperateDate", DateTime.Now);
            db.AddParameter("@etypeid", UserInfo.UserID);
            db.AddParameter("@logtype", logtype);
            db.AddParameter("@FileName", _params["filename"]);
            db.AddParameter("@FileSize", _params["size"]);
            db.AddParameter("@FileComment", _params["comment"]);
            db.AddParameter("@FileUpEtype", _params["etypeid"]);
            db.AddParameter("@FileUpTime", _params["attachdate"]);
            db.AddParameter("@billguid", _params["billguid"]);
            db.AddParameter("@billindextype", _params["billindextype"]);
            db.AddParameter("@billtype", _params["billtype"]);
            string sql = "INSERT INTO [BillAttachFilesLog]\r\n                                                       ([BillNumberId],\r\n                                                        [OperateDate],\r\n                                                        [ETypeId],\r\n                                                        [logtype],\r\n                                                        [FileName],\r\n                                                        [FileSize],\r\n                                                        [FileComment],\r\n                                                        [FileUpEtype],\r\n                                                        [FileUpTime],\r\n                                                        [BillGuid],\r\n                                                        [BillIndexType],\r\n                                                        [billtype])\r\n                                             Values(@billnumberid,@OperateDate,@etypeid,@logtype,@FileName,@FileSize,@FileComment,@FileUpEtype,@FileUpTime,@billguid,@billindextype,@billtype)\r\n                        ";
            db.ExecuteNonQuerySQL(sql);
        }
        private static string UTF_FileName(string filename)
        {
            // HttpUtility.UrlEncode turns spaces into '+' and non-ASCII bytes into %XX, so "a
            // b.txt" becomes "a+b.txt".
            return HttpUtility.UrlEncode(filename, Encoding.UTF8);
        }
        private static string GetContentType(string filename)
        {
            // Path.GetExtension keeps the dot and the case, and the Hashtable lookup is
            // case-sensitive. For example, "photo.JPG" misses ".jpg" and falls back to the
            // default.
            string extension = Path.GetExtension(filename);
            if (mimeMap == null)
            {
                mimeMap = new Hashtable();
                mimeMap[".txt"] = "text/html;  charset=gb2312";
                mimeMap[".sql"] = "text/html;  charset=gb2312";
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
            // An unknown or missing extension gets application/octet-stream.
            return (contentType != null) ? contentType : "application/octet-stream";
        }
    }
}
