/*
 * Produces a plain-text download of product, registration and version-history details. Initialize
 * copies eight request parameters into _Params, and only then calls SetDownFile, which reads them.
 * SetDownFile sets attachment headers, builds the text from _Params and the rows of dbo.edition,
 * and writes it to the response in one call.
 */
using System;
using System.Collections;
using System.IO;
using System.Data;
using System.Text;
using System.Web;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Common
{
    public class AboutUsLoad : FileContent
    {
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            try
            {
                // If any of these keys is absent, ToString on null throws. The catch replaces any
                // such failure with a single parameter-error exception, so the caller does not
                // learn which key was missing.
                _Params["productName"] = base.RequestParams["productName"].ToString();
                _Params["userNum"] = base.RequestParams["userNum"].ToString();
                _Params["companyName"] = base.RequestParams["companyName"].ToString();
                _Params["areaName"] = base.RequestParams["areaName"].ToString();
                _Params["dogNo"] = base.RequestParams["dogNo"].ToString();
                _Params["seriaNo"] = base.RequestParams["seriaNo"].ToString();
                _Params["useDate"] = base.RequestParams["useDate"].ToString();
                _Params["zcDate"] = base.RequestParams["zcDate"].ToString();
            }catch
            {
                throw new Exception("导出数据传入参数错误");
            }

            // This must run after _Params is filled, because every value in the file comes from
            // it.
            SetDownFile();
        }




        /// <summary>
        /// 获取相应格式的辅助字段
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private static string EncodeFilename(string filename)
        {
            // UTF-8 URL encoding turns the Chinese file name into percent-escapes that can travel
            // in the Content-Disposition header.
            return HttpUtility.UrlEncode(filename, Encoding.UTF8);
        }

        /// <summary>
        /// 从数据库获取版本更新记录
        /// </summary>
        /// <returns></returns>
        private DataTable GetVersionList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Ordering by id lists the versions in id order, one line each.
                string sqlcheck = "SELECT edition,pubdate,Comment FROM dbo.edition ORDER BY id";
                return dbHelper.ExecuteSQL(sqlcheck);
            }

        }


        /// <summary>
        /// 生成下载的文件
        /// </summary>
        private void SetDownFile()
        {
            try
            {
                // The generic content type, together with the attachment disposition, makes the
                // browser save the text rather than show it.
                Response.ContentType = "application/save";
                Response.AddHeader("Content-Disposition", "attachment;filename=" + EncodeFilename("版本下载.txt"));
                string ss = "";

                ss += "版本信息：\r\n";
                // The "" default writes an empty value instead of failing when an entry is
                // missing.
                ss += _Params.GetValue<string>("productName", "") + "\r\n";
                ss += _Params.GetValue<string>("userNum", "") + "\r\n";
                ss += "客户注册信息：\r\n";
                // Each label is followed directly by its value, with no separator between them.
                ss += "公司名称";
                ss += _Params.GetValue<string>("companyName", "") + "\r\n";
                ss += "地区";
                ss += _Params.GetValue<string>("areaName", "") + "\r\n";
                ss += "加密狗号";
                ss += _Params.GetValue<string>("dogNo", "") + "\r\n";
                ss += "正版用户卡号";
                ss += _Params.GetValue<string>("seriaNo", "") + "\r\n";
                ss += "首次使用日期";
                ss += _Params.GetValue<string>("useDate", "") + "\r\n";
                ss += "注册日期";
                ss += _Params.GetValue<string>("zcDate", "") + "\r\n";
                ss += "历史版本：\r\n";

                IList list = AppUtils.ConvertDataTableToList(GetVersionList());

                // Each edition row becomes one line in the form edition,pubdate,comment.
                foreach (IHashObject h in list)
                {
                    ss += h.GetValue<string>("edition");
                    ss += ","+h.GetValue<string>("pubdate");
                    ss += "," + h.GetValue<string>("comment");
                    ss += "\r\n";
                }

                Response.Write(ss);
                End();
            }
            catch(FileNotFoundException)
            {
                throw;
            }
            catch
            {
                throw new Exception("文件下载失败");
            }
        }

        #region 属性
        /// <summary>
        /// Filled by Initialize and read by SetDownFile; the field initializer means it is never
        /// null.
        /// </summary>
        private IHashObject _Params = new HashObject();
        #endregion
    }
}
