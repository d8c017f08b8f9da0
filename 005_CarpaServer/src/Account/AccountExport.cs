/*
 * Serves a voucher export as a downloadable text file. Initialize copies three request values into
 * _Params, then calls SetDownFile. SetDownFile queries the rows for those values and writes a
 * header line plus one comma-separated line per row to the response, then ends it. Initialize must
 * run first because SetDownFile takes its query input only from _Params.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using Galbenia.Web.Common;
using Galbenia.Web.Script;

namespace CarpaServer.Account
{
    /// <summary>
    /// 凭证数据导出前台
    /// </summary>
    public class AccountExport : FileContent
    {
        /// <summary>
        /// Holds the request values as strings under the keys DoOutQuery receives; it is filled
        /// only in Initialize.
        /// </summary>
        IHashObject _Params = new HashObject();

        public override void Initialize()
        {
            base.Initialize();

            try
            {
                // If any of the three values is absent or null, this block throws, and the catch
                // turns it into one generic parameter error that doesn't say which value was
                // missing.
                _Params["ctypeid"] = RequestParams["ctypeid"].ToString();
                _Params["StartDate"] = RequestParams["StartDate"].ToString();
                _Params["EndDate"] = RequestParams["EndDate"].ToString();
            }
            catch
            {
                throw new Exception("导出数据传入参数错误");
            }
            SetDownFile();
        }
        private static string EncodeFilename(string filename)
        {
            // URL-encoding in UTF-8 lets the Chinese file name travel in the Content-Disposition
            // header.
            return HttpUtility.UrlEncode(filename, Encoding.UTF8);
        }
        /// <summary>
        /// 导出凭证数据
        /// </summary>
        private void SetDownFile()
        {
            try
            {
                Response.ContentType = "application/save";//自动弹出对话框
                Response.AddHeader("Content-Disposition", "attachment;filename=" + EncodeFilename("会计凭证.txt"));
                IHashObject pzParams = new HashObject();
                IHashObjectList pzList = ExportPZDataDataSourceHelper.DoOutQuery(_Params);

                // The header is written before any record, so a query with no rows still yields a
                // file holding just this line.
                Response.Write("填制凭证,V800\r\n");
                string str_str = "";
                foreach (IHashObject newFzinfo in pzList)
                {
                    // Fields are written in this order: date, the fixed "转", number, "0", summary,
                    // usercode, two formatted amounts, empty placeholders, dmname, ename, bname1,
                    // bname2, and trailing empties. Values are written as they come, with no
                    // quoting.
                    str_str = newFzinfo.GetValue<String>("date") + ",转";//凭证类别
                    str_str = str_str + "," + newFzinfo.GetValue<String>("number");//单据号
                    str_str += ",0";//科目方向
                    str_str = str_str + "," + newFzinfo.GetValue<String>("summary");
                    str_str = str_str + "," + newFzinfo.GetValue<String>("usercode");//科目编码
                    str_str = str_str + "," + AppUtils.FormatNumberZero(newFzinfo.GetValue<decimal>("total"), "total", 0).ToString();
                    str_str = str_str + "," + AppUtils.FormatNumberZero(newFzinfo.GetValue<decimal>("total2"), "total", 0).ToString();
                    // This run of commas ends in a separator, so dmname is appended without adding
                    // one.
                    str_str += ",,,,,,,,,";
                    str_str = str_str + newFzinfo.GetValue<String>("dmname");//部门编号
                    str_str = str_str + "," + newFzinfo.GetValue<String>("ename");//人员编号
                    str_str = str_str + "," + newFzinfo.GetValue<String>("bname1");
                    str_str = str_str + "," + newFzinfo.GetValue<String>("bname2");
                    str_str += ",,,,,,,,,,,,,,,,,,,,,";
                    str_str += "\r\n";
                    Response.Write(str_str);
                }
                // A FileNotFoundException passes through unchanged. Any other failure becomes
                // "文件下载失败", and the inner exception is dropped.
                End();
            }
            catch (FileNotFoundException)
            { throw; }
            catch (Exception)
            {
                throw new Exception("文件下载失败");
            }
        }
    }
}
