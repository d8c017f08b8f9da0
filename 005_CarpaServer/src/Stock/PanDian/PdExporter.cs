/*
 * Streams a tilde-separated text file to the browser for stock-count use. Initialize reads request
 * parameters into _Params and picks an export mode from otypeid. Without otypeid, it lists product
 * rows, with or without barcodes. With otypeid, it lists pdinputTable rows whose barcode matches
 * nothing. Both modes first write one warehouse line, usercode~fullname, and then end the
 * response.
 */
using Galbenia.Web.Script;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;

namespace CarpaServer.Stock.PanDian
{
    public class PdExporter : FileContent
    {
        /// <summary>
        /// Filled in Initialize and read by both SetDownFile overloads; GetKtypeInfo receives it in
        /// both modes, so ktypeid is always required.
        /// </summary>
        IHashObject _Params = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
            string otypeid = "";
            // A missing otypeid throws, the exception is swallowed, and otypeid stays empty, which
            // selects the product export.
            try
            {
                otypeid = this.RequestParams["otypeid"].ToString();
            }
            catch 
            {
            }
            if (string.IsNullOrEmpty(otypeid))
            {
                // All five parameters are required for the product export; if any is missing, the
                // error becomes an exception whose message reports bad export parameters.
                try
                {
                    _Params["ktypeid"] = this.RequestParams["ktypeid"].ToString();
                    _Params["ptypeid"] = this.RequestParams["ptypeid"].ToString();
                    _Params["pcode"] = this.RequestParams["pcode"].ToString();
                    _Params["ccode"] = this.RequestParams["ccode"].ToString();
                    _Params["scode"] = this.RequestParams["scode"].ToString();
                }
                catch
                {
                    throw new Exception("导出数据传入参数错误");
                }

                bool HasBarCode = true;
                // hasbarcode is optional and defaults to true when it is missing; when present,
                // only "1" gives true and any other value gives false.
                try
                {
                    HasBarCode = this.RequestParams["hasbarcode"].ToString().Equals("1") ? true : false;
                }
                catch
                {
                }
                SetDownFile(HasBarCode);
            }
            else
            {
                try
                {
                    _Params["ktypeid"] = this.RequestParams["ktypeid"].ToString();
                }
                catch
                {
                    throw new Exception("导出数据传入参数错误");
                }
                SetDownFile(otypeid);
            }
        }
                
        private void SetDownFile(bool HasBarCode)
        {
            try
            {
                // The no-barcode export gets a different file name; the name is URL-encoded as
                // UTF-8 so its non-ASCII characters survive the Content-Disposition header.
                string FileName = "库存商品数据.txt";
                if (!HasBarCode)
                    FileName = "库存无条码商品数据.txt";
                this.Response.ContentType = "application/save";
                this.Response.AddHeader("Content-Disposition", string.Format("attachment;filename={0}", HttpUtility.UrlEncode(FileName, Encoding.UTF8)));
                PdExportService service = new PdExportService();
                IHashObject InKtypeInfo = service.GetKtypeInfo(_Params);
                this.Response.Write(InKtypeInfo.GetValue<string>("usercode") + "~" + InKtypeInfo.GetValue<string>("fullname") + "\r\n");
                string DataString = "";
                IHashObjectList dt = new HashObjectList();
                if (HasBarCode)
                    dt = service.GetPtypeInfo(_Params);
                else
                    dt = service.GetPtypeInfoNoCode(_Params);
                foreach (IHashObject row in dt)
                {
                    // Convert.ToBoolean parses "true" or "false" in any letter case, returns false
                    // for null, and throws on text such as "1", which surfaces as the generic
                    // failure below. With scode "true" and ccode "false", the line becomes
                    // "B1~Apple~     ~".
                    DataString = row.GetValue<string>("fullbarcode", "") + "~";
                    if (Convert.ToBoolean(_Params.GetValue<string>("scode")))
                        DataString += row.GetValue<string>("fullname");
                    else
                        DataString += "     ";
                    DataString += "~";
                    if (Convert.ToBoolean(_Params.GetValue<string>("ccode")))
                        DataString += row.GetValue<string>("usercode");
                    else
                        DataString += "     ";
                    DataString += "~";
                    // DataString always ends with "~" at this point, so every row is written.
                    if (!string.IsNullOrEmpty(DataString))
                    {
                        DataString += "\r\n";
                        this.Response.Write(DataString);
                    }
                }
                this.End();
            }
            catch (FileNotFoundException) { throw; }
            catch
            {
                throw new Exception("文件下载失败");
            }
        }

        private void SetDownFile(string otypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "";
                // When otypeid is "1", barcodes are matched against PtypeBar.FullBarCode; any
                // other value matches MultiBarList rows with that BarTypeID. The left join with
                // PtypeID IS NULL keeps only the input rows that found no match.
                if (otypeid == "1")
                {
                    sql = string.Format(@" SELECT * FROM (SELECT pt.*,pb.PtypeID FROM pdinputTable pt LEFT JOIN dbo.PtypeBar pb ON pb.FullBarCode=pt.BarCode)T WHERE T.PtypeID IS NULL  ");
                }
                else
                {
                   sql =string.Format( @" SELECT * FROM (SELECT pt.*,mb.PtypeID FROM pdinputTable pt LEFT JOIN dbo.MultiBarList mb ON mb.BarCode=pt.BarCode AND mb.BarTypeID = '{0}' )T WHERE T.PtypeID IS NULL   ",otypeid.Replace("'", "''"));
                }
                try
                {
                    IHashObjectList rows = dbHelper.Select(sql);
                    // CheckError receives true when no unmatched rows were found, with a message
                    // saying the data checked out or no longer exists.
                    AppUtils.CheckError(rows == null || rows.Count == 0, "检测数据正常或数据已不存在");
                    this.Response.ContentType = "application/save";
                    this.Response.AddHeader("Content-Disposition", "attachment;filename=ExportCheck.txt");
                    PdExportService service = new PdExportService();
                    IHashObject InKtypeInfo = service.GetKtypeInfo(_Params);
                    this.Response.Write(InKtypeInfo.GetValue<string>("usercode") + "~" + InKtypeInfo.GetValue<string>("fullname") + "\r\n");
                    foreach (HashObject row in rows)
                    {
                        String strLine = "";
                        // Each line is barcode~fullname~usercode~qty. Name and code are always
                        // written and followed by five spaces, and qty ends the line with no
                        // trailing "~".
                        strLine = row.GetValue<string>("barcode") + "~";
                        strLine += row.GetValue<string>("fullname");
                        strLine += "     ";
                        strLine += "~";
                        strLine += row.GetValue<string>("usercode");
                        strLine += "     ";
                        strLine += "~";
                        strLine += row.GetValue<string>("qty");
                        if (!string.IsNullOrEmpty(strLine))
                        {
                            strLine += "\r\n";
                            this.Response.Write(strLine);
                        }
                    }
                    this.End();
                }
                catch (FileNotFoundException) { throw; }
                catch
                {
                    throw new Exception("文件下载失败");
                }
            }
        }
    }
}
