/*
 * Serves as the shared page service for money bills. Initialize asks the subclass's helper to load
 * or create a bill, then fills the page Context with flags for read-only state, column visibility,
 * print limits and bill code. Most web methods pass straight to AppServerUtils or BillUtils, and
 * the ones that need a database open their own DbHelper. The fields ifDraft and billtype are set
 * during Initialize and read later by SetPrintLimitContext and SetVisibleAndReadonly, so the order
 * of steps in Initialize matters. Refresh builds a fresh bill and carries over header selections
 * from the client, getting a new bill code when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.BillsHelper;
using CarpaServer.Service;
using CarpaServer.Base;
using CarpaServer.AC;
using CarpaServer.Common;
using CarpaServer.Auditing;

using CarpaServer.Vch.NewVch.Utils;


namespace CarpaServer.Vch
{
    /// <summary>
    /// Subclasses supply the bill-specific helper through CreateBillHelper, and bill loading,
    /// creation, saving and grid queries go through that helper.
    /// </summary>
    [NeedLogin]
    public abstract class MoneyBillService : PageService
    {
        #region override

        /// <summary>
        /// Flux单据类需派生该函数，用以创建具体单据操作类
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <returns></returns>
        protected abstract IMoneyBillHelper CreateBillHelper(DbHelper dbHelper);

        /// <summary>
        /// 插件初始化时部分context设置
        /// </summary>
        public override void Initialize()
        {
            // The base page setup runs before any Context key here is written.
            base.Initialize();

            // This one DbHelper serves every lookup below that takes a db argument and is disposed
            // when Initialize ends; calls that take no db argument do not use it.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                HashObject gridConfig = BillControlUtils.GetGridConfig();

                // A value above zero means an existing bill is being opened; zero or less means a
                // new bill.
                int billnumberid = UtilsHelper.GetBillnumberId(PageParams);
                string DraftReadOnly = PageParams.GetValue<string>("DraftReadOnly", string.Empty);
                string redword = string.Empty; 
                string RedColor = string.Empty;
                string GridReadOnly = "0";
                // ReturnBill either builds a new bill or loads the existing one, and it throws if
                // the number finds no bill.
                IHashObject bill = ReturnBill(db);
                if (billnumberid > 0)
                {
                    GetIniInfo(bill);
                    // The grid is editable only when DraftReadOnly is exactly "0": a missing or
                    // empty value gives "1", "0" gives "0", and any other text gives "1".
                    GridReadOnly = (string.IsNullOrEmpty(DraftReadOnly)
                      || DraftReadOnly != "0") ? "1" : "0";
                    // A saved bill that is not a draft is always read-only and clears ifDraft;
                    // redword "1" colours it blue, "2" red, and any other value leaves the colour
                    // empty.
                    if (!BillUtils.IfDraftBill(db
                       , billnumberid, Convert.ToInt32(bill["billtype"])))
                    {
                        GridReadOnly = "1";
                        ifDraft = false;                       
                        if (Convert.ToString(bill["redword"]) == "1")
                        {
                            RedColor = "blue";
                        }
                        if (Convert.ToString(bill["redword"]) == "2")
                        {
                            RedColor = "red";
                        }
                    }
                }

                Context["isini"] = PageParams.GetValue<string>("isini", "0");
                // In init mode the earlier result is replaced by the integer from
                // GridInitIsReadonly turned into text, so the grid counts as read-only only when
                // that integer is 1.
                if (PageParams.GetValue<string>("isini") == "1")
                {
                    GridReadOnly = GridInitIsReadonly(db, bill.GetValue<string>("stypeid")).ToString();
                }
                Context["ifDraft"] = ifDraft;
                Context["bill"] = bill;
                Context["RedWord"] = redword;
                Context["RedWordColor"] = RedColor;
                Context["UserConfig"] = gridConfig;
                // ModifyAuditBill "1" forces an editable grid in Context only; the local
                // GridReadOnly is unchanged, so the close button, audit-process flag and print
                // limit below still follow the local value.
                Context["GridReadOnly"] = PageParams.GetValue<string>("ModifyAuditBill") == "1" ? "0": GridReadOnly;
                Context["NoBillCode"] = BillControlUtils.GetGridConfigBool(gridConfig, "NoBillCode", "1");
                Context["mngSerial"] = BillControlUtils.GetGridConfigBool(gridConfig, "mngSerial", "1");
                Context["IfDoubleUnit"] = gridConfig["doubleunit"];
                Context["costing"] = gridConfig["costing"];
                // Changing the employee needs the BillEditEmployee config and a user ID other than
                // "00001".
                Context["IfChangeEmployee"] = BillControlUtils.GetGridConfigBool(gridConfig, "BillEditEmployee", "1")
                    && UserInfo.UserID != "00001";
                Context["IfNeedsDtype"] = false;
                Context["PrintDraft"] = UserConfig.PrintDraft;
                
                Context["isuseforeigncurrency"] = SysData.IsForeignCurrency;
                Context["isv3atype"] = AppUtils.productName ?? "";
               
                Context["btnCloseVisible"] = (GridReadOnly == "1");

                // The query button needs a read-only grid, the cost-price check limit, a bill that
                // is not a draft, and no init mode.
                Context["btnQueryAtypeVisible"] = (GridReadOnly=="1") && Limit.LIMIT_CHECKCOSTPRICE && !ifDraft && PageParams.GetValue<string>("isini") != "1"; 
                Context["MaxRowCount"] = 500;
                Context["DefaultGridWidth"] = 800;

                SetDefaultRowCount();
                // Because of the && the audit check runs only when the grid is read-only.
                Context["auditBillProcess"] = (GridReadOnly == "1") && checkBillIsAudit(PageParams.GetValue<string>("BillnumberId")
                    , Convert.ToInt32(bill["billtype"]));
                Context["billstate"] = BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"]));

                // This call takes the bill type as text, while the calls around it convert it to
                // int.
                Context["billcompletetotal"] = BillUtils.Billincompletetotal(PageParams.GetValue<string>("BillnumberId"), bill["billtype"].ToString());

                // ispass is true only when the accounting system is in use and the bill state is
                // PassVch or RedBill.
                Context["ispass"] = SysData.isuseacsystem && (BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"])) == BillState.PassVch || BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"])) == BillState.RedBill);
             
                Context["IMSwitch"] = AppUtils.GetWebConfigKeyValue("IMSwitch");

                Context["SpecialAuditor"] = AuditingUtils.IsSpecialAuditer(db, Convert.ToInt32(bill["billtype"]));

                Context["billincludefile"] = BillUtils.BillIsIncludeFile(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(bill["billtype"]));
                Context["PrintOrder"] = true;
                // SetPrintLimitContext reads ifDraft, so it has to run after the draft check above
                // has set that field.
                SetPrintLimitContext((BillType)Convert.ToInt32(bill["billtype"]), GridReadOnly);

                // For a new bill, billnumberid is zero or less and is passed through unchanged.
                Context["IsDraftBill"] = BillUtils.IfDraftBill(db, billnumberid, Convert.ToInt32(bill["billtype"]));
                //以下将本位币附件显示

                Context["moneytype"] = GetAccountCurrency();
                Context["CustomFieldCount"] = AppUtils.GetWebConfigKeyValue("CustomFieldCount");
                // This may overwrite billdate and billcode on the bill object loaded above, and
                // only in init mode for a bill not yet saved.
                IniDataAndBillcodeSpicialProcess(db, bill);
                // Gridtype 4 turns on both the tax and the discount grid, 1 only tax, 2 only
                // discount, and any other value neither.
                Context["taxgridtype"] = (UserConfig.Gridtype == 1 || UserConfig.Gridtype == 4); 
                Context["discountgridtype"] = (UserConfig.Gridtype == 2|| UserConfig.Gridtype == 4);
                Context["isCustom"] = (UserInfo.UserID == "00001");
                Context["billiscustom"] = BillIsCustomStyle();
                // The billtype field must be set here before the three SetVisibleAndReadonly
                // calls, because that method reads it.
                billtype = Convert.ToInt32(bill["billtype"]);
                // The suffixes "", "Out" and "In" both pick the authority key (bill type plus
                // suffix) and name the Context keys, for example IsReadonlyOut and IsVisibleOut.
                SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString()),Context,"");               
                SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString() + "Out"), Context, "Out");
                SetVisibleAndReadonly(new OperatorBillAuthority(UserInfo.UserID, billtype.ToString() + "In"), Context, "In");

            }
        }

        /// <summary>
        /// Checks a fixed list of column IDs against the operator's bill authority and stores two
        /// lists in Context under keys with the inout suffix: columns to make read-only and columns
        /// to hide. The list stored under the IsVisible key holds the hidden columns.
        /// </summary>
        public void SetVisibleAndReadonly(OperatorBillAuthority cols,ServerContext Context,string inout)
        {
            IList<string> Readonly = new List<string>();
            IList<string> notVisible = new List<string>();
            string[] coluid = { "countmqty", "countqty", "countnqty", "stockmqty", "stockqty", "stocknqty", "munit", "mqty", "curmsaleprice", "unit", "qty", "price", "nsaleprice", "unitrate", "nunit", "nqty", "nsaletotal", "total", "base", "afterpreference", "nocompleteqty", "reachqty" };
            foreach (string col in coluid)
            {
                // The show check and the read-only check are separate, so one column can end up in
                // both lists.
                if (!cols.CanShow(col))
                    notVisible.Add(col);
                if (cols.CanReadonly(col))
                    Readonly.Add(col);
            }
            // Without foreign currency, and when CheckExists does not find the bill type among the
            // listed IDs, the tax, tax-money, discount-total and total columns are hidden.
            if (!SysData.IsForeignCurrency&&!AppUtils.CheckExists(billtype.ToString(), "209,57,17,21,187,188,201,202,9,14,87,71,88,72,16,166,165,167,168,169,170,171,172,173,174,175,183,204,148,150,149,151"))
            {
                notVisible.Add("taxtotal");
                notVisible.Add("taxmoney");
                notVisible.Add("discounttotal");
                notVisible.Add("total");
            }
            // Goods numbers are hidden when Costing is 1 or 2 or the user config does not use
            // them; the Contains check keeps the entry from being added twice.
            if (SysData.Costing == 1 || SysData.Costing == 2 || !UserConfig.IfUseGoodsNumber)
                if(!notVisible.Contains("goodsnumber"))
                    notVisible.Add("goodsnumber");
            Context["IsReadonly"+inout] = Readonly;
            Context["IsVisible" + inout] = notVisible;
        }
        /// <summary>
        /// Sets PrintLimit from the bill type, grid state and user print settings. For bill types
        /// where IfNoDraftBill is true, it is true when a read-only grid shows an existing bill
        /// with showsourcebill given, and otherwise the inverse of PrintDraft. For other types an
        /// existing bill uses its draft state: an existing draft with PrintDraft on gives true, and
        /// a non-draft with PrintOrder off gives false.
        /// </summary>
        private void SetPrintLimitContext(BillType billtype,string gridReadOnly)
        {
            bool ifnodraftbill = BillUtils.IfNoDraftBill((BillType)Convert.ToInt32(billtype));
            if (ifnodraftbill)
            {
                // "Existing" here means only that the BillnumberId page parameter is not "-1"; the
                // lowercase billnumberid parameter is not consulted.
                if (gridReadOnly == "1" && PageParams.GetValue<string>("BillnumberId", "-1") != "-1" && PageParams.GetValue<string>("showsourcebill", "") != "")
                    Context["PrintLimit"] = true;
                else
                    Context["PrintLimit"] = !UserConfig.PrintDraft;
            }
            else
            {
                // This default applies to new bills (no BillnumberId), where true needs both
                // PrintDraft and PrintOrder to be off.
                Context["PrintLimit"] = !UserConfig.PrintDraft && !UserConfig.PrintOrder;
                if (PageParams.GetValue<string>("BillnumberId", "-1") != "-1")
                    Context["PrintLimit"] = (ifDraft && UserConfig.PrintDraft) || (!ifDraft && UserConfig.PrintOrder);
            }
            Context["ifnodraftbill"] = ifnodraftbill;
            Context["showsourcebill"] = PageParams.GetValue<string>("showsourcebill", "");
        }
        #endregion

        #region private
        private int GridInitIsReadonly(DbHelper dbHelper, string stypeid)
        {
            return AppServerUtils.GridInitIsReadonly(PageParams,dbHelper, stypeid);
        }
        /// <summary>
        /// Fixed sizes give 400 / 20 = 20 default rows and (20 - 4) / 2 = 8 double-height rows; no
        /// input changes them.
        /// </summary>
        private void SetDefaultRowCount()
        {
            int rowHeight = 20;
            int width = 400;

            int rowCount = width / rowHeight;
            int dblRowCount = (rowCount - 4) / 2;

            Context["DefaultRowCount"] = rowCount;
            Context["DefaultDblRowCount"] = dblRowCount;
        }


        private string GetIniBillDate(DbHelper db)
        {
           return AppServerUtils.GetIniBillDate(db);
        }


        /// <summary>
        /// 设置默认账套年份期间
        /// </summary>
        public void IniDataAndBillcodeSpicialProcess(DbHelper dbHelper, IHashObject bill)
        {            
            Context["inibilldate"] = GetIniBillDate(dbHelper);
            if (PageParams.GetValue<string>("isini", "0") == "1"
                && PageParams.GetValue<string>("BillnumberId", PageParams.GetValue<string>("billnumberid", "-1")) == "-1")
            {
                HashObject p = new HashObject();
                p["billdate"] = Context["inibilldate"];
                p["billtype"] = bill["billtype"];
                p["stypeid"] = bill.GetValue<string>("stypeid", "");
                p["efullname"] = bill.GetValue<string>("efullname", "");
                p["kfullname"] = bill.GetValue<string>("kfullname", "");
                // kfullnameout is copied only when the bill has that key, while kfullnamein is
                // always sent and defaults to empty text.
                if (bill.ContainsKey("kfullnameout"))
                    p["kfullnameout"] = bill.GetValue<string>("kfullnameout", "");
                p["kfullnamein"] = bill.GetValue<string>("kfullnamein", "");
                IHashObject newbill = ChangeBillDateGetNewBillCode(p);
                bill["billdate"] = newbill["billdate"];
                bill["billcode"] = newbill.GetValue<string>("billcode");
               
            }
        }

        /// <summary>
        /// 加载单据
        /// </summary>
        protected virtual IHashObject ReturnBill(DbHelper dbHelper)
        {
            // Uses the DbHelper from the caller, so the helper shares that connection's lifetime.
            IMoneyBillHelper helper = CreateBillHelper(dbHelper);
            IHashObject bill = new HashObject();
            if (UtilsHelper.GetBillnumberId(PageParams) <= 0)
            {
                bill = helper.NewBill();
                // For a new bill Isatypeid1 reaches Context only when the accounting system is in
                // use; a loaded bill always sets it.
                if (SysData.isuseacsystem)
                {
                    Context["Isatypeid1"] = bill.GetValue<string>("Isatypeid1");
                }
            }
            else
            {
                bill = helper.LoadBill(UtilsHelper.GetBillnumberId(PageParams));
                if (bill == null)
                    throw new Exception("没有找到该单据！");
                // Net sale totals and custom header and detail data are added only to loaded
                // bills, not to new ones.
                SetNSaleTotal(bill);
                Context["Isatypeid1"] = bill.GetValue<string>("Isatypeid1");
                BillUtils.GetCustomData(dbHelper,bill);
                BillUtils.GetCustomDataDetails(dbHelper,bill);
            }
            return bill;
        }


        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetIniInfo(string billnumberId)
        {
            // Web-callable form that takes a bill number string; the private overload below fills
            // a bill using the page parameters instead.
            return BillUtils.GetIniInfo(billnumberId);
        }

        private void GetIniInfo(IHashObject bill)
        {
            AppServerUtils.GetIniInfo(PageParams, bill);
        }

        private void SetNSaleTotal(IHashObject data)
        {
            // Bills without a details entry are left as they are.
            if (data.ContainsKey("details")) BillUtils.ChangeNSaleTotal(data);
        }

        #endregion 控制方法

        #region webmethod

        bool checkBillIsAudit(string billnumberid, int billtype)
        {
            return AppServerUtils.checkBillIsAudit(billnumberid,billtype);
        }


        [WebMethod]
        public IHashObjectList Save(HashObject bill)
        {
            // Each user has one stopwatch, started from the stopwatchForTest time the client sends
            // inside the bill.
            StopWatchLog.GetStopWatch(UserInfo.UserID).Start(bill.GetValue<DateTime>("stopwatchForTest"));
            StopWatchLog.GetStopWatch(UserInfo.UserID).StartLap("MoneyBillService.save()");

            // Passes null as the DbHelper, so every CreateBillHelper implementation must work
            // without one here.
            IMoneyBillHelper helper = CreateBillHelper(null);
            IHashObjectList retHashObj = null;
            try
            {
                retHashObj = helper.SaveBill(bill);
            }
            catch (Exception ex)
            {
                // On failure the stopwatch is marked and the exception is thrown again, so the lap
                // stop and the save below are skipped.
                StopWatchLog.GetStopWatch(UserInfo.UserID).HasException = true;
                throw ex;
            }
            StopWatchLog.GetStopWatch(UserInfo.UserID).StopLap("MoneyBillService.save()");
            // The timing record is stored with the bill type and bill code as sent by the client,
            // not as returned by SaveBill.
            StopWatchLog.GetStopWatch(UserInfo.UserID).StopAndSave(bill.GetValue<int>("billtype"), bill.GetValue<string>("billcode"));
            return retHashObj;
        }

        [WebMethod]
        public void BillAuditing(bool ifConfirm, int billIndexType, int billNumberId)
        {
            PassVch.IfBillAuditing(ifConfirm, billIndexType, billNumberId);           
        }

        /// <summary>
        /// 业务状态查询
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GridQueryInfo(HashObject info)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IMoneyBillHelper helper = CreateBillHelper(db);
                // The using block keeps the connection open until the helper's query has returned.
                return helper.GridQueryInfo(info);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            return AppServerUtils.SearchExpOrCom(filterStr, ntype);
        }

        [WebMethod]
        public IHashObject Refresh(HashObject bill)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                IMoneyBillHelper helper = CreateBillHelper(db);
                // The reply is always a freshly created bill; only the header fields handled by
                // SaveBillHeaderInfo come from the client's bill.
                IHashObject newBill = helper.NewBill();
                // Any isini value other than "0" adds inibilldate, and that key alone makes
                // SaveBillHeaderInfo issue a new bill code.
                if (bill.GetValue<string>("isini", "0") != "0") newBill["inibilldate"] = GetIniBillDate(db);
                SaveBillHeaderInfo(bill, db, newBill);
                return newBill;
            }
        }

        /// <summary>
        /// Copies each header choice from the client bill into the new bill when it differs, and
        /// tracks in reBill whether the bill code has to be issued again. With the
        /// BillRemStockAndEmployee setting off, nothing is copied and the new bill keeps the
        /// defaults and code from NewBill.
        /// </summary>
        private static void SaveBillHeaderInfo(HashObject bill, DbHelper dbHelper, IHashObject newBill)
        {
            if (!UserConfig.BillRemStockAndEmployee) return;
            bool reBill = false;
            if (newBill.GetValue<string>("etypeid") != bill.GetValue<string>("etypeid"))
            {
                newBill["etypeid"] = bill.GetValue<string>("etypeid");
                newBill["efullname"] = bill.GetValue<string>("efullname");
                // The employee check assigns reBill directly because it runs first; later checks
                // combine with ||, so once reBill is true they skip their IfReGetBillCode call.
                reBill = BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "经手人编号");
            }
            if (newBill.GetValue<string>("stypeid") != bill.GetValue<string>("stypeid"))
            {
                newBill["stypeid"] = bill.GetValue<string>("stypeid");
                newBill["sfullname"] = bill.GetValue<string>("sfullname");
                // When SysData.IfSType is set, any change of stypeid always forces a new code,
                // with no IfReGetBillCode call.
                if (SysData.IfSType)
                    reBill = true;
                else
                    reBill = reBill || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "分支机构编号");
            }
            // Changing atypeid1 copies the ID and name but never makes a new code necessary.
            if (newBill.GetValue<string>("Atypeid1") != bill.GetValue<string>("atypeid1"))
            {
                newBill["atypeid1"] = bill.GetValue<string>("atypeid1");
                newBill["atypeid1name"] = bill.GetValue<string>("atypeid1name");
            }
            if (newBill.GetValue<string>("dtypeid") != bill.GetValue<string>("dtypeid"))
            {
                newBill["dtypeid"] = bill.GetValue<string>("dtypeid");
                newBill["dfullname"] = bill.GetValue<string>("dfullname");
                reBill = reBill || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "部门编号");
            }
            // The warehouse fields are compared only when the client bill carries the key, so a
            // field the client omits leaves the new bill's value in place.
            if (bill.ContainsKey("ktypeidin"))
            {
                if (newBill.GetValue<string>("ktypeidin") != bill.GetValue<string>("ktypeidin"))
                {
                    newBill["ktypeidin"] = bill.GetValue<string>("ktypeidin");
                    newBill["kfullnamein"] = bill.GetValue<string>("kfullnamein");
                    reBill = reBill || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            if (bill.ContainsKey("ktypeidout"))
            {
                if (newBill.GetValue<string>("ktypeidout") != bill.GetValue<string>("ktypeidout"))
                {
                    newBill["ktypeidout"] = bill.GetValue<string>("ktypeidout");
                    newBill["kfullnameout"] = bill.GetValue<string>("kfullnameout");
                    reBill = reBill || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            if (bill.ContainsKey("ktypeid"))
            {
                if (newBill.GetValue<string>("ktypeid") != bill.GetValue<string>("ktypeid"))
                {
                    newBill["ktypeid"] = bill.GetValue<string>("ktypeid");
                    newBill["kfullname"] = bill.GetValue<string>("kfullname");
                    reBill = reBill || BillUtils.IfReGetBillCode(dbHelper, newBill.GetValue<int>("billtype"), "仓库编号");
                }
            }
            // For example, with the same employee, a changed stypeid where IfSType is off and
            // IfReGetBillCode returns false, and then a changed ktypeid where it returns true,
            // reBill ends true and a new code is generated.
            if (string.IsNullOrEmpty(newBill.GetValue<string>("billcode")) || reBill|| newBill.ContainsKey("inibilldate"))
            {
                newBill["billcode"] = BillUtils.GetBillCode(dbHelper, newBill);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject CheckBillIsHaveVoucher(int billnumberId)
        {
            
            return AppServerUtils.CheckBillIsHaveVoucher(billnumberId);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
           
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryBaseInfo(dbtype, queryCode);
            }
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject QueryBaseInfo(HashObject param)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return BillUtils.QueryBaseInfo(db, param);
            }
        }


        [WebMethod]
        public IHashObject LoadDrafAuditBill(int billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IMoneyBillHelper helper = CreateBillHelper(dbHelper);

               // A bill number that finds nothing is replaced by an empty HashObject before the
               // extra data is added.
               IHashObject bill= helper.LoadBill(billnumberId);
               if (bill == null)
               {
                   bill = new HashObject();
               }
               IHashObject Bill = bill;

               // Besides custom header and detail data, the result also gets the attachment flag
               // and the atypeid1 details, which LoadBill below does not add.
               Bill["billincludefile"] = BillUtils.BillIsIncludeFile(billnumberId.ToString(), Convert.ToInt32(Bill["billtype"]));
               BillUtils.GetCustomData(dbHelper, bill);
               BillUtils.GetCustomDataDetails(dbHelper, bill);
               BillUtils.GetAtypeid1Info(dbHelper, bill);
                return Bill;
            }
        }

        [WebMethod]
        public bool IfReGetBillCode(int billtype,string contrlName)
        {
            return AppServerUtils.IfReGetBillCode(billtype,contrlName);
        }
        [WebMethod]
        public IHashObject ChangeBillDateGetNewBillCode(HashObject bill)
        {
            return AppServerUtils.ChangeBillDateGetNewBillCode(bill);
        }

        [WebMethod]
        public IHashObject ChangeEtypeKtypeGetNewBillCode(HashObject bill)
        {
            return AppServerUtils.ChangeEtypeKtypeGetNewBillCode(bill);
        }

        [WebMethod]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            return AppServerUtils.GetNewBillCode(bill);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.GetBtypePrintInfo(dbHelper, btypeId, stypeId,0,"-1","");
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool CheckCostomColumnCanDelete(IHashObject data)
        {
            return AppServerUtils.CheckCostomColumnCanDelete(data);
        }

        [WebMethod]
        public IHashObject LoadBill(int billnumberId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IMoneyBillHelper helper = CreateBillHelper(dbHelper);
                // Returns the helper's result as it is, with no null check and no custom data,
                // unlike ReturnBill.
                return helper.LoadBill(billnumberId);
            }
        } 

        [WebMethod]
        [NeedSyncProxy]
        public bool IsDtypeDisableAndEtypeOper(string dtypeid, string userid)
        {
           return AppServerUtils.IsDtypeDisableAndEtypeOper(dtypeid,userid);
        }

        [WebMethod]
        public void AddPrintCount(int addcount, string billnumberid, string billtype)
        {
            AppServerUtils.AddPrintCount(addcount, billnumberid, billtype);
        }

        private static void IsNeedAdd(string billnumberid, string billtype, DbHelper db)
        {
            // Takes the caller's DbHelper and forwards it with the bill number and type.
            AppServerUtils.IsNeedAdd(billnumberid, billtype, db);
        }

        [WebMethod]
        [NeedSyncProxy]
        public void ChangeCostomInfo(IHashObject objList,int billtype)
        {
            // The bill type is passed as text to the custom column save.
            CostomFieldServer.SaveCustomBillColumnsDefines(objList,billtype.ToString());
        }

        /// <summary>
        /// Defaults to true, so new bills and bills whose draft check passed count as drafts; only
        /// Initialize sets it to false, and only for saved bills that are not drafts.
        /// </summary>
        private bool ifDraft = true;
        /// <summary>
        /// Stays -1 until Initialize reads the loaded bill's type, so SetVisibleAndReadonly gives
        /// meaningful results only after that.
        /// </summary>
        int billtype = -1;


        /// <summary>
        /// 获取账户的计量单位信息
        /// </summary>
        /// <returns></returns>
        protected IHashObjectList GetAccountCurrency()
        {
            // Opens its own DbHelper, apart from the one held open in Initialize, and disposes it
            // before returning the list.
            IHashObjectList AccCur;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                AccCur = VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
            return AccCur;
        }
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetAtypeId1(IHashObject obj)
        {
            return AppServerUtils.GetAtypeId1(obj);
        }
        [WebMethod]
        [NeedSyncProxy]
        public string GetVerifyStypeId(IHashObject obj)
        {
            return AppServerUtils.GetVerifyStypeId(obj);
        }
        
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetVourchBillId(IHashObject obj)
        {
            return AppServerUtils.GetVourchBillId(obj);
        }

        [WebMethod]
        public IHashObject GetAc_CurrencyBasisType(string cid)
        {
            return AppServerUtils.GetAc_CurrencyBasisType(cid);
        }

        #endregion

        /// <summary>
        /// Subclasses may override this; by default the custom style is looked up by the page's
        /// ConfigGUID.
        /// </summary>
        protected virtual bool BillIsCustomStyle()
        {
             return AppServerUtils.BillIsCustomStyle(ConfigGUID);
        }
    }
}
