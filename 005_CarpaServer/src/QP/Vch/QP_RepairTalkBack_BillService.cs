/*
 * Serves the repair talk-back bill page. Initialize builds the bill header either from a saved
 * bill, loaded through a stored procedure, or from defaults for the current user. It also
 * publishes print and edit flags taken from user configuration. The web methods support the client
 * form: they look up departments, base records, bill codes and stored explanation or comment
 * texts, and they refresh the header. SaveData passes the header through
 * PassVchRepairTalkBack_Bill and then sets istalkbackover on the source repair bill.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Vch;
using System.Data;
using CarpaServer.Common;
using CarpaServer.QP.Nvip;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class QP_RepairTalkBack_BillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // Copies a non-empty BillnumberId into the lower-case billnumberid key that GetBill
            // checks; an empty value never overwrites an existing key.
            if (PageParams.GetValue<string>("BillnumberId", "") != "")
                PageParams["billnumberid"] = PageParams.GetValue<string>("BillnumberId", "");
            Context["bill"] = GetBill(PageParams);
            Context["billtype"] = BillType.QP_REPAIRTALKBACK_VCHTYPE;
            // The employee can be changed only when the option is on and the user is not 00001,
            // the same id GetNewBill treats specially.
            Context["IfChangeEmployee"] = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
            //指定单据是否自动打印送修单或回访单
            Context["PrintOrder"] = UserConfig.PrintOrder ? 1 : 0;
            Context["PrintDraft"] = UserConfig.PrintDraft ? 1 : 0;
            //打印送修/回访单不可用
            Context["btnPrintOrder"] = !UserConfig.PrintOrder;
            // A bill without BillnumberId gets "0"; otherwise the flag comes from isUpdateEnable,
            // which compares the saved checke value with the current user id.
            Context["isUpdateEnable"] = PageParams.GetValue<string>("BillnumberId", "") == "" ? "0" : isUpdateEnable(PageParams.GetValue<string>("BillnumberId", "") );//添加判断回访单是否能修改标志变量
            Context["ShowModal"] = PageParams.GetValue<string>("showsourcebill", "");
        }
        
        /// <summary>
        /// Reads the checke column of the bill's index row and returns "0" when it equals the
        /// current user id, and "1" otherwise.
        /// </summary>
        public string isUpdateEnable(string billnumberid)//添加判断回访单是否能修改方法
        {
            string isReadOnly = "";
            string sql = "select checke from billindex where billnumberid=@billnumberid";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                string dbOperator = Convert.ToString(dbHelper.ExecuteScalerSQL(sql));
                isReadOnly = dbOperator == UserInfo.UserID ? "0" : "1";//根据单据中制单人与当前操作员判断
            }
            return isReadOnly;
        }

        /// <summary>
        /// Starts from GetNewBill, clears the bill code it generated, copies the ratypeid, btypeid,
        /// rtypeid, balancedate, frombillnumberid and stype fields from the posted bill, then hands
        /// both to NoGridBillHelper.SaveAtypeAndEtype.
        /// </summary>
        [WebMethod]
        public IHashObject Refresh(HashObject bill)
        {
            IHashObject NewBill = GetNewBill();
            NewBill["billcode"] = "";

            NewBill["ratypeid"] = bill["ratypeid"];
            NewBill["rafullname"] = bill["rafullname"];
            NewBill["btypeid"] = bill["btypeid"];
            NewBill["bfullname"] = bill["bfullname"];
            NewBill["rtypeid"] = bill["rtypeid"];
            NewBill["balancedate"] = bill["balancedate"];
            NewBill["frombillnumberid"] = bill["frombillnumberid"];
            NewBill["stypeid"] = bill["stypeid"];
            NewBill["sfullname"] = bill["sfullname"];
            NoGridBillHelper.SaveAtypeAndEtype(bill, NewBill);
            return NewBill;
        }

        /// <summary>
        /// Picks the header source by the lower-case billnumberid key: GetOldBill when it is set,
        /// otherwise a new default bill. Only when the mixed-case BillnumberId is empty are
        /// ratypeid, btypeid, rtypeid, balancedate and frombillnumberid taken from the page
        /// parameters, with display names looked up by id.
        /// </summary>
        private IHashObject GetBill(IHashObject pageParams)
        {
            string billnumberid = PageParams.GetValue<string>("BillnumberId", "");
            IHashObject bill = new HashObject();
            if (!string.IsNullOrEmpty(PageParams.GetValue<string>("billnumberid")))
                bill = GetOldBill(PageParams.GetValue<string>("billnumberid"));
            else
                bill = GetNewBill();
            if (billnumberid == "")
            {
                bill["ratypeid"] = pageParams.GetValue<string>("ratypeid");
                DataTable dt = GetBaseInfoName(pageParams.GetValue<string>("ratypeid"), "wcitype");
                // Looks up ratypeid in QP_RepairAutoInfo and uses its platenumber as rafullname; a
                // missing record gives an empty name rather than an error.
                bill["rafullname"] = dt.Rows.Count > 0 ? dt.Rows[0]["platenumber"].ToString() : "";
                bill["btypeid"] = pageParams.GetValue<string>("btypeid");
                DataTable infodt = GetBaseInfoName(pageParams.GetValue<string>("btypeid"), "btype");
                bill["bfullname"] = infodt.Rows.Count > 0 ? infodt.Rows[0]["fullname"].ToString() : "";
                bill["rtypeid"] = pageParams.GetValue<string>("rtypeid");
                bill["balancedate"] = pageParams.GetValue<string>("balancedate");
                bill["frombillnumberid"] = pageParams.GetValue<string>("frombillnumberid");
            }
            // UpdateMark is copied from the page parameters for both new and saved bills.
            bill["UpdateMark"] = pageParams.GetValue<string>("UpdateMark");
            return bill;
        }

        /// <summary>
        /// Fills defaults for the current user and takes department and stype from the user's
        /// department record. It then generates a bill code on the same helper connection.
        /// </summary>
        private IHashObject GetNewBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
            VipAddMoneyTimesHelper vipHelper = new VipAddMoneyTimesHelper(dbHelper);
            IHashObject bill = new HashObject();
            bill["billdate"] = AppUtils.GetCruDate();
            bill["makebill"] = UserInfo.UserName;
            bill["checke"] = UserInfo.UserName;
            bill["billtype"] = BillType.QP_REPAIRTALKBACK_VCHTYPE;
            bill["billnumberid"] = "";
            bill["makebillid"] = UserInfo.UserID;
            bill["etypeid"] = UserInfo.UserID;
            bill["efullname"] = UserInfo.UserName;
            IHashObject department = vipHelper.GetDepartment(UserInfo.UserID);
            bill["dtypeid"] = department.GetValue<string>("dtypeid");
            bill["dfullname"] = department.GetValue<string>("dfullname");
            bill["stypeid"] = department.GetValue<string>("stypeid");
            bill["sfullname"] = department.GetValue<string>("sfullname");
            // For user 00001, or when the bill-edit-employee option is off, blanks the employee,
            // department and stype fields and sets subsitemark to "1".
            if (UserInfo.UserID == "00001" || !UserConfig.BillEditEmployee)
            {
                bill["etypeid"] = "";
                bill["efullname"] = "";
                bill["dtypeid"] = "";
                bill["dfullname"] = "";
                bill["stypeid"] = "";
                bill["sfullname"] = "";
                bill["subsitemark"] = "1";
            }
            //分支机构
            if (!SysData.IfSType)
            {
                // When branch mode is off, the stype is always the user's own, overriding the
                // blanking above.
                bill["stypeid"] = UserInfo.StypeID;
                bill["sfullname"] = UserInfo.SFullName;
            }
            // The code is derived from a clone of the header as built so far, after the stype has
            // been settled, and is stored on the original.
            IHashObject bill1 = bill.Clone();
            bill["billcode"] = BillUtils.GetBillCode(dbHelper, bill1);
            return bill;
            }
        }

        /// <summary>
        /// Reads the stypeinicanmodify setting for the given stype; no row or a value of "0" gives
        /// false, and any other value gives true.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public bool CheckStypeIsIniModify(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "SELECT U.Value FROM SType_Config C,SType_UserConfig U WHERE C.ConfigNo = U.ConfigNo AND C.ConfigName = 'stypeinicanmodify' AND ISNULL(U.STypeID,'') = @stypeid";
                dbHelper.AddParameter("@stypeid", stypeid);
                object o = dbHelper.ExecuteScalerSQL(sql);
                if (o == null || o.ToString() == "0") return false;
            }
            return true;
        }

        [WebMethod]
        public IHashObject GetOldBill(string billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);

                // Loads the saved header with Gp_RepairTalkBackUpdateQuery and converts only the
                // first row; when no rows come back, the result is null.
                DataRowCollection table = dbHelper.ExecuteProcedure("Gp_RepairTalkBackUpdateQuery").Rows;
                DataRow dr = table.Count > 0 ? table[0] : null;
                IHashObject billheader = dr != null ? VipAddMoneyTimesHelper.ConvertHashFromRow(dr) : null;
                return billheader;
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetDepartMent(string etypeid)
        {
            return NoGridBillHelper.GetDepartmentAndStype(etypeid);
        }
        //基本信息单位查询
        public DataTable GetBaseInfoName(string typeid, string type)
        {
            string tablename = "";
            DataTable dt = new DataTable();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The table name comes only from fixed names: "wcitype" reads QP_RepairAutoInfo,
                // and any other type, including unknown ones, reads btype. The typeid is bound as
                // a parameter, and all columns of matching rows are returned.
                switch (type)
                {
                    case ("btype"):
                        tablename = "btype";
                        break;
                    case ("wcitype"):
                        tablename = "QP_RepairAutoInfo";
                        break;
                    default:
                        tablename = "btype";
                        break;
                }
                string sql = string.Format("select * from {0} where typeid=@typeid", tablename);
                dbHelper.AddParameter("@typeid", typeid);
                dt = dbHelper.ExecuteSQL(sql);
            }
            return dt;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            return BillUtils.QueryBaseInfo(dbtype, usercodeOrfullname);
        }

        [WebMethod]
        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            // For the branch-number control in branch mode, the answer is true without a database
            // call; other cases go to BillUtils, with the helper disposed in the finally block.
            if (contrlName == "分支机构编号" && SysData.IfSType) return true;
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                return BillUtils.IfReGetBillCode(dbHelper, billtype, contrlName);
            }
            finally
            {
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetAutoPrintInfo(string typeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return QPBillUtils.GetAutoPrintInfo(dbHelper, typeId);
            }
        }

        [WebMethod]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            return NoGridBillHelper.GetNewBillcode(bill);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList SaveData(IHashObject data)
        {   
            // A blank billnumberid becomes -1 before passing, and details is always sent as null.
            if (string.IsNullOrEmpty(data.GetValue<string>("billnumberid"))) data["billnumberid"] = -1;
            data["details"] = null;
            PassVchRepairTalkBack_Bill vchPass = new PassVchRepairTalkBack_Bill();
            IHashObjectList result = vchPass.Pass(data);
            // The source repair bill is marked only after Pass returns; if Pass throws, the source
            // bill is left as it was.
            TurnBillIsTalkBackOver(data.GetValue<string>("frombillnumberid", ""));
            return result;
        }

        /// <summary>
        /// Sets istalkbackover to 1 on the source repair bill; any failure is replaced by a generic
        /// exception asking the user to save again.
        /// </summary>
        private void TurnBillIsTalkBackOver(string frombillnumberid)
        {
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    string sql = "Update Billindex_CarRepair SET istalkbackover=1 where billnumberid=@billnumberid";
                    dbHelper.AddParameter("@billnumberid", frombillnumberid);
                    dbHelper.ExecuteIntSQL(sql);
                }
            }
            catch (Exception)
            {
                throw new Exception("保存单据过程中发生意外错误，请重新保存!");
            }
        }

        [WebMethod, NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            //result[0]:查询数量，result[1]:标识，result[2]:内文（result[0]=1有效）
            int result0 = 0;
            string result1 = "";
            string result2 = "";

            // Searches OftenComment when ntype is "com" and OftenExplain for any other value,
            // matching the filter against UserCode or Content.
            string sql = "SELECT * FROM OftenExplain";
            if (ntype == "com")
            {
                sql = "SELECT * FROM OftenComment";
            }

            sql += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Both LIKE comparisons share this one parameter, built from the filter by
                // AppUtils.GetDoubleLikeStr.
                dbHelper.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                DataTable dtResult = dbHelper.ExecuteSQL(sql);

                // Only a unique match returns its id and content. For example, three matching rows
                // give {2, "", ""} and no rows give {0, "", ""}, so the caller can tell none from
                // many.
                if (dtResult.Rows.Count == 1)
                {
                    result0 = 1;
                    result1 = dtResult.Rows[0]["id"].ToString();
                    result2 = dtResult.Rows[0]["content"].ToString();
                }
                else if (dtResult.Rows.Count == 0)
                {
                    result0 = 0;
                    result1 = "";
                    result2 = "";
                }
                else
                {
                    result0 = 2;
                    result1 = "";
                    result2 = "";
                }
            }
            return new Object[] { result0, result1, result2 };
        }
    }
}
