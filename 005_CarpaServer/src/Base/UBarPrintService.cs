/*
 * Supports a barcode print page. Initialize reads the column captions of the FN_FZGetPtypeBarFZBS
 * result to list printable extra fields, sets the print permission flags and loads the stored
 * print settings from sysdata. The web methods write those settings back, record print quantities
 * and sequence numbers per barcode, find the serial length in a product's barcode format, and run
 * the barcode export procedure. Each call opens its own DbHelper in a using block, and the three
 * methods that write run their statements inside a transaction that is rolled back on error.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    /// <summary>
    /// 送货单打印 服务
    /// </summary>
    public class UBarPrintService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["ExpandInfo"] = _GetExpandInfo(PageParams);
            Context["TMDY_DY"] = UserLimit.TMDY_DY;
            // xglsm is the inverse of the TMDY_XGLSM permission.
            if (UserLimit.TMDY_XGLSM)
                Context["xglsm"] = false;
            else
                Context["xglsm"] = true;
            Context["pps"] = GetPrintParameter();
        }
        private HashObject GetPrintParameter()
        {
            HashObject pps = new HashObject();
            // Only the five named settings are read; keys are lower-cased, so later lookups must
            // use lower-case names.
            string sqlStr = @"select subname,subvalue from sysdata where subname in ( 'printqty','printprice','printprice2','isprintno','ptypeuniqueset')";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                using (DataTable dt = dbHelper.ExecuteSQL(sqlStr))
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        pps.Add(dt.Rows[i][0].ToString().ToLower(), dt.Rows[i][1]);
                    }
                    // Besides building the returned object, the ptypeuniqueset setting is put into
                    // the context as an int.
                    Context["ptypeuniqueset"] = Convert.ToInt32(pps["ptypeuniqueset"]);
                }
            }
            return pps;
        }

        private static string SqlQuote(string value)
        {
            // Doubles single quotes so a value can sit inside a SQL string literal; null stays
            // null, and string.Format writes it as nothing.
            return value == null ? null : value.Replace("'", "''");
        }

        IHashObject _GetExpandInfo(IHashObject queryParams)
        {
            IHashObject ExpandInfo = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                UBarPrintDataSourceHelper helper = new UBarPrintDataSourceHelper(dbHelper);
                DataTable dt = helper.DoQuery(queryParams);
                // Every column caption except the three excluded ones becomes both key and value,
                // so the page gets the list of columns, not the data.
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    string colcaption = dt.Columns[i].Caption.ToString();
                    if (colcaption == "成本模式" || colcaption == "备注" || colcaption == "条码编号")
                        continue;
                    else
                        ExpandInfo.Add(colcaption, colcaption);
                }
            }
            return ExpandInfo;
        }
        /// <summary>
        /// 设置打印参数 --相关信息写入系统参数表
        /// </summary>
        [WebMethod]
        public void SetPrintParameter(int printNo, string price, string price2, bool isprintno)
        {
            //系统参数添加相应数据
            string sqlprintno = string.Format("update sysdata set [subvalue]='{0}' where  subname ='printqty'", printNo.ToString());
            string sqlprice = string.Format("update sysdata set [subvalue]='{0}' where  subname ='printprice'", SqlQuote(price));
            string sqlprice2 = string.Format("update sysdata set [subvalue]='{0}' where  subname ='printprice2'", SqlQuote(price2));
            // isprintno is stored as "1" or "0".
            string sqlisprintno = string.Format("update sysdata set [subvalue]='{0}' where  subname ='isprintno'", isprintno ? "1" : "0");
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The four updates commit together; a failure in any of them rolls all back
                    // and the exception goes on to the caller.
                    dbHelper.BeginTransaction();
                    dbHelper.ExecuteIntSQL(sqlprintno);
                    dbHelper.ExecuteIntSQL(sqlprice);
                    dbHelper.ExecuteIntSQL(sqlprice2);
                    dbHelper.ExecuteIntSQL(sqlisprintno);
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }

        //新增打印流水记录。
        [WebMethod]
        public bool AddPrintNo(HashObject ho)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    dbHelper.BeginTransaction();
                    // One procedure call per key, with the key as the full barcode and its value
                    // as the print quantity.
                    foreach (var key in ho.Keys)
                    {
                        dbHelper.AddParameter("@fullbarcode", key);
                        dbHelper.AddParameter("@printqty", ho[key]);
                        dbHelper.ExecuteNonQueryProcedure("FZ_AddOrUpdatePrintSequenceNo");
                    }
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    // Unlike SetPrintParameter, a failure here is not rethrown: all calls so far
                    // roll back and the method returns false.
                    dbHelper.RollbackTransaction();
                    return false;
                }
            }
            return true;
        }

        //查询货号的 规格组 对应的长度。
        [WebMethod, NeedSyncProxy]
        public int GetPtypeuniqueset(string ptypeid)
        {
            int len = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // TOP 2 with ORDER BY OrdId DESC fetches the last two items of the product's
                // barcode format, the last one first.
                string sqlstr = @"SELECT TOP 2 * FROM dbo.BarCodeItem WHERE PlanId=(SELECT FormatID FROM dbo.Ptype WHERE TypeID='{0}') ORDER BY OrdId DESC";
                sqlstr = string.Format(sqlstr, SqlQuote(ptypeid));
                IHashObjectList dt = dbHelper.Select(sqlstr);
                // Returns -1 when the format has no items or its last item is not the serial item
                // (流水码).
                if (dt.Count == 0 || dt[0]["itemname"].ToString() != "流水码")
                    return -1;
                // When a separator precedes the serial item, a maxlen of 0 or less returns 0; with
                // no separator before it, maxlen is returned as is. Example: a format ending in a
                // separator then a serial item with maxlen 4 gives 4; with maxlen 0 it gives 0.
                if (dt.Count > 1 && dt[1]["itemname"].ToString() == "分隔符" && dt[0]["itemname"].ToString() == "流水码")
                {
                    var row = dt[0];
                    if (Convert.ToInt32(row["maxlen"]) > 0)
                        len = Convert.ToInt32(row["maxlen"]);
                    else
                        return 0;
                }
                else if ((dt.Count < 2 || dt[1]["itemname"].ToString() != "分隔符") && dt[0]["itemname"].ToString() == "流水码")
                {
                    var row = dt[0];
                    len = Convert.ToInt32(row["maxlen"]);
                }
            }
            return len;
        }


        [WebMethod, NeedSyncProxy]
        public void UpdatePrintSequenceNo(string printNo, string barcodeId, string fullbarcode)
        {
            string strSql = string.Empty;
            // Updates printno for an existing OrderId or inserts a new row with the barcode; after
            // formatting, {0}, {1} and {2} hold printNo, barcodeId and fullbarcode with quotes
            // doubled.
            strSql = " IF EXISTS(SELECT 1 FROM dbo.PrintSequenceNo WHERE OrderId='{1}')  ";
            strSql += " UPDATE dbo.PrintSequenceNo SET printno='{0}' WHERE OrderId='{1}'  ";
            strSql += " ELSE INSERT INTO dbo.PrintSequenceNo ( fullbarcode, printno, OrderId ) VALUES  ( '{2}','{0}', '{1}' )";
            strSql = string.Format(strSql, SqlQuote(printNo), SqlQuote(barcodeId), SqlQuote(fullbarcode));
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                try
                {
                    // A single statement still runs in a transaction, so a failure rolls back and
                    // is rethrown.
                    dbHelper.BeginTransaction();
                    dbHelper.ExecuteIntSQL(strSql);
                    dbHelper.CommitTransaction();
                }
                catch (Exception)
                {
                    dbHelper.RollbackTransaction();
                    throw;
                }
            }
        }


        /// <summary>
        /// 导出报表
        /// </summary>
        /// <returns></returns>
        [WebMethod]
        public string GetExprotToExcelData(IHashObject param)
        {
            string mess = string.Empty;

            // Errors are caught and their message returned, so the caller gets either the fixed
            // success text or the error text; nothing is thrown.
            try
            {
                //设置操作员ID
                param["OperatorId"] = AppUtils.UserInfo.UserID;

                //执行服务器端报表生成，以及文件传输
                IHashObjectList hashObjectList;
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    hashObjectList = dbHelper.ProcedureSelect("ExportBarcodeToExcel", param);
                }
            }
            catch (Exception ex)
            {
                mess = ex.Message.ToString();
            }

            return string.IsNullOrEmpty(mess) ? "sucess" : mess;
        }
    }

    /// <summary>
    /// 获取送货单数据源
    /// </summary>
    public class UBarPrintDataSourceHelper
    {
        private DbHelper dbHelper;
        public UBarPrintDataSourceHelper(DbHelper dbHelper)
        {
            this.dbHelper = dbHelper;
        }
        public DataTable DoQuery(IHashObject queryParams)
        {
            DataTable dt = new DataTable();
            // The query parameters are not read; the procedure is called with the same three fixed
            // arguments.
            dt = dbHelper.ExecuteProcedure("FN_FZGetPtypeBarFZBS", new object[] { "notPtype", 100, "00000" });
            return dt;
        }
    }

}
