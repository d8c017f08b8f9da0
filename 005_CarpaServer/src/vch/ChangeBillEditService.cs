/*
 * Serves the edit page for a change bill, stored as a header row in changebillndx and lines in
 * changebilldata. Initialize puts row limits, two config switches and digit settings into the page
 * context, then loads the bill named by billcode or builds a new one with a date-based number.
 * SaveBill validates the party, employee and each product line on one DbHelper. Inside a
 * transaction it then deletes the old rows when editing, inserts the header to get a new billcode,
 * inserts the lines under that code, and optionally audits through a stored procedure.
 * GetBtypeChanges returns amounts from the FZGetBtypeChanges procedure, or zeros when the matching
 * switch is off.
 */
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Galbenia.XiWa;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.vch
{
    public class ChangeBillEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The billrow setting defaults to "10"; a value that is not an integer makes
            // Convert.ToInt32 throw.
            this.Context["BillMaxRow"] = Convert.ToInt32(AppUtils.CheckUserConfig("sysdata", "billrow", "10"));  //单据明细行数
            // The default row count is BillMaxRow capped at 15, so 30 gives 15 and 10 gives 10.
            this.Context["BillDefaultRow"] = Convert.ToInt32(Context["BillMaxRow"]) < 15 ? Context["BillMaxRow"] : 15;

            // Only the exact string "1" turns the switch on, so a missing or empty setting
            // overrides the field's true initializer with false. The switch must be set before
            // InitBill, because LoadBillIndex and LoadBillDetail read it.
            this.UseBackMoney = AppUtils.CheckUserConfig("sysdata", "BackMoney", "") == "1";
            this.Context["UseBackMoney"] = this.UseBackMoney;

            this.UseBackCount = AppUtils.CheckUserConfig("sysdata", "BackCount", "") == "1";
            this.Context["UseBackCount"] = this.UseBackCount;

            this.Context["enablePrint"] = UserLimit.THHDZ_DY;

            AppUtils.GetDigits(this.Context);
            // InitBill runs last so that the switches and digit settings above are already in
            // place.
            this.Context["Bill"] = this.InitBill(base.PageParams);
        }

        /// <summary>
        /// Both initializers are overwritten by Initialize before any bill is loaded.
        /// </summary>
        private bool UseBackMoney = true;
        private bool UseBackCount = true;

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal, turning O'Neil
        /// into O''Neil. Null stays null, and string.Format later writes it as empty text.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Parses with the invariant culture, allowing thousands separators and exponents, and
        /// returns the invariant form: "1,234.50" becomes "1234.50" and "1e3" becomes "1000". A
        /// null or empty value throws, which is why callers substitute "0" for changetotal and
        /// effectivedays. canbacktotal and totalafterchange get no substitute, so they must be
        /// supplied.
        /// </summary>
        private static string SqlNumber(string value)
        {
            decimal number;
            if (!decimal.TryParse(value, NumberStyles.Number | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out number))
                throw new Exception("数值格式错误！");
            return number.ToString(CultureInfo.InvariantCulture);
        }

        [WebMethod]
        public IHashObject InitBill(IHashObject param)
        {
            // The presence of the billcode key alone chooses between load and new; its value is
            // then read as an int.
            if (param.ContainsKey("billcode"))
                return this.LoadBill(param.GetValue<int>("billcode"));
            else
                return this.NewBill();
        }
 
        /// <summary>
        /// Numbers take the form THT-yyyy-MM-dd-NNNN, and splitting on '-' puts the counter at
        /// index 4. For example, today's maximum THT-&lt;today&gt;-0007 yields
        /// THT-&lt;today&gt;-0008, and a day with no bills starts at 0001. Because the counter is
        /// zero-padded, the string max matches the numeric max.
        /// </summary>
        private string GetBillNumber()
        {
            string number = "";
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                IHashObject max_row = dbhelper.SelectSingleRow(string.Format("select max(billnumber) billnumber from ChangeBillNdx where billnumber like 'THT-{0}-%'", DateTime.Now.ToString("yyyy-MM-dd")));
                if (max_row == null || max_row.GetValue<string>("billnumber") == "")
                    return string.Format("THT-{0}-0001", DateTime.Now.ToString("yyyy-MM-dd"));
                int billcode_suffix = int.Parse(max_row.GetValue<string>("billnumber").Split(new char[] { '-' })[4]);
                number = string.Format("THT-{0}-{1}", DateTime.Now.ToString("yyyy-MM-dd"), (billcode_suffix + 1).ToString().PadLeft(4, '0'));
                return number;
            }
        }

        /// <summary>
        /// A new bill carries no billcode, so SaveBill has no old rows to delete for it.
        /// </summary>
        private IHashObject NewBill()
        {
            IHashObject bill = new HashObject();
            bill["inputnoname"] = AppUtils.UserInfo.UserName;
            bill["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
            bill["number"] = this.GetBillNumber();
            bill["btypeid"] = "";
            bill["etypeid"] = "";
            bill["comment"] = "";
            bill["canbacktotal"] = 0;
            bill["changetotal"] = 0;
            bill["totalafterchange"] = 0;
            return bill;
        }

        private IHashObject LoadBill(int billcode)
        {
            IHashObject bill = new HashObject();
            // If the header fails to load, the detail is not queried, and the caller gets an
            // object holding only billcode.
            if (this.LoadBillIndex(billcode, bill) < 0 || this.LoadBillDetail(billcode, bill) < 0)
            {
                bill = new HashObject();
                bill["billcode"] = billcode;
                return bill;
            }
            return bill;
        }

        private int LoadBillIndex(int billcode, IHashObject bill)
        {
            // Returns 0 on success, -1 when the query throws and -2 when no row matches. On
            // success, every column of the first row is copied into bill under its lowercased
            // name, so BillNumber becomes billnumber. The number alias supplies the same key that
            // NewBill uses. inputnoname is the employee name looked up by etypeid.
            string sql = "select a.* ,a.billnumber as number,b.fullname as bfullname,c.fullname as efullname,";
            sql += "(select fullname from employee where typeid = a.etypeid) inputnoname ";
            sql += "from changebillndx a ";
            sql += "left join btype b on a.btypeid=b.typeid ";
            sql += "left join employee c on a.inputno = c.typeid ";
            sql += "where billcode={0}";
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable dt;
                try
                {
                    dt = db.ExecuteSQL(string.Format(sql, billcode));
                }
                catch (Exception)
                {
                    return -1;
                }

                if (dt == null || dt.Rows.Count == 0)
                {
                    return -2;
                }
                foreach (DataColumn dc in dt.Columns)
                {
                    bill[dc.ColumnName.ToLower()] = dt.Rows[0][dc];
                }
            }

            // When BackMoney is off, the three amounts are zeroed after loading, whatever was
            // stored.
            if (!UseBackMoney)
            {
                bill["canbacktotal"] = 0;
                bill["changetotal"] = 0;
                bill["totalafterchange"] = 0;
            }

            return 0;
        }

        private int LoadBillDetail(int billcode, IHashObject bill)
        {
            string sql = "select *,p.usercode,p.fullname from changebilldata a ";
            sql += "left join ptype p on a.ptypeid=p.typeid ";
            sql += "where a.billcode={0}";

            if (!UseBackCount)
            {
                // When BackCount is off, the query runs with billcode -1 instead of the real code,
                // so the bill's own lines are not loaded.
                billcode = -1;
            }

            IHashObjectList detail;
            try
            {
                using (DbHelper db = AppUtils.CreateDbHelper())
                {
                    detail = db.Select(string.Format(sql, billcode));
                }
            }
            catch (Exception)
            {
                return -1;
            }
            // detail is stored even when the list is empty.
            bill["detail"] = detail;

            return 0;
        }

        [WebMethod]
        public IHashObject SaveBill(IHashObject bill)
        {
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                // Validation runs before the transaction starts, so the first failing check stops
                // the save before anything is written.
                this.ChechBillIndex(dbhelper, bill);
                this.CheckPtype(dbhelper, bill);
                dbhelper.BeginTransaction();
                try
                {
                    if (string.IsNullOrEmpty(bill.GetValue<string>("effectivedays")))
                    {
                        // An empty effectivedays is replaced by 999 before SqlNumber and AuditBill
                        // read it.
                        bill["effectivedays"] = 999;
                    }

                    // OpenType must be present and boxed as an int. When editing an existing bill,
                    // its header and lines are deleted and reinserted, so the bill gets a new
                    // identity billcode. CheckBillSate reads on its own connection, outside this
                    // transaction.
                    if ((int)bill["OpenType"] == 1 && !string.IsNullOrEmpty(bill.GetValue<string>("billcode")))
                    {
                        this.CheckBillSate(bill.GetValue<int>("billcode"));
                        string sql = "delete changebillndx where billcode={0};";
                        sql += "delete changebilldata where billcode={0}";
                        sql = string.Format(sql, bill.GetValue<int>("billcode"));
                        dbhelper.ExecuteNonQuerySQL(sql);
                    }
                    this.SaveBillIndex(dbhelper, bill);
                    this.SaveBillDetail(dbhelper, bill);

                    // The audit runs inside the transaction, so a failed audit also rolls back the
                    // inserted header and lines.
                    if (bill.GetValue<int>("ifaudit") == 1)
                    {
                        this.AuditBill(dbhelper, bill);
                    }
                    dbhelper.CommitTransaction();
                }
                catch (Exception ex)
                {
                    // After rolling back, only the original message is rethrown, as a new
                    // Exception.
                    dbhelper.RollbackTransaction();
                    throw new Exception(ex.Message);
                }
            }
            // Callers always receive null; the new billcode is set only on the bill object that
            // was passed in.
            return null;
        }

        /// <summary>
        /// Throws when the header row is missing or when its ifaduit flag is true, so an audited
        /// bill cannot be overwritten.
        /// </summary>
        private void CheckBillSate(int billcode)
        {
            IHashObject rsParams = new HashObject();
            IHashObject bill;
            string sql = "select * from changebillndx where billcode={0}";
            using (DbHelper jsDbHelper = AppUtils.CreateDbHelper())
            {
                bill = jsDbHelper.SelectFirstRow(string.Format(sql, billcode));
            }
            if (bill == null)
            {
                throw new Exception("单据不存在或已被删除！");
            }
            if (bill.GetValue<bool>("ifaduit"))
            {
                throw new Exception("单据已通过审核！");
            }
        }

        private void CheckPtype(DbHelper dbhelper, IHashObject bill)
        {
            if (!bill.ContainsKey("detail") && bill["detail"] == null)
                return;
            // A detail value that is not a list skips every line check.
            IList detailList = bill["detail"] as IList;
            if (detailList == null)
                return;
            int rowIndex = 0;
            foreach (IHashObject ptype in detailList)
            {
                // Messages name the 1-based row and the product name sent by the client.
                string errorPrix = string.Format("第{0}行，商品『{1}』", rowIndex + 1, ptype.GetValue<string>("fullname"));
                // 检查是有效商品
                IHashObject p = dbhelper.SelectFirstRow(string.Format("select * from ptype where typeid='{0}'", SqlText(ptype.GetValue<string>("ptypeid"))));
                // Each line must exist, not be deleted, be a leaf (sonnum 0), and have a stored
                // fullname equal to the client's name, checked in that order.
                VchServiceUtils.CheckError(p == null || p.Count == 0, string.Format("{0}不存在！", errorPrix));
                VchServiceUtils.CheckError(p.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", errorPrix));
                VchServiceUtils.CheckError(p.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", errorPrix));
                VchServiceUtils.CheckError(p.GetValue<string>("fullname") != ptype.GetValue<string>("fullname"), string.Format("{0}内部ＩＤ与商品名称不符，商品被改变，此行记录无效！", errorPrix));
                // 检查权限
                string sql = String.Format("select 1 from FN_GetPowerRangePList('{0}','') where typeid='{1}'", AppUtils.UserInfo.UserID, SqlText(ptype.GetValue<string>("ptypeid")));
                IHashObject rangeResult = dbhelper.SelectFirstRow(sql);
                VchServiceUtils.CheckError(rangeResult == null || rangeResult.Count == 0, string.Format("{0}不在当前操作员权限范围内！", errorPrix));

                rowIndex++;
            }
        }

        
        private void SaveBillIndex(DbHelper dbhelper, IHashObject bill)
        {
            // The trailing select @@identity returns the new billcode, which is written back into
            // bill for SaveBillDetail to use.
            string sql = "insert into changebillndx(BillNumber,BillDate,BtypeId,EtypeId,InputNo,Comment,IfAduit,CanBackTotal,ChangeTotal,TotalafterChange,EffectiveDays,aduitdate) ";
            sql += "values('{0}','{1}','{2}','{3}','{4}','{5}',{6},{7},{8},{9},{10},{11});  select @@identity";

            string BillNumber = SqlText(bill.GetValue<string>("number"));
            string BillDate = SqlText(bill.GetValue<string>("billdate"));
            string BTypeId = SqlText(bill.GetValue<string>("btypeid"));
            string InputNo = AppUtils.UserInfo.UserID;
            // By position in the format arguments, the current user id is written to the EtypeId
            // column, and the bill's inputno value is written to the InputNo column.
            string EtypeId = SqlText(bill.GetValue<string>("inputno"));
            string Comment = SqlText(bill.GetValue<string>("comment"));
            int IfAduit = bill.GetValue<int>("ifaduit", 0);
            string canbacktotal = SqlNumber(bill.GetValue<string>("canbacktotal"));
            string changetotal = SqlNumber(bill.GetValue<string>("changetotal")??"0");
            string totalafterchange = SqlNumber(bill.GetValue<string>("totalafterchange"));
            string EffectiveDays = SqlNumber(bill.GetValue<string>("effectivedays")??"0");
            // An empty aduitdate is written as an empty quoted literal; otherwise the value is
            // quoted.
            string aduitdate = string.IsNullOrEmpty(bill.GetValue<string>("aduitdate")) ? "''" : "'" + SqlText(bill.GetValue<string>("aduitdate")) + "'";
            sql = string.Format(sql, BillNumber, BillDate, BTypeId, InputNo, EtypeId, Comment, IfAduit, canbacktotal, changetotal, totalafterchange, EffectiveDays,aduitdate);

            object BillCode=dbhelper.ExecuteScalerSQL(sql);
            bill["billcode"] = BillCode;
        }

        /// <summary>
        /// Must run after SaveBillIndex, because every line is inserted under the billcode that
        /// call set. Missing quantities default to 0 and a missing comment to an empty string.
        /// </summary>
        private void SaveBillDetail(DbHelper dbhelper, IHashObject bill)
        {
            if (!bill.ContainsKey("detail") && bill["detail"] == null)
                return;

            IList lst = bill["detail"] as IList;
            if (lst == null || lst.Count == 0)  //允许出现空单据
                return;

            string sql;

            foreach (IHashObject row in lst)
            {
                sql = "insert into changebilldata(billcode,ptypeid,canbackqty,changeqty,qtyafterchange,comment) ";
                sql += "values('{0}','{1}','{2}','{3}','{4}','{5}')";

                sql = string.Format(sql, bill.GetValue<int>("billcode"), SqlText(row.GetValue<string>("ptypeid")), row.GetValue<decimal>("canbackqty",0), row.GetValue<decimal>("changeqty",0), row.GetValue<decimal>("qtyafterchange",0), SqlText(row.GetValue<string>("comment", "")));
                dbhelper.ExecuteScalerSQL(sql);
            }

        }


        /// <summary>
        /// Requires THHDZ_SH. OutDays is today plus effectivedays: 999 gives a date 999 days ahead,
        /// and a missing value gives today. A negative procedure result is treated as failure.
        /// </summary>
        private void AuditBill(DbHelper dbhelper, IHashObject bill)
        {
            if (!UserLimit.THHDZ_SH)
                throw new Exception("您没有退换货调整单的审核权限！");
            int outdays = bill.GetValue<int>("effectivedays", 0);
            dbhelper.AddParameter("BillCode", bill.GetValue<int>("billcode"));
            dbhelper.AddParameter("AuditDate", DateTime.Now.ToString("yyyy-MM-dd"));
            dbhelper.AddParameter("OutDays", DateTime.Now.AddDays(outdays).ToString("yyyy-MM-dd"));
            dbhelper.AddParameter("OperatorId", AppUtils.UserInfo.UserID);
            int i = dbhelper.ExecuteReturnValueProcedure("AuditChangeGoodsBill");
            if (i < 0)
            {
                throw new Exception("审核失败！");
            }
        }

        /// <summary>
        /// Checks the employee in the inputno field through CheckEtype. The party (btype) must then
        /// exist, not be deleted, be a leaf, and appear in the user's FN_GetPowerRangeBList range
        /// with the filter '1,2,3,4,6,7'.
        /// </summary>
        private void ChechBillIndex(DbHelper dbhelper, IHashObject bill)
        {
            VchServiceUtils_BillCheck.CheckEtype(dbhelper, bill,"inputno");
            string errorPrix = "往来单位";
            string BTypeId = bill.GetValue<string>("btypeid");
            string sql = String.Format("select * from btype where typeid='{0}'", SqlText(BTypeId));
            IHashObject b = dbhelper.SelectFirstRow(sql);
            VchServiceUtils.CheckError(b == null || b.Count == 0, string.Format("{0}不存在！", errorPrix));
            VchServiceUtils.CheckError(b.GetValue<int>("deleted") != 0, string.Format("{0}已被删除！", errorPrix));
            VchServiceUtils.CheckError(b.GetValue<int>("sonnum") != 0, string.Format("{0}不是末级，选择无效！", errorPrix));
            sql = String.Format("select 1 from FN_GetPowerRangeBList('{0}','%','1,2,3,4,6,7') where typeid='{1}'", AppUtils.UserInfo.UserID, SqlText(BTypeId));
            b = dbhelper.SelectFirstRow(sql);
            VchServiceUtils.CheckError(b == null || b.Count == 0, string.Format("{0}不在当前操作员权限范围内！", errorPrix));
        }

        /// <summary>
        /// Mode 1 with BackMoney set to "0" returns four zero amounts; mode 2 with BackCount set to
        /// "0" also returns ptypeqty 0. Only an explicit "0" short-circuits here, whereas
        /// Initialize treats anything but "1" as off, so an empty setting still calls the
        /// procedure.
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBtypeChanges(IHashObject param)
        {
            IHashObject result = new HashObject();

            //不使用退货金额，退货金额都为0
            if (AppUtils.CheckUserConfig("sysdata", "BackMoney", "") == "0" && param.GetValue<int>("mode") == 1)
            {
                result["inmoney"] = 0;
                result["outmoney"] = 0;
                result["ytmoney"] = 0;
                result["tzmoney"] = 0;
                return result;
            }
            else if (AppUtils.CheckUserConfig("sysdata", "BackCount", "") == "0" && param.GetValue<int>("mode") == 2)
            {
                result["inmoney"] = 0;
                result["outmoney"] = 0;
                result["ytmoney"] = 0;
                result["tzmoney"] = 0;
                result["ptypeqty"] = 0;
                return result;
            }
            else
            {
                using (DbHelper dbJs = AppUtils.CreateDbHelper())
                {
                    dbJs.AddParameter("Mode", param.GetValue<int>("mode"));
                    dbJs.AddParameter("BTypeID", param.GetValue<string>("btypeid"));
                    // When pstr is given, RecStr is the product's prec value plus a trailing
                    // comma, paired with "0," for quantity and total as one-item lists. Otherwise
                    // all three are sent as empty strings.
                    if (!string.IsNullOrEmpty(param.GetValue<string>("pstr", "")))
                    {
                        BaseInfoUtils pBaseInfoUtils = new BaseInfoUtils("ptype");

                        dbJs.AddParameter("RecStr", pBaseInfoUtils.GetBaseInfoValue(param.GetValue<string>("pstr"), "prec") + ",");
                        dbJs.AddParameter("QtyStr", "0,");
                        dbJs.AddParameter("TotalStr", "0,");
                    }
                    else
                    {
                        dbJs.AddParameter("RecStr", param.GetValue<string>("pstr", ""));
                        dbJs.AddParameter("QtyStr", "");
                        dbJs.AddParameter("TotalStr", "");
                    }
                    dbJs.AddOutputParameter("inmoney", 0.00);
                    dbJs.AddOutputParameter("outmoney", 0.00);
                    dbJs.AddOutputParameter("ytmoney", 0.00);
                    dbJs.AddOutputParameter("tzmoney", 0.00);
                    dbJs.AddOutputParameter("curmoney", 0.00);   //成功调整金额

                    dbJs.AddParameter("BranchID", AppUtils.UserInfo.BranchID);
                    dbJs.AddParameter("OperatorID", AppUtils.UserInfo.UserID);
                    // result is replaced by the object holding the output parameters, and ptypeqty
                    // is added from sjqty in the first returned row when one exists.
                    DataTable outDt = dbJs.ExecuteProcedureAndOutputParameter("FZGetBtypeChanges", out result);

                    if (outDt != null && outDt.Rows.Count > 0)
                    {
                        result["ptypeqty"] = outDt.Rows[0]["sjqty"];  //输商品总数量，总数量
                    }
                }
            }

            return result;
        }   
    }
}
