/*
 * Produces an XPS preview for a stored document and records where it lives. GetXpsFileName1 reads
 * the docfile row and reuses the recorded xpsfilename when that file still exists under the
 * application's XPS folder. Otherwise it builds the file: XPS uploads are written straight to
 * disk, and other files go to DocumentViewer. The resulting url is written back to the row, so the
 * next call takes the reuse path. GetDataRow and InsertUrl share the page's DbHelper, adding
 * parameters before each statement.
 */
using System;
using System.Linq;
using System.Web;
using System.Data;
using System.IO;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.DocManagement
{
    #region Javascript服务端类代码

    [NeedLogin]
    public class DocShowService : DbPageService
    {
        /// <summary>
        /// Relative prefix for generated names; for id 42 the name becomes "XPS\42.xps".
        /// </summary>
        private const string CREATE_XPS_PATH = @"XPS\";

        #region Initialize - 初始化

        /// <summary>
        /// 初始化服务端类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        /// <summary>
        /// 获取xps文件名
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        [NeedSyncProxy, WebMethod]
        public string GetXpsFileName1(int id)
        {
            try
            {
                DataRow row = GetDataRow(id);

                //检测文件是否存在
                string xpsFileName, fullPath;
                // Only the file-name part of the stored value is used, so a stored "~/XPS/42.xps"
                // maps to BaseDirectory\XPS\42.xps.
                GetFullPathByFileName(row, out xpsFileName, out fullPath);

                if (!string.IsNullOrEmpty(xpsFileName)
                    && File.Exists(fullPath))
                {
                    return xpsFileName;
                }

                string newXpsFileName = string.Format(@"{0}{1}.xps", CREATE_XPS_PATH, id.ToString());
                string fullName = GetValue(row, "fullname");
                byte[] stream = GetBytes(row, "binarydata");
                string url = "";
                // The branch is chosen by the extension of the original file name, compared in
                // lower case, so ".XPS" also counts.
                if (Path.GetExtension(fullName).ToLower() == ".xps")
                {
                    fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"XPS\{0}", Path.GetFileName(newXpsFileName)));
                    //生成xps文件
                    CreateXpsFlie(fullPath, stream);
                    // The stored value is an app-relative web path, not the disk path written
                    // above.
                    url = string.Format(@"~/XPS/{0}.xps", id.ToString());


                }
                else
                {
                    url = GetXpsName(newXpsFileName, fullName, stream);
                }

                InsertUrl(id, url);

                return url;
            }
            catch
            {
                // Any exception from the steps above, including the missing-file message from
                // GetDataRow, is replaced by this one message.
                throw new Exception("预览失败，可能是Office版本太低导致!请升级到最新版本再试!");
            }
        }

        /// <summary>
        /// Writes the whole buffer to the given disk path through FileInfo.OpenWrite, then closes
        /// the stream.
        /// </summary>
        private static void CreateXpsFlie(string newXpsFileName, byte[] buffer)
        {
            try
            {
                FileInfo fi = new FileInfo(newXpsFileName);
                FileStream fStream = fi.OpenWrite();
                fStream.Write(buffer, 0, buffer.Length);
                fStream.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private static string GetXpsName(string newXpsFileName, string fileName, byte[] stream)
        {
            try
            {
                // DocumentViewer receives the bytes, the original file name and the target name,
                // and its GetXpsFileName result is returned as the url.
                DocumentViewer.Web.DocumentViewer dv = new DocumentViewer.Web.DocumentViewer(stream, fileName, newXpsFileName);
                string url = dv.GetXpsFileName();
                return url;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        private void GetFullPathByFileName(DataRow row, out string xpsFileName, out string fullPath)
        {
            xpsFileName = GetValue(row, "xpsfilename");
            fullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, string.Format(@"XPS\{0}", Path.GetFileName(xpsFileName)));
        }

        #region 辅助函数
        /// <summary>
        /// Returns null for a null row, an absent column or a DB null; otherwise returns the value
        /// as a string.
        /// </summary>
        private string GetValue(DataRow row, string field)
        {
            if (row == null) return null;
            if (!row.Table.Columns.Contains(field)) return null;
            if (row[field] == DBNull.Value || row[field] == null) return null;
            return row[field].ToString();
        }
        private byte[] GetBytes(DataRow row, string field)
        {
            if (row == null) return null;
            if (!row.Table.Columns.Contains(field)) return null;
            if (row[field] == DBNull.Value || row[field] == null) return null;
            // The cast expects the column to hold a byte array.
            return (byte[])row[field];
        }

        private DataRow GetDataRow(int id)
        {
            try
            {
                string sql = @"select binarydata,fullname,xpsfilename from docfile where id=@id ";
                // The parameter is added to the shared DbHelper before the query runs against it.
                DbHelper.AddParameter("@id", id);
                return DbHelper.ExecuteSingleRowSQL(sql);
            }
            catch (Exception)
            {
                throw new Exception("此文件不存在或者已被发布者删除！");
            }
        }
        private void InsertUrl(int id, string url)
        {
            // Storing the url in xpsfilename is what lets a later call find and reuse the
            // generated file.
            string sql = @"update docfile set xpsfilename=@xpsfilename where id=@id";
            DbHelper.AddParameter("@id", id);
            DbHelper.AddParameter("@xpsfilename", url);
            DbHelper.ExecuteNonQuerySQL(sql);
        }
        #endregion
    }
    #endregion
}
