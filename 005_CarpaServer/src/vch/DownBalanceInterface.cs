/*
 * Streams a stored balance file to the browser as a downloaded .txt attachment. The file id comes
 * from the request, BalanceFiles.GetBalanceFiles loads the record, and the "filecontent" field is
 * written out as plain text in the gb2312 encoding. Errors become exceptions with short messages.
 */
using System;
using System.Text;
using Galbenia.Web.Ajax;
using System.Data.SqlClient;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using System.IO;

namespace CarpaServer.Vch
{
    public class DownBalanceInterface:FileContent
    {
        public override void Initialize()
        {
            base.Initialize();
            int id;
            try
            {
                // Convert.ToInt32 gives 0 for a null value. A value that cannot be converted is
                // caught below and becomes "文件ID错误".
                id = Convert.ToInt32(RequestParams["id"]);
            }
            catch
            {
                throw new Exception("文件ID错误");
            }

            try
            {
                using (AppUtils.CreateDbHelper())
                {

                    BalanceFiles balanceFiles = new BalanceFiles();
                    IHashObject balanceFilesObject = balanceFiles.GetBalanceFiles(id);
                    
                    string fileName = balanceFilesObject["filename"].ToString();
                    
                    //这样才能支持中文文件名的下载
                    Response.HeaderEncoding = System.Text.Encoding.GetEncoding("gb2312");


                    // The name is URL-encoded as UTF-8 and ".txt" is appended, so a stored name
                    // "abc" downloads as "abc.txt".
                    Response.AddHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(fileName,System.Text.Encoding.UTF8) + ".txt");
                    Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");

                    // The content is written through Response.Write with the gb2312 content
                    // encoding set just above.
                    Response.Write(balanceFilesObject["filecontent"].ToString());                                     
                    Response.ContentType = "text/plain";
                    // Ends the response after the body has been written.
                    End();

                }
            }
            catch (System.IO.FileNotFoundException)
            { throw; }
            catch
            {
                // Any other failure, including a missing record or field, is replaced by the
                // single message "文件下载失败", and its original exception is dropped.
                throw new Exception("文件下载失败");
            }
        }
    }

}
