/*
 * Backs a bill page built around a member card, together with the web methods its page script
 * calls. Initialize opens one DbHelper and fills Context with flags taken from the grid config and
 * user rights. It then builds the bill in one of two ways: a new bill from the card found by
 * vipcardcode plus the operator's defaults, or an existing bill loaded by BillnumberId. A new bill
 * takes its employee, department and branch from GetBillConfig, gets a fixed branch when branches
 * are off, and receives base currency fields and a generated bill code. Refresh rebuilds a new
 * bill the same way. SaveData renames client fields and hands the bill to PassVchVipAddMoneyBill.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.SessionState;
using System.Web.UI;
using CarpaServer.Nvip;
using Galbenia.Web.Script;
using CarpaServer.QP;
using Galbenia.Web.UI;
using CarpaServer.Common;
using System.Data.SqlClient;
using CarpaServer.Vch;
using CarpaServer.AC;
using Galbenia.Web;
using Galbenia.XiWa;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.XiWa.UI;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class VipAddMoneyBillService : PageService
    {
        /// <summary>
        /// Everything from here to the end of the using block shares one DbHelper. The Context
        /// entries after the block go through static helpers or open their own.
        /// </summary>
        public override void Initialize() {
            base.Initialize();
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() ) {

                Context[ "vipcardid" ] = PageParams.GetValue<string>( "vipcardid" , "" );
                VipAddMoneyTimesHelper Helper = new VipAddMoneyTimesHelper( dbHelper );
                Context[ "IsValidStype" ] = ( AppUtils.productName == "A8" ) ? true : false;
                // GridReadOnly is 0 when BillUtils.IfDraftBill reports BillnumberId as a draft of
                // type 181, and 1 otherwise.
                Context[ "GridReadOnly" ] = BillUtils.IfDraftBill( dbHelper , PageParams.GetValue<int?>( "BillnumberId" ) , 181 ) ? 0 : 1;
                // The next three flags are derived from GridReadOnly by string comparison. With
                // GridReadOnly 1, BalanceProcess is true and both account-type flags are false;
                // with 0, all three flip.
                Context[ "BalanceProcess" ] = ( Context[ "GridReadOnly" ].ToString() == "1" ? true : false );
                Context[ "IsVaildAtype" ] = Context[ "GridReadOnly" ].ToString() == "1" ? false : true;
                Context[ "IsVaildbtype" ] = Context[ "GridReadOnly" ].ToString() == "1" ? false : true;
                IHashObject gridConfig = BillControlUtils.GetGridConfig();
                Context[ "IfNeedsDtype" ] = BillControlUtils.GetGridConfigBool( gridConfig , "BillNeedDepartment" , "1" , false );
                Context[ "NoBillCode" ] = BillControlUtils.GetGridConfigBool( gridConfig , "NoBillCode" , "1" , false );
                Context[ "btnPrintOrder" ] = true;
                // PrintOrder is copied from the grid config as it stands, and falls back to the
                // string "0" when the key is absent.
                Context[ "PrintOrder" ] = gridConfig.ContainsKey( "printorder" ) ? gridConfig["printorder"] : "0";
                Context[ "PrintLimit" ] = !BillControlUtils.GetGridConfigBool( gridConfig , "PrintOrder" , "1" , true );

                //billCode设置为可修改的情况
                Context[ "NoBillCode" ] = BillControlUtils.GetGridConfigBool( gridConfig , "NoBillCode" , "1" , false );
                //单据号初始化为true
                Context[ "IsEnabled" ] = PageParams.GetValue<int>( "BillnumberId" , -1 ) == -1 ? true : false;
                Context[ "showVaildate" ] = Limit.LIMIT_QP_VIPCZ_BILL;

                //单据配置项中“票据允许修改职员”是否为真
                bool IfChangeEmployee = BillControlUtils.GetGridConfigBool( gridConfig , "BillEditEmployee" , "1" , false ) && UserInfo.UserID != "00001";
                Context[ "IfChangeEmployee" ] = IfChangeEmployee;
                // An empty or missing BillnumberId selects the new-bill branch. Any other value is
                // treated as the id of an existing bill.
                if( string.IsNullOrEmpty( PageParams.GetValue<string>( "BillnumberId" ) ) ) {
                    // 增加
                    IHashObject vipInfo = new HashObject();
                    var vipcardcode = PageParams.GetValue<string>( "vipcardcode" , "" );
                    // If no card matches vipcardcode, the bill starts as an empty HashObject and
                    // the header fields set below become the whole bill.
                    vipInfo = Helper.GetVipDetail( vipcardcode );
                    if( vipInfo != null ) {
                        // Both card balance fields are formatted to two decimal places before they
                        // are shown.
                        vipInfo[ "vipczmoney" ] = AppUtils.FormatNumberZero( vipInfo[ "vipczmoney" ] , 2 );
                        vipInfo[ "vipczhmoney" ] = AppUtils.FormatNumberZero( vipInfo[ "vipczhmoney" ].ToString() , 2 );
                    }
                    else {
                        vipInfo = new HashObject();
                    }
                    // bill and vipInfo are the same object, so the card fields and the bill header
                    // end up in one hash.
                    IHashObject bill = vipInfo;
                    IHashObject department;
                    bill[ "billdate" ] = AppUtils.GetCruDate();
                    bill[ "makebill" ] = UserInfo.UserName;
                    bill[ "checke" ] = UserInfo.UserID;
                    bill[ "billtype" ] = BillType.QP_VIP_CZMONEY_VCHTYPE;
                    bill[ "checker" ] = "";
                    bill[ "billnumberid" ] = "";
                    bill[ "btypeid" ] = PageParams.GetValue<string>( "btypeid" , string.Empty );
                    bill[ "bfullname" ] = PageParams.GetValue<string>( "bfullname" , string.Empty );
                    Context[ "btnCloseVisible" ] = false;
                    Context[ "btnQueryAtypeVisible" ] = false;
                    // When employee editing is allowed, the operator becomes the handling
                    // employee. Department and branch then come from GetDepartment, which opens
                    // its own DbHelper.
                    if( IfChangeEmployee ) {
                        bill[ "etypeid" ] = UserInfo.UserID;
                        bill[ "efullname" ] = UserInfo.UserName;
                        department = GetDepartment( UserInfo.UserID );
                        bill[ "dtypeid" ] = department.GetValue<string>( "dtypeid" );
                        bill[ "dfullname" ] = department.GetValue<string>( "dfullname" );
                        bill[ "stypeid" ] = department.GetValue<string>( "stypeid" );
                        bill[ "sfullname" ] = department.GetValue<string>( "sfullname" );
                    }
                    // GetBillConfig runs after the employee defaults above. When the operator has
                    // a saved config row, it overwrites employee, department and branch; with no
                    // row, the bill is left as it is.
                    GetBillConfig( dbHelper , bill );
                    // This step runs last, so when branches are disabled system-wide the branch is
                    // forced to 00001 whatever the earlier steps set.
                    if( !SysData.IfSType ) {
                        bill[ "stypeid" ] = "00001";
                        bill[ "sfullname" ] = "默认分支机构";
                    }
                    VoucherBillUtils.GetSysBaseAccountCurrency( dbHelper ).CopyTo( bill );
                    // Context holds a reference to bill, so the billcode written on the next lines
                    // still reaches the page.
                    Context[ "bill" ] = bill;
                    IHashObject newbill = bill.Clone();
                    // GetNewBillcode receives a clone rather than bill itself. Only its billcode
                    // value, or an empty string when that is missing, is written back.
                    bill[ "billcode" ] = Helper.GetNewBillcode( newbill ).GetValue<string>( "billcode" , "" );
                }
                else {
                    IHashObject bill = new HashObject();
                    var billnumberid = PageParams[ "BillnumberId" ].ToString();
                    // If no bill is found, an empty hash is used instead, and it still receives
                    // billnumberid and ifyearbill below.
                    bill = Helper.GetBill( billnumberid );
                    if( bill == null ) {
                        bill = new HashObject();
                    }
                    else {
                        bill[ "vipczmoney" ] = AppUtils.FormatNumberZero( bill[ "vipczmoney" ].ToString() , 2 );
                        bill[ "vipczhmoney" ] = AppUtils.FormatNumberZero( bill[ "vipczhmoney" ].ToString() , 2 );
                        bill[ "ntotalmoney" ] = AppUtils.FormatNumberZero( bill[ "ntotalmoney" ].ToString() , 2 );
                        // The preferential amount is read from npreferencemoney and stored under
                        // npreference.
                        bill[ "npreference" ] = AppUtils.FormatNumberZero( bill[ "npreferencemoney" ].ToString() , 2 );
                    }
                    bill[ "billnumberid" ] = billnumberid;

                    // In this branch BillnumberId is not empty. Unless it is literally "-1", the
                    // ifyearbill flag is read from billindex.
                    bill[ "ifyearbill" ] = PageParams.GetValue<string>( "BillnumberId" , "-1" ) == "-1" ? "0" : ifyearbill( PageParams.GetValue<string>( "BillnumberId" ) );
                    BillUtils.GetAtypeid1Info( dbHelper , bill );
                    Context[ "bill" ] = bill;
                    Context[ "btnCloseVisible" ] = true;
                    // Only existing bills show the close button. Their account-type query button
                    // follows the cost-price right, while new bills hide both buttons.
                    Context[ "btnQueryAtypeVisible" ] = Limit.LIMIT_CHECKCOSTPRICE;

                }
            }

            Context[ "showQp" ] = AppUtils.productName == "QP";

            // Bill state and the incomplete total are computed from BillnumberId whether or not it
            // is empty.
            Context["billstate"] = BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(BillType.QP_VIP_CZMONEY_VCHTYPE));

            Context["billcompletetotal"] = BillUtils.Billincompletetotal(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(BillType.QP_VIP_CZMONEY_VCHTYPE).ToString());

            // Convert.ToBoolean turns the IMSwitch config text into a bool, so the stored value
            // must read true or false.
            Context["isShowbtnMessage"] = Convert.ToBoolean(AppUtils.GetWebConfigKeyValue("IMSwitch"));
            // Example: a user who may print neither drafts nor orders gets true here. For an
            // existing bill (BillnumberId not "-1") this is then replaced by UserConfig.PrintOrder
            // alone.
            Context["PrintLimit"] = !(UserConfig.PrintDraft || UserConfig.PrintOrder);
            if (PageParams.GetValue<string>("BillnumberId", "-1") != "-1")
                Context["PrintLimit"] = UserConfig.PrintOrder;
            Context["showsourcebill"] = PageParams.GetValue<string>("showsourcebill", "");
            Context["ifnodraftbill"] = false;
            Context["ifDraft"] = false;
            Context["moneytype"] = GetAccountCurrency();
            // Holds the product name, or an empty string when the name is null.
            Context["isv3atype"] = AppUtils.productName??"";
        }

        /// <summary>
        /// Uses a DbHelper of its own. Initialize calls it after its helper is disposed, and
        /// Refresh calls it while one is still open.
        /// </summary>
        protected IHashObjectList GetAccountCurrency() {
            IHashObjectList GetAccountCurrencyInfo;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                GetAccountCurrencyInfo = VoucherBillUtils.GetAccountCurrency(dbHelper);
            }
            return GetAccountCurrencyInfo;
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetVourchBillId(IHashObject obj) {
            IHashObject iBrows = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                dbHelper.AddParameter("@billnumberid", obj["billnumberid"]);
                // Returns the first vourchbillid linked to the given goods bill id. The id is
                // bound as a parameter, not placed in the SQL text.
                iBrows = dbHelper.SelectFirstRow("SELECT vourchbillid FROM dbo.Ac_GoodsBill_VoucherBill WHERE GoodsBillId=@billnumberid");
            }
            return iBrows;
        }

        /// <summary>
        /// 判断是否是初始化单据
        /// </summary>
        /// <param name="billnumberid"></param>
        private string ifyearbill(string billnumberid) {
            // Returns "0" when billindex has no row for the id; otherwise returns the stored
            // ifyearbill value as text.
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() ) {
                dbHelper.AddParameter( "@billnumberid" , billnumberid );
                IHashObjectList billnumberids = dbHelper.Select( "select ifyearbill from billindex where billnumberid=@billnumberid" );
                if( billnumberids.Count == 0 ) return "0";
                return billnumberids[ 0 ][ "ifyearbill" ].ToString();
            }
        }

        [WebMethod, NeedSyncProxy]
        public bool Ifdelete(string btypeid) {
            // Passes btypeid to AppUtils.GetBaseInfo for the Btype table and returns its result.
            return AppUtils.GetBaseInfo( "Btype" , btypeid , 2 );
        }

        [WebMethod, NeedSyncProxy]
        public IHashObjectList GetMultAtype(string billnumberid) {
            return BillUtils.GetMultAtype( billnumberid );
        }


        [WebMethod]
        public string GetBillState(string billnumberid) {
            // Appending an empty string turns the state into text, and gives an empty string when
            // the state is null.
            return BillUtils.GetBillState(billnumberid, 181) + "";
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject QueryVipCard(string vipCardNo, string billDate) {
            VipCardHelp query = new VipCardHelp();
            // Passes the card number and bill date unchanged to VipCardHelp.QueryVipCard.
            return query.QueryVipCard(vipCardNo, billDate);
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetAutoPrintInfo(string typeId) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The using block disposes the helper only after GetAutoPrintInfo has built its
                // result.
                return QPBillUtils.GetAutoPrintInfo( dbHelper , typeId );
            }
        }

        /// <summary>
        /// Reads the operator's row from nVipConfiscateConfig, joined to the employee, branch and
        /// department names and to the account set for bill type 181 in that branch. Only the first
        /// row is used, and only six fields are copied into bill. With no row, bill is left
        /// untouched.
        /// </summary>
        private void GetBillConfig(DbHelper dbHelper , IHashObject bill){
            //统一获取配置项里的etypeid，dtypeid 和stypeid
            string sql = "select a.*,e.fullname as efullname,"
						+" s.fullname as sfullname,"
						+"d.fullname as dfullname, aa.TypeId AS atypeid1,"
						+"aa.FullName AS atypeid1name "
						+"from nVipConfiscateConfig a left join employee e on a.etypeid=e.typeid"
						+" left join stype s on a.stypeid=s.typeid"
						+" left join department d on a.dtypeid=d.typeid "
						+" LEFT JOIN BillAtype ba ON ba.StypeId = S.TypeId AND ba.BillTypeId = '181'"
						+" LEFT JOIN Ac_Account aa ON aa.TypeId = ba.AtypeId AND aa.StypeId = S.TypeId"
						+" where a.operatorid=@operatorid";
            dbHelper.AddParameter( "@operatorid" , UserInfo.UserID );
            IHashObjectList list = dbHelper.Select( sql);
            if( list.Count < 1 ) return;
            IHashObject tempBill = list[ 0 ];
            bill[ "etypeid" ] = tempBill.GetValue<string>( "etypeid" );
            bill[ "efullname" ] = tempBill.GetValue<string>( "efullname" );
            bill[ "dtypeid" ] = tempBill.GetValue<string>( "dtypeid" );
            bill[ "dfullname" ] = tempBill.GetValue<string>( "dfullname" );
            bill[ "stypeid" ] = tempBill.GetValue<string>( "stypeid" );
            bill[ "sfullname" ] = tempBill.GetValue<string>( "sfullname" );
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname , string dbtype) {
            // Looks up base info of the kind named by dbtype, matching by code or full name.
            return BillUtils.QueryBaseInfo( dbtype , usercodeOrfullname );
        }
        [WebMethod, NeedSyncProxy]
        public IHashObject SearchAtype(IHashObject param) {
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() ) {
                // Same kind of lookup as Search, but the criteria arrive in one hash and the call
                // runs on this method's DbHelper.
                return BillUtils.QueryBaseInfo( dbHelper , param );
            }
        }

        [WebMethod]
        public bool IfReGetBillCode(int billtype , string contrlName) {
            //编辑时所带出来的操作员编号和分支机构要求不能重新得到id。
            if( contrlName == "经手人编号" || contrlName == "分支机构编号" ) return true;
            // The finally block disposes the helper whether IfReGetBillCode returns or throws.
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try {
                return BillUtils.IfReGetBillCode( dbHelper , billtype , contrlName );
            }
            finally {
                if( dbHelper != null ) dbHelper.Dispose();
            }
        }

        [WebMethod]
        public IHashObject GetNewBillCode(HashObject bill) {
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() ) {
                VipAddMoneyTimesHelper Helper = new VipAddMoneyTimesHelper( dbHelper );
                // Unlike the new-bill path in Initialize, the bill passed in here goes to
                // GetNewBillcode without being cloned first.
                return Helper.GetNewBillcode( bill );
            }
        }
       
        [WebMethod, NeedSyncProxy]
        public IHashObject Refresh(IHashObject data) {
            using( DbHelper dbHelper = AppUtils.CreateDbHelper() ) {
                VipAddMoneyTimesHelper Helper = new VipAddMoneyTimesHelper( dbHelper );
                IHashObject bill = new HashObject();
                var vipcardcode = PageParams.GetValue<string>( "vipcardcode" , "" );
                bill = Helper.GetVipDetail( vipcardcode );
                if( bill != null ) {
                    bill[ "vipczmoney" ] = AppUtils.FormatNumberZero( bill[ "vipczmoney" ] , 2 );
                    bill[ "vipczhmoney" ] = AppUtils.FormatNumberZero( bill[ "vipczhmoney" ].ToString() , 2 );
                }
                else {
                    bill = new HashObject();
                }
                //单据配置项“票据允许修改职员”
                bool IfChangeEmployee = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
                if( IfChangeEmployee ) {
                    bill[ "etypeid" ] = data.GetValue<string>( "etypeid" );
                    bill[ "efullname" ] = data.GetValue<string>( "efullname" );
                    // In this case department and branch come from the logged-in user, while
                    // employee and account come from data.
                    bill[ "dtypeid" ] = UserInfo.DepartmentID;
                    bill[ "dfullname" ] = UserInfo.DepartmentName;
                    bill[ "stypeid" ] = UserInfo.StypeID;
                    bill[ "sfullname" ] = UserInfo.SFullName;
                    bill[ "atypeid1" ] = data.GetValue<string>( "atypeid1" , "" );
                    bill[ "atypeid1name" ] = data.GetValue<string>( "atypeid1name" , "" );
                }
                //单据配置项“票据更改保留职员部门业务员”
                if( UserConfig.BillRemStockAndEmployee ) {
                    bill[ "etypeid" ] = data.GetValue<string>( "etypeid" );
                    bill[ "efullname" ] = data.GetValue<string>( "efullname" );
                    bill[ "dtypeid" ] = data.GetValue<string>( "dtypeid" );
                    bill[ "dfullname" ] = data.GetValue<string>( "dfullname" );
                    bill[ "stypeid" ] = data.GetValue<string>( "stypeid" );
                    bill[ "sfullname" ] = data.GetValue<string>( "sfullname" );
                    bill[ "atypeid1" ] = data.GetValue<string>( "atypeid1" , "" );
                    bill[ "atypeid1name" ] = data.GetValue<string>( "atypeid1name" , "" );
                }
                //从配置项里获取etypeid，dtypeid 和stypeid
                GetBillConfig( dbHelper , bill );

                bill[ "billdate" ] = AppUtils.GetCruDate();
                bill[ "makebill" ] = UserInfo.UserName;
                bill[ "checke" ] = UserInfo.UserID;
                bill[ "billtype" ] = BillType.QP_VIP_CZMONEY_VCHTYPE;

                if( !SysData.IfSType ) {
                    bill[ "stypeid" ] = "00001";
                    bill[ "sfullname" ] = "默认分支机构";
                }
                // The code is generated before checker and billnumberid are set below, so the
                // clone does not yet carry those values.
                IHashObject newbill = bill.Clone();
                bill[ "billcode" ] = Helper.GetNewBillcode( newbill ).GetValue<string>( "billcode" , "" );

                bill[ "checker" ] = "";
                bill[ "billnumberid" ] = "";
                VoucherBillUtils.GetSysBaseAccountCurrency( dbHelper ).CopyTo( bill );
                // GetAccountCurrency opens a second DbHelper while this one is still open.
                bill[ "currencyds" ] = this.GetAccountCurrency();
                return bill;
            }
        }

        

		
        [WebMethod]
        public int IsRefreshBaseInfo()
        {
            DbHelper dbHelper = AppUtils.CreateDbHelper();
            using (dbHelper)
            {
                if (UserConfig.BillRemStockAndEmployee)
                {
                    return 1;
                }
            }
            return 0;
        }

        [WebMethod,NeedSyncProxy]
        public IHashObject GetVipDetail(string vipcardcode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                IHashObject returnVipInfo = new HashObject();
                HashObject VipInfo = new HashObject();
                VipAddMoneyTimesHelper Helper = new VipAddMoneyTimesHelper(dbHelper);
                returnVipInfo = Helper.GetVipDetail(vipcardcode);
                // A null result returns at once with a message, before the "deleted" lookup
                // below.
                if (returnVipInfo == null)
                {
                    returnVipInfo = new HashObject();
                    returnVipInfo["msg"] = "无效会员卡号或该卡的发卡人不在您的管辖权限范围内!";
                    return returnVipInfo;
                }
                // The checks run in a fixed order, and the first match sets msg and returns:
                // deleted 1, 2, 3, then iscz not 1. A card with any other deleted value and iscz 1
                // comes back with no msg key.
                if (returnVipInfo["deleted"].ToString() == "1")
                {
                    returnVipInfo["msg"] = "该会员卡已被删除！";
                    return returnVipInfo;
                }
                if (returnVipInfo["deleted"].ToString() == "2")
                {
                    returnVipInfo["msg"] = "该会员卡已被停用！";
                    return returnVipInfo;
                }
                if (returnVipInfo["deleted"].ToString() == "3")
                {
                    returnVipInfo["msg"] = "该会员卡已被挂失！";
                    return returnVipInfo;
                }
                if (returnVipInfo["iscz"].ToString() != "1")
                {
                    returnVipInfo["msg"] = "该会员卡非储值会员卡！";
                    return returnVipInfo;
                }
                return returnVipInfo;
            }
        }

        [NeedSyncProxy, WebMethod]
        public object[] SearchExpOrCom( string filterStr, string ntype) {
            int count = 0;
            string id = "";
            string content = "";
            string sql = "SELECT * FROM OftenExplain";
            if (ntype == "com") {
                sql = "SELECT * FROM OftenComment";
            }
            sql += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                // GetDoubleLikeStr builds the LIKE value, and the one parameter serves both
                // conditions.
                dbHelper.AddParameter( "@filterStr", AppUtils.GetDoubleLikeStr( filterStr ) );
                DataTable dt = dbHelper.ExecuteSQL( sql );
                if (dt.Rows.Count == 1) {
                    count = 1;
                    id = dt.Rows[0]["id"].ToString();
                    content = dt.Rows[0]["content"].ToString();
                }else if (dt.Rows.Count == 0) {
                    count = 0;
                    id = "";
                    content = "";
                } else {
                    count = 2;
                    id = "";
                    content = "";
                }
            }

            return new Object[] { count, id, content };
        }

        [WebMethod, NeedSyncProxy]
        public IHashObject GetDepartment(string etypeid) {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                VipAddMoneyTimesHelper Helper = new VipAddMoneyTimesHelper(dbHelper);
                return Helper.GetDepartment(etypeid);
            }
        }

        [WebMethod]
        public IHashObjectList SaveData(IHashObject obj) {
                // Changes obj in place. An empty billnumberid becomes -1, details is cleared, and
                // the card code, business unit id and name are copied to vipcardno, dealbtypeid
                // and dealbname. The whole hash then goes to PassVchVipAddMoneyBill.Pass, whose
                // result list is returned.
                if( string.IsNullOrEmpty( obj.GetValue<string>( "billnumberid" ) ) ) obj[ "billnumberid" ] = -1;
                obj[ "details" ] = null;
                obj[ "vipcardno" ] = obj[ "vipcardcode" ];
                obj[ "dealbtypeid" ] = obj[ "btypeid" ];
                obj[ "dealbname" ] = obj[ "bfullname" ];
                PassVchVipAddMoneyBill Pass = new PassVchVipAddMoneyBill();
                return Pass.Pass( obj );
        }

        [NeedSyncProxy, WebMethod]
        public IHashObject GetAtypeId1(IHashObject obj) {
            HashObject ret = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper()) {
                int result = 0;
                dbHelper.AddParameter("stypeid", obj["stypeid"]);
                dbHelper.AddParameter("billtypeid", obj["billtypeid"]);

                // Runs Web_GetAtype with stypeid and billtypeid. A null table is replaced by an
                // empty one, so a missing result gives empty atypeid1 and atypeid1name.
                DataTable iBrows = dbHelper.ExecuteProcedureAndReturnValue("Web_GetAtype", ref result) ?? new DataTable();
                if (iBrows.Rows.Count == 0) {
                    ret["atypeid1"] = "";
                    ret["atypeid1name"] = "";
                }
                else {
                    ret["atypeid1"] = iBrows.Rows[0]["atypeid1"];
                    ret["atypeid1name"] = iBrows.Rows[0]["atypeid1name"];
                }
                // returnvalue carries the procedure's return code whether or not a row was found.
                ret["returnvalue"] = result;
            }
            return ret;
        }

    }
}
