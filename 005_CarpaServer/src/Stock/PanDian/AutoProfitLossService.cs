/*
 * Backs a stocktaking page with two modes chosen by the "moduleid" page parameter: "108" gives the
 * history query and any other value gives automatic profit/loss processing. Initialize fills the
 * page context with titles, default filter values, permission flags, the latest preparation date
 * and the bill data source. The page then calls the web methods. CheckPdBill finds a bill by
 * vchcode and is reused by the edit and delete checks before deletion goes through stored
 * procedures. Every result comes back as "returndata" 0 for success, or -1 with a "returnmessage".
 */
using System;
using System.Data;
using Carpa;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Stock.PanDian
{
    public class AutoProfitLossService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            AppUtils.GetDigits(this.Context);
            // Module "108" selects history mode; is050503 and is050504 are always set as
            // opposites, so exactly one of them is true.
            if (PageParams.GetValue<string>("moduleid")=="108")
            {
                Context["title"] = "历史盘点查询";
                Context["begindatelabel"] = "开始日期：";
                Context["is050503"] = false;
                Context["is050504"] = true;
            }
            else
            {
                Context["title"] = "自动盘盈盘亏处理";
                Context["begindatelabel"] = "盘点日期：";
                Context["is050503"] = true;
                Context["is050504"] = false;
            }             

            // Default filter: the range runs from CheckMonthProcDate to the current date, and the
            // warehouse id and name start empty.
            IHashObject PdDS = new HashObject();
            PdDS["begindate"] = AppUtils.CheckMonthProcDate();
            PdDS["enddate"] = AppUtils.GetCruDate();
            PdDS["ktypeid"] = "";
            PdDS["kfullname"] = "";
            this.Context["PdDS"] = PdDS;
            this.Context["moduleid"] = PageParams.GetValue<string>("moduleid");
            // History mode never allows stocktaking processing (CanPdPress false), and print and
            // cost-price viewing come from a separate permission per mode.
            if (PageParams.GetValue<string>("moduleid") == "108")
            {
                this.Context["CanPrint"] = UserLimit.LSPDCX_DY;
                this.Context["CanPdPress"] = false;
                this.Context["CanCostPrice"] = UserLimit.LSPDCX_CBCK;
            }
            else
            {
                this.Context["CanPrint"] = UserLimit.ZDPYPK_DY;
                this.Context["CanPdPress"] = UserLimit.ZDPYPK_PDCL;
                this.Context["CanCostPrice"] = UserLimit.ZDPYPK_CBCK;
            }
            // Bill-entry permissions are the same in both modes.
            this.Context["CanPdBill"] = UserLimit.PDD_LR;
            this.Context["CanShowBSBill"] = UserLimit.BSD_LR;
            this.Context["CanShowBYBill"] = UserLimit.BYD_LR;

            // Picks the newest BakDate (top 1 after a descending sort) among backups whose
            // warehouse belongs to a branch whose BranchType is not 7.
            string strSql = @"Select top 1 BakDate from GoodsstockBackup b ";
            strSql += @"where exists(Select 1 from stock k Where k.typeid=b.ktypeid and exists(select 1 from branch where branchid=k.branchid and BranchType <> 7)) ";
            strSql += "order by bakdate desc";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                db.FieldNameToLower = true;
                DataTable dt = db.ExecuteSQL(strSql);
                // strSql is reused for the label text; when no backup row matches, the label ends
                // at the colon with no date.
                strSql = "上次盘点准备日期：";
                if (dt.Rows.Count > 0)
                    strSql = strSql + dt.Rows[0][0].ToString();
                this.Context["prepddate"] = strSql;
            }

            AutoProfitLossDataSource dsAutoPd = new AutoProfitLossDataSource(PageParams);
            Context["PdBillDS"] = dsAutoPd;
        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal, e.g. a'b
        /// becomes a''b; null is returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the moduleid of the first webmenu row whose offset matches, or null when no row
        /// matches.
        /// </summary>
        private string GetModuleId(string offset)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string strSql = string.Format("select * from webmenu where offset='{0}'", EscapeSql(offset));
                IHashObject hashRow = db.SelectFirstRow(strSql);
                if (hashRow == null) return null;
                return hashRow.GetValue<string>("moduleid");
            }
        }

        /// <summary>
        /// Returns the vchcode, inputno and draft columns of one stocktaking bill, or an empty
        /// table when the bill no longer exists.
        /// </summary>
        private DataTable GetPdBill(int nVchCode)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string sql = "select vchcode,inputno,draft from DlyNdxChecked where vchcode=" + nVchCode.ToString();
                return db.ExecuteSQL(sql);
            }
        }

        [NeedSyncProxy, WebMethod]
        public bool CheckAppVersion()
        {
            return AppUtils.IsEvaluationApp();
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject CheckPdBill(IHashObject Params)
        {
            // Params itself is modified and returned, so the caller's keys such as vchcode stay
            // available to later checks.
            DataTable dt = GetPdBill(Params.GetValue<int>("vchcode"));
            if (dt.Rows.Count == 0)
            {
                Params["returndata"] = -1;
                Params["returnmessage"] = "盘点单已不存在，不能进行操作！";
                return Params;
            }
            else if (Convert.ToInt32(dt.Rows[0]["draft"])==2)
            {
                Params["returndata"] = -1;
                Params["returnmessage"] = "盘点单生成的报损报溢单已经有过帐的单据，不能继续处理！";
                return Params;
            }
            else
            {
                Params["returndata"] = 0;
                return Params;
            }
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject GetStockPdState(IHashObject Params)
        {
            // Unlike the other checks, this builds a fresh hash instead of returning Params; a
            // missing ktypeid is queried as an empty string.
            IHashObject Data=new HashObject();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                string strSql = string.Format("Select * From StockPdState Where Ktypeid='{0}' and PdDate='{1}'", EscapeSql(Params.GetValue<string>("ktypeid", "")),AppUtils.DateToStr(Params.GetValue<DateTime>("pddate")));
                IHashObject row = db.SelectFirstRow(strSql);
                if (row == null ||row.Count==0)
                {
                    Data["returndata"] = -1;
                    Data["returnmessage"] = "当前仓库盘点准备信息不存在，不能盘点处理！";
                    return Data;
                }
                else if (row.GetValue<int>("state") == 1)
                {
                    Data["returndata"] = -1;
                    Data["returnmessage"] = "当前仓库及盘点日期，盘点已完成，不能再进行盘点处理！";
                    return Data;                
                }
            }
            Data["returndata"] = 0;
            return Data;
        }
        

        [NeedSyncProxy, WebMethod]
        public IHashObject CheckCanEditPdBill(IHashObject Params)
        {
            // CheckPdBill runs first, and GetPdBill is then queried again; Rows[0] relies on the
            // bill still existing after that first check succeeded.
            Params = CheckPdBill(Params);
            if (Params.GetValue<int>("returndata") < 0) return Params;
            DataTable dt = GetPdBill(Params.GetValue<int>("vchcode"));
            // Users may edit their own bills; editing another user's bill needs the ZDPYPK_XGTRPDD
            // permission.
            if (dt.Rows[0]["inputno"].ToString() != AppUtils.UserInfo.UserID && UserLimit.ZDPYPK_XGTRPDD==false)
            {
                Params["returndata"] = -1;
                Params["returnmessage"] = "您没有权限修改他人盘点单！";
                return Params;
            }
            Params["returndata"] = 0;
            return Params;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject CheckCanDelPdBill(IHashObject Params)
        {
            Params = CheckPdBill(Params);
            if (Params.GetValue<int>("returndata") < 0) return Params;
            DataTable dt = GetPdBill(Params.GetValue<int>("vchcode"));
            // Deletion follows the same rule as editing, but uses the ZDPYPK_SCTRPDD permission
            // for other users' bills.
            if (dt.Rows[0]["inputno"].ToString() != AppUtils.UserInfo.UserID && UserLimit.ZDPYPK_SCTRPDD==false)
            {
                Params["returndata"] = -1;
                Params["returnmessage"] = "您没有权限删除他人盘点单！";
                return Params;
            }
            Params["returndata"] = 0;
            return Params;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject DelPdBill(IHashObject Params)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // FZPDNdxSet is called in mode "D" with only vchcode filled; every other
                    // parameter is sent as an empty string.
                    db.AddParameter("cMOde", "D");
                    db.AddParameter("Number", "");
                    db.AddParameter("ktypeid", "");
                    db.AddParameter("Date", "");
                    db.AddParameter("draft", "");
                    db.AddParameter("InputNO", "");
                    db.AddParameter("comment", "");
                    db.AddParameter("vchcode", Params.GetValue<int>("vchcode"));
                    db.AddParameter("deptid", "");
                    db.AddParameter("pdDate", "");
                    db.AddParameter("ETypeId", "");
                    db.ExecuteScalerProcedure("FZPDNdxSet");
                }
                catch { 
                    Params["returndata"] = -1;
                    Params["returnmessage"] = "删除盘点单错误？";
                    return Params;
                }
            }
            Params["returndata"] = 0;
            Params["returnmessage"] = "";
            return Params;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject DeleteBSBYD(IHashObject Params)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // The bill's vchcode is passed as ExpId to FZDeleteBSBYD; on failure the
                    // caller gets -1 with an empty message.
                    db.AddParameter("ExpId",Params.GetValue<int>("vchcode"));
                    db.ExecuteScalerProcedure("FZDeleteBSBYD");
                }
                catch { 
                    Params["returndata"] = -1;
                    Params["returnmessage"] = "";
                    return Params;
                }
            }
            Params["returndata"] = 0;
            Params["returnmessage"] = "";
            return Params;
        }


        [NeedSyncProxy, WebMethod]
        public IHashObject ResetStockPdState(IHashObject Params)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // Sets state back to '0' for the warehouse and date; GetStockPdState rejects
                    // only state 1, so processing is allowed again afterwards.
                    string strSql = "Update stockPdState set state='0' where KtypeId='" + EscapeSql(Params.GetValue<string>("ktypeid")) + "' and PdDate='" + AppUtils.DateToStr(Params.GetValue<DateTime>("pddate")) + "'";
                    db.ExecuteScalerSQL(strSql);
                }
                catch
                {
                    Params["returndata"] = -1;
                    Params["returnmessage"] = "";
                    return Params;
                }
            }
            Params["returndata"] = 0;
            Params["returnmessage"] = "";
            return Params;
        }

        [WebMethod,NeedSyncProxy]
        public IHashObjectList GetBSBYD_GetVchCode(IHashObject Params)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                try
                {
                    // {0} is the bill's vchcode and {1} is a column of DlyNdxChecked; the query
                    // returns vchtype 9 or 14 rows of DlyNdx whose expandid equals that column's
                    // nonzero value on the bill.
                    string strSql = "Select vchcode,vchtype From DlyNdx n Where vchtype in (9,14) and exists(Select {1} From dlyndxchecked where vchcode={0} and {1}>0 and n.expandid={1}) ";
                    // getvchtype "9" selects vchcode1 and any other value selects vchcode2, e.g.
                    // "14" looks up vchcode2.
                    strSql = string.Format(strSql, Params.GetValue<int>("vchcode"), Params.GetValue<string>("getvchtype") == "9" ? "vchcode1" : "vchcode2");
                    return db.Select(strSql);
                }
                catch
                {
                    // A failed query returns null rather than an empty list, so callers must
                    // handle null.
                    return null;
                }
            }
        }

    }
}
