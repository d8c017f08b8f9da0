/*
 * Serves the draft bill list page. Initialize reads the bill type, currency, stype and
 * initial-bill flag from the page parameters, builds a FillSelectDraftBillDataSource for the date
 * range, and sets labels, visibility flags and the currency list into Context. The bill type
 * drives most choices: as a string it feeds the switch statements and list checks, and as a
 * BillType enum it is parsed anew by GetBillType on each use. The data source keeps its filters in
 * a serializable FillSelectDraftBillQueryParams object and sends them to one of several stored
 * procedures chosen by bill type. The web methods let the page reverse an audit, check or edit a
 * lend bill, look up base records and find cars by plate number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer.Common;
using CarpaServer.Vch;
using CarpaServer.Auditing;
using CarpaServer.Stat;
using CarpaServer.AC;

namespace CarpaServer.Common {
    [NeedLogin]
    public class SelectDraftBillService : PageService {
        public override void Initialize() {
            base.Initialize();
            // billType is needed throughout, since GetBillType parses it and the switch and list
            // checks below branch on it.
            string strBillType = base.PageParams.GetValue<string>("billType");
            // When the cid key is present it wins over strCurrencyID.
            string strCurrencyID = PageParams.ContainsKey("cid") ? base.PageParams.GetValue<string>("cid") : base.PageParams.GetValue<string>("strCurrencyID");
            // An empty or missing stypeid falls back to the logged-in user's StypeID.
            string strStypeID = string.IsNullOrEmpty(base.PageParams.GetValue<string>("stypeid")) ? UserInfo.StypeID : base.PageParams.GetValue<string>("stypeid");
            Context["stypeid"] = strStypeID;
            Context["sfullname"] = AppUtils.GetBaseFullName("stype", strStypeID);
            int isini = 0;
            if (PageParams.ContainsKey("isini"))
            {
                // isini stays 0 unless the key exists, and Convert.ToInt32 throws on a non-numeric
                // value.
                isini = Convert.ToInt32(base.PageParams.GetValue<string>("isini", "0"));
            }

            // Initial bills start from the initial bill date and all others from the current date.
            // The end date is always the current date, so an ordinary list first covers only
            // today.
            string startDate = base.PageParams.GetValue<string>("isini") == "1" ? AppUtils.GetIniBillDate() : AppUtils.GetCruDate();
            //初始化明细行数
            Context["FillSelectDraftBillDs"] = new FillSelectDraftBillDataSource(startDate, AppUtils.GetCruDate(), strBillType, strStypeID, base.PageParams.GetValue<string>("dtypeid", ""), GetFilterbill(),
                strCurrencyID, isini);
            Context["userDeRowCount"] = UserInfo.UserDeRowCount;
            Context["startDate"] = startDate;
            Context["endDate"] = AppUtils.GetCruDate();
            // The markers in strBtypeid choose the unit list: B1 gives 1 with rtjtype, and B2
            // gives 2 with rtgtype.
            string strBtypeid = AppUtils.CheckBillInfo(Convert.ToInt16(strBillType), 2, 4);//是否允许录入某个客户
            string btypeAll = "3";
            this.Context["btypeName"] = "rtbtype";
            // When BtypeAll is set the markers are ignored and the value stays at 3 with rtbtype.
            if (!UserConfig.BtypeAll)
            {
                if (strBtypeid.IndexOf("B1") >= 0)
                {
                    btypeAll = "1";
                    this.Context["btypeName"] = "rtjtype";
                }
                if (strBtypeid.IndexOf("B2") >= 0)
                {
                    btypeAll = "2";
                    this.Context["btypeName"] = "rtgtype";
                }
                // This check must stay last. "B1B2" also contains B1 and B2, so the value passes
                // through 1 and then 2 before ending at 3 with rtbtype.
                if (strBtypeid.IndexOf("B1B2") >= 0)
                {
                    btypeAll = "3";
                    this.Context["btypeName"] = "rtbtype";
                }
            }

            Context["showbtype1"] = IsBtypeVisible(strBillType);
            Context["showbtype"] = false;
            // Any B marker, including B1 or B2 alone, shows the unit field.
            if (strBtypeid.IndexOf("B") >= 0)
            {
                Context["showbtype"] = true;
            }
            // Car expense and car use registration bills are titled as a bill list rather than a
            // draft list.
            if (GetBillType == BillType.CAR_EXPENSE_VCHTYPE || GetBillType == BillType.CARUSE_ENROL_VCHTYPE)
                Context["title"] = "单据列表";
            else
                Context["title"] = "草稿列表";

            // Sets the unit label for the bill type. Cases 177 and 192 change only the title and
            // leave btypename unset, and unlisted types get the generic label.
            switch (strBillType)
            {
                case "305"://销售发票
                    Context["btypename"] = "收货单位";
                    break;
                case "11"://复核退货单
                case "45"://销售退货
                case "140"://保养退货单
                case "141"://维护退货单
                case "142"://维修退货单
                case "143"://急救退货单
                    Context["btypename"] = "收货单位";
                    break;
                case "36":
                    Context["btypename"] = "收费单位";
                    break;
                case "93":
                    Context["btypename"] = "付款单位";
                    break;
                case "77": //转账
                case "116": //转账调节
                case "115": //提现
                case "128": //提现返回
                case "129": //结算退款
                case "17": //复核盘盈盘亏报告单
                case "21": //采购入库复核单
                case "158"://其他收入单
                case "57":
                case "16":
                case "5": //采购退货复核单
                case "78": //支出
                case "10":
                case "159": //其他支出单
                case "9":
                case "14":
                    Context["btypename"] = "";
                    break;
                case "177":
                    Context["title"] = "维修估价单列表";
                    break;
                case "192":
                    Context["title"] = "返修单列表";
                    break;
                default:
                    Context["btypename"] = "往来单位";
                    break;
            }
            // Types in IncludeBill and initial bills offer only original drafts. Other types also
            // offer pending, rejected and approved drafts, written as value=label pairs.
            string ifauditlist = ((IncludeBill(strBillType) || base.PageParams.GetValue<string>("isini") == "1") ? "2=原始草稿" : "2=原始草稿,0=待审核草稿,-1=审核不通过草稿,1=审核通过草稿");
            Context["auditlist"] = ifauditlist;
            Context["billtype"] = strBillType;
            Context["btypeall"] = btypeAll;
            this.Context["showauditdrop"] = Showauditdrop();
            this.Context["useetype"] = ShowEType();
            this.Context["userctype"] = ShowCType();
            this.Context["userstype"] = SysData.IfSType; //是否显示供应商1/客户2
            this.Context["canedit"] = Limit.LIMIT_LENDBILL_EDIT;
            this.Context["ExtBillType"] = StatUtils.GetExBillTypeList("DraftBillInput"); //扩展单据类型
            // The plate number column is shown only for car expense bills.
            this.Context["platenumber"] = GetBillType == BillType.CAR_EXPENSE_VCHTYPE ? true : false;
            this.Context["moneytype"] = SetMoneyType();

            // The lend bill control is hidden for initial bills.
            this.Context["showlendbillvisible"] = base.PageParams.GetValue<string>("isini") == "1" ? false : true;
        }
        protected Galbenia.Web.Script.IHashObjectList GetAccountCurrency()
        {
            // The helper is disposed as soon as VoucherBillUtils.GetAccountCurrency returns.
            using (Galbenia.Web.Script.DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
        }
        protected Galbenia.Web.Script.IHashObjectList SetMoneyType()
        {
            Galbenia.Web.Script.IHashObjectList hashList = GetAccountCurrency();
            // A row with every currency column empty is inserted at index 0, so the list offers an
            // empty choice ahead of the real currencies.
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic.Add("cid", "");
            dic.Add("usercode", "");
            dic.Add("fullname", "");
            dic.Add("Sysrow", "");
            dic.Add("basistype", "");
            dic.Add("rate", "");
            hashList.Insert(0, new HashObject(dic));
            return hashList;
        }
      
        private bool IsBtypeVisible(string strBillType)
        {
            // Bill types in this list hide the first unit field; for example, 305 gives false and
            // 45 gives true.
            string strBillTypeAry = "5,9,10,14,16,17,21,57,71,72,77,78,87,88,115,116,128,129,158,159,173,174,175,187,188,193,194,203,204,205,206,208,209,305";

            return !AppUtils.CheckExists(strBillType, strBillTypeAry);
        }
        private bool IncludeBill(string strBillType)
        {
            // Bill types whose audit list is limited to original drafts.
            string strBillTypeList = "185,191,192,193,194,195,196,197,198,200,203,204,205,206,208,209";
            return AppUtils.CheckExists(strBillType, strBillTypeList);
        }
        private string GetFilterbill()
        {
            // A missing filterbill yields an empty filter.
            if (!PageParams.ContainsKey("filterbill"))
                return "";
            return base.PageParams.GetValue<string>("filterbill", "");
        }
        private bool ShowCType()
        {
            // True when the bill type is one of the QP evaluation, quick repair, reception or
            // succor types, or the backing-out type; the negated chain of inequalities is a
            // membership test.
            return !(GetBillType != BillType.QP_WX_EVALUATION_VCHTYPE && 
                GetBillType != BillType.QP_WX_QUICKREPAIR_VCHTYPE && 
                GetBillType != BillType.QP_RECEPTIONREG_VCHTYPE 
                 && GetBillType != BillType.QP_SUCCOR_VCHTYPE) || GetBillType == BillType.QP_BACKINGOUT_VCHTYPE;
        }
        private bool ShowEType()
        {
            // False only for the evaluation, reception and succor types.
            return GetBillType != BillType.QP_WX_EVALUATION_VCHTYPE &&
                GetBillType != BillType.QP_RECEPTIONREG_VCHTYPE &&
                GetBillType != BillType.QP_SUCCOR_VCHTYPE;
        }
        private bool Showauditdrop()
        {
            // The audit dropdown is hidden for lend and borrow bills and their returns, tool in
            // and out, recycle, evaluation, backing-out and both car bill types.
            return GetBillType != BillType.BORROW_VCHTYPE &&
                GetBillType != BillType.BORROWBACK_VCHTYPE &&
                GetBillType != BillType.LEND_VCHTYPE &&
                GetBillType != BillType.LENDBACK_VCHTYPE &&
                GetBillType != BillType.QP_WX_RECYCLE_VCHTYPE &&
                GetBillType != BillType.QP_WX_EVALUATION_VCHTYPE &&
                GetBillType != BillType.QP_REPAIRTOOLSIN_VCHTYPE &&
                GetBillType != BillType.QP_REPAIRTOOLSOUT_VCHTYPE &&
                GetBillType != BillType.QP_BACKINGOUT_VCHTYPE &&
                GetBillType != BillType.CARUSE_ENROL_VCHTYPE &&
                GetBillType != BillType.CAR_EXPENSE_VCHTYPE;
        }
        private BillType GetBillType
        {
            get
            {
                // Parsed again on every read. A numeric string such as "209" converts even when no
                // BillType member has that value, while null or a string that is neither a number
                // nor a member name makes Enum.Parse throw.
                return (BillType)Enum.Parse(typeof(BillType), this.PageParams.GetValue<string>("billType"));
            }
        }
        /// <summary>
        /// 反审核
        /// </summary>
        /// <param name="paramObject"></param>
        /// <returns></returns>
        [WebMethod]
        public IHashObject ReverseAudit(HashObject paramObject)
        {
            return AuditingUtils.ReverseAudit(paramObject);
        }
        [WebMethod]
        [NeedSyncProxy]
        public int CheckLendBillSerial(string nbillid)
        {
            // Returns whatever Gp_CheckLendBillSerial gives back for the bill; 0 is only the
            // starting value.
            int nSucc = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", nbillid);
                nSucc = dbHelper.ExecuteReturnValueProcedure("Gp_CheckLendBillSerial");
            }
            return nSucc;
        }
        [NeedSyncProxy]
        [WebMethod]
        public int UpdateLendBillComment(string nbillid, string explain, string comment)
        {
            int nSucc = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@BillNumberId", nbillid);
                dbHelper.AddParameter("@explain", explain);
                dbHelper.AddParameter("@comment", comment);

                // Explain and comment are bound as parameters, and the method returns what
                // ExecuteNonQuerySQL reports for the update.
                nSucc = dbHelper.ExecuteNonQuerySQL("update lendindex set explain=@explain,comment=@comment where billnumberid=@BillNumberId");
            }
            return nSucc;
        }
        [WebMethod]

        public IHashObject Search(string dbname, string usercodeOrfullname, string billtype)
        {
            // Maps the lookup to a base info code. employee gives "1"; for btype, the first group
            // of bill types gives "2", the second gives "3" and every other type gives "7".
            string paramStr = "";
            switch (dbname)
            {
                case "employee":
                    paramStr = "1";
                    break;
                case "btype":
                    switch (billtype)
                    {
                        case "305":
                        case "11":
                        case "45":
                        case "160":
                        case "140":
                        case "141":
                        case "142":
                        case "143":
                        case "148":
                        case "149":
                        case "177":
                            paramStr = "2";
                            break;
                        case "34":
                        case "6":
                        case "161":
                        case "144":
                        case "145":
                        case "146":
                        case "147":
                        case "150":
                        case "151":
                        case "204":
                            paramStr = "3";
                            break;
                        case "4":
                        case "66":
                        case "71":
                        case "72":
                        case "87":
                        case "88":
                        case "36":
                        case "93":
                        case "84":
                        case "85":
                        case "139":
                        case "126":
                            // This group yields the same "7" as the default branch.
                            paramStr = "7";
                            break;
                        default:
                            paramStr = "7";
                            break;

                    }
                    break;
                default:
                    // Any dbname other than employee or btype is reported through
                    // AppUtils.CheckError.
                    AppUtils.CheckError(true, "无此基本信息类型！", "");
                    break;

            }
            return CarpaServer.Vch.BillUtils.QueryBaseInfo(paramStr, usercodeOrfullname);
        }
        [WebMethod]
        public DataTable SelectCar(string platenumber)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The text is wrapped in % so that any plate containing it matches; a % or _ typed
                // by the user also acts as a wildcard.
                dbHelper.AddParameter("@platenumber", "%" + platenumber + "%");
                DataTable dataTable = dbHelper.ExecuteSQL("select typeid,platenumber from CM_CarInfo where platenumber like @platenumber");
                return dataTable;
            }
        }
    }
    [Serializable()]
    public class FillSelectDraftBillQueryParams
    {
        /// <summary>
        /// Filter set for the draft list. Only the fields assigned by the data source constructor
        /// move away from these defaults here.
        /// </summary>
        public string startDate;
        public string endDate;
        public string billcode = string.Empty;
        public string dealbTypeID = string.Empty;
        public string bTypeID = string.Empty;
        public string eTypeID = string.Empty;
        /// <summary>
        /// ifaudit "2" matches the original drafts choice that heads every audit list.
        /// </summary>
        public string ifaudit = "2";
        public string strBillType;
        public string raTypeID = string.Empty;
        public string dtypeid = "";
        public string stypeid = "";
        public string filterbill = "";
        public string strCurrencyID = string.Empty;
        public int isini = 0;
    }
    [Serializable()]
    public class FillSelectDraftBillDataSource : XWDbPagerDataSource<FillSelectDraftBillQueryParams>
    {
        /// <summary>
        /// Stores the page's filters in queryParams; the bill code, unit, employee and ratype
        /// filters are not set here and keep their defaults.
        /// </summary>
        public FillSelectDraftBillDataSource(string startDate, string endDate, string strBillType, string stypeid, string dtypeid, string filterbill, string strCurrencyID, int isini)
            : base(UserInfo.ConnectionString)
        {
            queryParams.startDate = startDate;
            queryParams.endDate = endDate;
            queryParams.strBillType = strBillType;
            queryParams.stypeid = stypeid;
            queryParams.dtypeid = dtypeid;
            queryParams.filterbill = filterbill;
            queryParams.strCurrencyID = strCurrencyID;
            queryParams.isini = isini;
        }
        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // Lend and borrow bills 71, 72, 87 and 88 read the lend index and also pass isini.
            if (queryParams.strBillType == "71" || queryParams.strBillType == "72" ||
                queryParams.strBillType == "87" || queryParams.strBillType == "88") //借出、借入
            {

                // Values are passed without names, so their order decides which procedure
                // parameter each one fills.
                return dbHelper.ExecuteProcedure("Gp_QueryLendIndexLi",
                     UserInfo.UserID,
                     queryParams.strBillType,
                     queryParams.startDate,
                     queryParams.endDate,
                     queryParams.billcode,
                     queryParams.eTypeID,
                     queryParams.dealbTypeID,
                     "-1",
                     "",
                     "",
                     "",
                     "",
                     "",
                    0,
                    "",
                    "",
                    queryParams.stypeid,
                    queryParams.dtypeid,
                    queryParams.isini);
            }
            else if (queryParams.strBillType == "193" || queryParams.strBillType == "194")
            {
                // Tool bills 193 and 194 pass no isini.
                return dbHelper.ExecuteProcedure("Gp_QueryToolIndex",
                    UserInfo.UserID,
                    queryParams.strBillType,
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.billcode,
                    queryParams.eTypeID,
                    "",
                    "-1",
                    "",
                    "",
                    "",
                    0,
                    "",
                    "",
                                    queryParams.stypeid,
                    queryParams.dtypeid);

            }
            else if (queryParams.strBillType == "204")
            {
                // Bill type 204 passes isini, as the lend branch does.
                return dbHelper.ExecuteProcedure("Gp_QueryBuyRequestBillIndex",
                    UserInfo.UserID,
                    queryParams.strBillType,
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.billcode,
                    queryParams.eTypeID,
                    "",
                    "-1",
                    "",
                    "",
                    "",
                    0,
                    "",
                    "",
                                    queryParams.stypeid,
                    queryParams.dtypeid,
                    queryParams.isini);
            }
            else if (queryParams.strBillType == "203")
            {
                // Bill type 203 ends its argument list with the dealing unit id.
                return dbHelper.ExecuteProcedure("Web_QuerySerialBillIndex",
                    UserInfo.UserID,
                    queryParams.strBillType,
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.billcode,
                    queryParams.eTypeID,
                    "",
                    "-1",
                    "",
                    "",
                    "",
                    0,
                    "",
                    "",
                    queryParams.stypeid,
                    queryParams.dtypeid,
                    queryParams.dealbTypeID);
            }
            //汽车使用登记
            else if (queryParams.strBillType == "208")
            {
                return dbHelper.ExecuteProcedure("Gp_QueryCarUseIndex",
                    UserInfo.UserID,
                    queryParams.strBillType,
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.billcode,
                    queryParams.eTypeID,
                    "",
                    "-1",
                    "",
                    "",
                    "",
                    0,
                    "",
                    "",
                    queryParams.stypeid,
                    queryParams.dtypeid);
            }
            else if (queryParams.strBillType == "209")
            {//汽车费用
                // Bill type 209 ends its argument list with raTypeID.
                return dbHelper.ExecuteProcedure("Gp_QueryCarFeeIndex",
                    UserInfo.UserID,
                    queryParams.strBillType,
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.billcode,
                    queryParams.eTypeID,
                    "",
                    "-1",
                    "",
                    "",
                    "",
                    0,
                    "",
                    "",
                    queryParams.stypeid,
                    queryParams.dtypeid,
                    queryParams.raTypeID);
            }
            else
            {
                // All other types share the auditing procedure, with a fixed sort of newest bill
                // date first and then bill code, plus the filterbill list and the audit state
                // taken from ifaudit.
                return dbHelper.ExecuteProcedure("Gp_QueryBillIndexAuditing",
                    queryParams.startDate,
                    queryParams.endDate,
                    queryParams.dealbTypeID,
                    queryParams.eTypeID,
                    "",
                    "",
                    "BillDate DESC, a.BillCode",
                    queryParams.strBillType,
                    queryParams.filterbill,
                    "",
                    1,
                    "00001",
                    queryParams.ifaudit,
                    "2",
                    UserInfo.UserID,
                    queryParams.billcode,
                    "",
                    "",
                    queryParams.dtypeid,
                    queryParams.raTypeID,
                    queryParams.stypeid,
                    queryParams.strCurrencyID,
                    queryParams.isini,
                    queryParams.bTypeID);
            }
        }

    }
}
