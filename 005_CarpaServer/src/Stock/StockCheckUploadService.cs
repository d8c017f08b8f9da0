/*
 * Takes a text file produced by a stock-count device and checks that each line has the form stock
 * code~barcode~quantity. It then passes the joined lines to the Gp_StockCheckMachineFile
 * procedure. SaveData rejects bad input by throwing an Exception whose message names the failing
 * line; otherwise it returns the procedure's return value and a text listing the rows the
 * procedure sent back.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Data;
using System.Data.OleDb;
using Galbenia.Common;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.Stock
{
    [NeedLogin]
    public class StockCheckUploadService : PageService
    {
        private static string[] cExts = new string[] { ".txt" };
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public object[] SaveData(FileInfo fileInfo)
        {
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            string sResult = "";
            string sErr = "";
            string line = "";
            string[] rec;
            int errLine = 1;
            DataRow row = null;
            HttpPostedFile file1 = fileInfo.File1;
            // The file is checked in this order: a name was chosen, the name ends in .txt in any
            // letter case, and the content is not empty.
            if (String.IsNullOrEmpty(file1.FileName))
                throw new Exception("请选择需要上传的文件！");
            if (!file1.FileName.ToLower().EndsWith(".txt"))
            {
                throw new Exception("文件类型不正确，必须是txt类型！");
            }
            if (file1.ContentLength == 0)
            {
                throw new Exception("上传的文件不存在或没有内容");
            }
            using (StreamReader re = new StreamReader(file1.InputStream, Encoding.Default))
            {
                string fileAllStr = re.ReadToEnd();
                // Trailing CR and LF are trimmed before splitting on LF, so a final line break
                // does not add an empty last line; the CR left on each CRLF line is removed per
                // line below.
                string[] sPoints = fileAllStr.TrimEnd('\r', '\n').Split('\n');

                // Files with more than 1000 lines are refused before any line is checked.
                if (sPoints.Length > 1000)
                {
                    throw new Exception("此文件行数超过1000行了！\n\n请调整盘点机生成文件！减少行数！");
                }

                foreach (string str in sPoints)
                {
                    line = str.Trim(new char[] { ' ', '\r' }); //修改的判断的每行记录

                    if (line == "")
                    {
                        throw new Exception("第 " + errLine + " 行是空数据，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    // Fields are split on '~'. More than three fields fail here, while fewer than
                    // three fail only after the stock code check.
                    rec = line.Split('~');
                    if (rec.Length > 3)
                    {
                        throw new Exception("第 " + errLine + " 行的数据格式有问题，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    dbHelper.AddParameter("@code", rec[0]);
                    // The first field must be the usercode of a stock row with deleted 0 and
                    // sonnum 0.
                    row = dbHelper.ExecuteFirstRowSQL("select top 1 1 from stock where deleted = 0 and sonnum = 0 and usercode = @code");
                    if (row == null)
                    {
                        throw new Exception("第 " + errLine + " 行的仓库编号 " + rec[0] + " 无效，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    if (rec.Length < 3)
                    {
                        throw new Exception("第 " + errLine + " 行的盘点数量格式不正确，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    decimal decTemp;
                    if (!decimal.TryParse(rec[2], out decTemp))
                    {
                        throw new Exception("第 " + errLine + " 行的盘点数量格式不正确，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    // The quantity text must come back unchanged from AppUtils.FormatNumberZeroQty
                    // with 4 places; a mismatch is reported as too many decimal places.
                    if (rec[2] != AppUtils.FormatNumberZeroQty(rec[2], 4))
                    {
                        throw new Exception("第 " + errLine + " 行数据数量有问题！\n\n请检查是否是小数位数过多！系统只允许数量小数位数为4位！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }

                    if (System.Convert.ToDecimal(rec[2]) > 99999999999999)
                    {
                        throw new Exception("第 " + errLine + " 行的盘点数量过大，，请调整盘点机生成文件！\n\n" + "每行数据格式为 仓库~条码~数量！");
                    }
                    // The barcode field is not checked here and reaches the procedure unchanged.
                    // Valid lines are joined with a leading "|": for example, "K1~B1~2" and then
                    // "K2~B2~1" give "|K1~B1~2|K2~B2~1". The Right call below drops that first
                    // character; the string is never empty there because an empty line throws.
                    sResult = sResult + "|" + line;
                    errLine += 1;
                }

                sResult = AppUtils.Right(sResult, sResult.Length - 1);
            }

            dbHelper.AddParameter("@OperateId", UserInfo.UserID);
            dbHelper.AddParameter("@FileStr", sResult);
            dbHelper.AddOutputParameter("@NotExit", "");
            dbHelper.AddOutputParameter("@TooMuch", "");
            dbHelper.AddOutputParameter("@ReturnBillCode", "");
            int ret = 0;
            // A return of -1 means two identical goods lines. A return of 0 with no rows is
            // success with an empty message. Otherwise each returned row becomes a
            // "KUserCode~PEntryCode~PQty" line, and the text is returned with ret.
            DataTable dt = dbHelper.ExecuteProcedureAndReturnValue("Gp_StockCheckMachineFile", ref ret);
            if (ret == -1)
            {
                return new object[] { ret, "有相同的两行商品，请调整后再导入！" };
            }
            else if (ret == 0 && dt.Rows.Count == 0)
            {
                return new object[] { ret, ""};
            }
            else
            {
                foreach (DataRow Adatarow in dt.Rows)
                {
                    sErr = sErr + Adatarow["KUserCode"] + "~" + Adatarow["PEntryCode"] + "~" + Adatarow["PQty"] + "\n";
                }
                return new object[] { ret, sErr };
            }

        }

        private static void CheckFileExtension(string filename)
        {
            string ext = Path.GetExtension(filename);
            if (Array.IndexOf(cExts, ext) < 0)
            {
                throw new Exception("不支持的文件类型 " + ext);
            }
        }


        /// <summary>
        /// Inside this class the name FileInfo means this holder of the posted file, so SaveData's
        /// parameter is this type and not System.IO.FileInfo.
        /// </summary>
        public class FileInfo
        {
            public HttpPostedFile File1;
        }
    }
}
