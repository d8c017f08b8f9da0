/*
 * Serves the car-wash-times bill page for VIP cards. Initialize fills the page Context with edit
 * flags, bill layout settings and a bill. For a new bill, the bill is prefilled from the card's
 * details and from defaults for the current operator. For an existing bill, it is loaded by
 * BillnumberId. The web methods support the client while editing: card lookup and status checks,
 * lookups of base info and defaults, new bill codes, and refreshing to a blank bill. SaveData
 * hands the finished bill to the posting class. New bills come from the same default-filling
 * sequence in both Initialize and Refresh, and the operator configuration read by GetBillConfig is
 * applied last.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;


using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

using CarpaServer.Vch;

namespace CarpaServer.QP.Nvip
{
    [NeedLogin]
    public class WashCarTimesBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // A single helper connection serves the draft check, the VipAddMoneyTimesHelper and
            // GetBillConfig below.
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {

            Context["vipcardid"] = this.PageParams.GetValue<string>("vipcardid", "");

            //如果是草稿，表格和表头可编辑
            Context["GridReadOnly"] = BillUtils.IfDraftBill(dbHelper, this.PageParams.GetValue<Int32>("BillnumberId"), 182) ? 0 : 1;
            // The helper depends on this dbHelper, so it is only valid inside this using block.
            VipAddMoneyTimesHelper helper = new VipAddMoneyTimesHelper(dbHelper);
            // This is true when the grid is read-only, meaning the bill is not a draft.
            Context["BalanceProcess"] = ((Context["GridReadOnly"]).ToString() == "1" ? 1 : 0) == 1;


            //单据配置加载
            HashObject billControlGridConfig = BillControlUtils.GetGridConfig();//表格布局的配置;
            Context["IfNeedsDtype"] = BillControlUtils.GetGridConfigBool(billControlGridConfig, "BillNeedDepartment", "1", false); //是否需要部门
            Context["NoBillCode"] = BillControlUtils.GetGridConfigBool(billControlGridConfig, "NoBillCode", "1", false);
            Context["btnPrintOrder"] = !BillControlUtils.GetGridConfigBool(billControlGridConfig, "PrintOrder", "1", true);
            Context["PrintOrder"] = billControlGridConfig.ContainsKey("printorder") ? billControlGridConfig["printorder"] : "0";
            // This is true only when no BillnumberId parameter is given, because GetValue then
            // returns the default of -1. That is the new-bill case.
            Context["IsEnabled"] = (this.PageParams.GetValue<int>("BillnumberId", -1) != -1 ? 0 : 1) == 1;

            Context["showVaildate"] = Limit.LIMIT_QP_VIPXCCZ_BILL;

            //是否可修改经手人
            bool IfChangeEmployee = BillControlUtils.GetGridConfigBool(billControlGridConfig, "BillEditEmployee", "1", false) && UserInfo.UserID != "00001";
            Context["IfChangeEmployee"] = IfChangeEmployee;
            // This is the inverse of BalanceProcess. It is true only while the bill is still a
            // draft.
            Context["IsVaildAtype"] = ((Context["GridReadOnly"]).ToString() == "1" ? 0 : 1) == 1;

            Context["NoBillCode"] = BillControlUtils.GetGridConfigBool(billControlGridConfig, "NoBillCode", "1", false);


            //是否新增单
            if (String.IsNullOrEmpty(this.PageParams.GetValue<string>("BillnumberId")))
            {
                IHashObject bill = new HashObject();
                string vipCardCode = this.PageParams.GetValue<string>("vipcardcode", "");//3.添加的请求（会员卡卡号）
                // Card details are looked up by the vipcardcode page parameter. An unknown card
                // yields null, which leads to the empty bill below.
                bill = helper.GetVipDetail(vipCardCode);//3.添加的请求（根据卡号查出会员卡信息）
                if (bill != null)
                {
                    // Both the recharge amount and the recharge count start at the card's
                    // remaining wash times, formatted with 0 decimals.
                    bill["vipczmoney"] = AppUtils.FormatNumberZeroQty(bill["canwashtimes"], 0);
                    bill["vipczhcs"] = AppUtils.FormatNumberZeroQty(bill["canwashtimes"], 0);
                }
                else
                {//此处的else可有可无
                    bill = new HashObject();
                }
                bill["billdate"] = AppUtils.GetCruDate();
                bill["makebill"] = UserInfo.UserName;
                bill["checke"] = UserInfo.UserID;
                bill["billtype"] = CarpaServer.Common.BillType.QP_VIP_WASHTIME_VCHTYPE;//洗车次数单
                bill["checker"] = "";
                bill["atypeid"] = "0000100003";
                bill["afullname"] = "现    金";
                bill["billnumberid"] = "";

                Context["btnCloseVisible"] = false;
                Context["btnQueryAtypeVisible"] = false;

                //经手人取人员档案默认值 
                if (IfChangeEmployee)
                {
                    // The current user is the default handler. The department and branch come from
                    // that user's records, through this service's own GetDepartment and GetStype,
                    // each of which opens its own connection.
                    bill["etypeid"] = UserInfo.UserID;
                    bill["efullname"] = UserInfo.UserName;

                    IHashObject dpt = GetDepartment(UserInfo.UserID);
                    bill["dtypeid"] = dpt.GetValue<string>("dtypeid");
                    bill["dfullname"] = dpt.GetValue<string>("dfullname");

                    IHashObject stype = GetStype(UserInfo.UserID);
                    bill["stypeid"] = stype.GetValue<string>("typeid");
                    bill["sfullname"] = stype.GetValue<string>("fullname");
                }

                // This runs after the handler defaults, so a stored configuration row for this
                // operator replaces the handler, department and branch set above.
                GetBillConfig(dbHelper, bill);

                // This check comes after GetBillConfig, so when IfSType is false the branch is
                // always "00001", whatever the configuration says.
                if (!SysData.IfSType)
                {
                    //没有开启多店管理的门店限制，则为默认门店
                    bill["stypeid"] = "00001";
                    bill["sfullname"] = "默认分支机构";
                }

                Context["bill"] = bill;

                // GetNewBillcode receives a clone rather than bill itself. Only the returned
                // billcode is written back, and an empty string is used when the result has none.
                IHashObject bill2 = bill.Clone();
                bill["billcode"] = helper.GetNewBillcode(bill2).GetValue<string>("billcode", "");
            }
            else
            {
                IHashObject bill = new HashObject();
                String billNumberId = this.PageParams["BillnumberId"].ToString();
                // An unknown BillnumberId gives an empty bill, so the page still receives a bill
                // object.
                bill = helper.GetBill(billNumberId);
                if (bill == null)
                {
                    bill = new HashObject();
                }
                // The stored money and count are reformatted with 0 decimals, and the total with
                // 2, before display.
                bill["vipczmoney"] = AppUtils.FormatNumberZeroQty(bill["vipczmoney"], 0);
                bill["vipczhcs"] = AppUtils.FormatNumberZeroQty(bill["vipczhcs"], 0);
                bill["totalmoney"] = AppUtils.FormatNumberZero(bill["totalmoney"].ToString(), 2);
                bill["billnumberid"] = billNumberId;
                // Inside this branch BillnumberId is not empty, so ifyearbill is queried unless
                // the parameter is literally "-1".
                bill["ifyearbill"] = this.PageParams.GetValue<string>("BillnumberId", "-1") == "-1" ? "0" : ifyearbill(this.PageParams.GetValue<string>("BillnumberId"));
                Context["bill"] = bill;
                Context["btnCloseVisible"] = true;
                // For an existing bill, the account query button follows the LIMIT_CHECKCOSTPRICE
                // right. For a new bill it is always hidden.
                Context["btnQueryAtypeVisible"] = Limit.LIMIT_CHECKCOSTPRICE;
            }
            // State and incomplete total are computed for both branches from the same BillnumberId
            // and wash-times bill type.
            Context["billstate"] = BillUtils.GetBillState(this.PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(CarpaServer.Common.BillType.QP_VIP_WASHTIME_VCHTYPE));
            Context["billcompletetotal"] = BillUtils.Billincompletetotal(this.PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(CarpaServer.Common.BillType.QP_VIP_WASHTIME_VCHTYPE).ToString());
            }


        }
        /// <summary>
        /// Reads the year-bill flag from billindex and returns "0" when no index row exists.
        /// </summary>
        private String ifyearbill(String billnumberid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                IHashObjectList a = dbHelper.Select("select ifyearbill from billindex where billnumberid=@billnumberid");
                if (a.Count == 0)
                    return "0";
                return a[0]["ifyearbill"].ToString();
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObjectList GetMultAtype(string billnumberid)
        {
            // Delegates entirely to BillUtils.GetMultAtype.
            return BillUtils.GetMultAtype(billnumberid);
        }
        [WebMethod]
        public string GetBillState(string billnumberid)
        {
            // Appending "" turns the state into the string the client expects.
            return BillUtils.GetBillState(billnumberid, 182) + "";
        }
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject QueryVipCard(string vipCardNo, string billDate)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = @"SELECT  a.*,
                                c.PlateNumber,
                                b.DisCountType,
                                d.FullName AS bfullname,
                                d.salezekou as salezekou,
                                d.buyzekou as buyzekou,
                                d.price as price,
                                d.arlimittime as arlimittime,
                                d.paymentltime as paymentltime,
                                b.RepairItemsDiscount,
                                c.ChargingStandardsID,
                                q.FullName AS chargingstandardsname,
                                q.ManHourRate as ri_pricerate,
                                case a.deleted 
                                when 0 then '启用' 
                                when 2 then '停用' 
                                when 3 then '挂失' else '' 
                                end as state,
                                a.deleted 
                                FROM nVipCardSign a
                                LEFT JOIN NVipCardSet b ON a.vipCardTypeId = b.vipCardTypeId
                                LEFT JOIN dbo.QP_RepairAutoInfo c ON a.RATypeID=c.TypeID
                                LEFT JOIN dbo.btype d ON a.BTypeID=d.typeId
                                LEFT JOIN QP_ChargingStandards q ON c.ChargingStandardsID=q.ID";
                string whereStr = string.Empty;//where条件字符串
                if (UserConfig.VipCardBlurSearch)
                {//开启会员卡搜索功能
                    whereStr = "  WHERE a.VipCardCode LIKE @vipCardNo AND a.IsWashTimes=1";
                    // With blur search, the number matches anywhere in VipCardCode. For example,
                    // "123" also finds "A1234".
                    dbHelper.AddParameter("@vipCardNo", "%" + vipCardNo + "%");
                }
                else
                {//不开启会员卡搜索
                    whereStr = "  WHERE a.VipCardCode = @vipCardNo AND a.IsWashTimes=1";
                    // A null card number is sent as an empty string, so exact search cannot match
                    // on null.
                    dbHelper.AddParameter("@vipCardNo", vipCardNo ?? string.Empty);
                }
                string sql1 = sql + whereStr;
                IHashObjectList list = dbHelper.Select(sql1);//根据查询的where条件进行查询
                if (list.Count == 0)
                {//查询的会员卡结果为空
                    HashObject returnResult = new HashObject();
                    returnResult["msg"] = "无效会员卡卡号";
                    return returnResult;
                }
                else if (UserConfig.VipCardBlurSearch && list.Count > 1)
                {//开启会员卡模糊搜索，并且结果不为空

                    HashObject returnResult = new HashObject();
                    returnResult["msg"] = "模糊查找";
                    sql1 = "select value from userconfig where configname='MinCanUseCent'";
                    IHashObjectList aaa = dbHelper.Select(sql1);
                    if (aaa.Count > 0) {
                        // MinCanUseCent comes from userconfig. When that setting is missing, 0 is
                        // returned.
                        returnResult["mincanusecent"] = aaa[0].GetValue<Decimal>("value");
                    }
                    else {
                        returnResult["mincanusecent"] = 0;
                    }
                    return returnResult;

                }
                else
                {
                    IHashObject returnResult = list[0];
                    // A deleted, stopped or lost card (deleted = 1, 2 or 3) returns the card row
                    // with a message, before mincanusecent is read.
                    if (returnResult["deleted"].ToString() == "1")
                    {
                        returnResult["msg"] = "该会员卡已被删除！";
                        return returnResult;
                    }
                    else if (returnResult["deleted"].ToString() == "2")
                    {
                        returnResult["msg"] = "该会员卡已被停用！";
                        return returnResult;
                    }
                    else if (returnResult["deleted"].ToString() == "3")
                    {
                        returnResult["msg"] = "该会员卡已被挂失！";
                        return returnResult;
                    }
                    sql1 = "select value from userconfig where configname='MinCanUseCent'";
                    IHashObjectList bbb = dbHelper.Select(sql1);
                    if (bbb.Count > 0) {
                        returnResult["mincanusecent"] = bbb[0].GetValue<Decimal>("value");
                    }
                    else {
                        returnResult["mincanusecent"] = 0;
                    }
                    return returnResult;
                }
            }
        }

        /// <summary>
        /// Applies the current operator's saved handler, branch and department from
        /// nVipWashCarTimesConfig. With no row, the bill is left unchanged. With a row, all six
        /// fields are overwritten. The names come through left joins, so an ID without a matching
        /// employee, branch or department still produces a row.
        /// </summary>
        private void GetBillConfig(DbHelper dbHelper, IHashObject bill)
        {
            string sql = "select a.etypeid,a.stypeid,a.dtypeid,e.fullname as efullname,s.fullname as sfullname,d.fullname as dfullname from nVipWashCarTimesConfig a left join employee e on a.etypeid=e.typeid left join stype s on a.stypeid=s.typeid left join department d on a.dtypeid=d.typeid where operatorid=@operatorid";
            dbHelper.AddParameter("@operatorid", UserInfo.UserID);
            IHashObjectList list = dbHelper.Select(sql);
            if (list.Count < 1) return;
            IHashObject cfg = list[0];
            bill["etypeid"] = cfg.GetValue<String>("etypeid");
            bill["efullname"] = cfg.GetValue<String>("efullname");

            bill["dtypeid"] = cfg.GetValue<String>("dtypeid");
            bill["dfullname"] = cfg.GetValue<String>("dfullname");

            bill["stypeid"] = cfg.GetValue<String>("stypeid");
            bill["sfullname"] = cfg.GetValue<String>("sfullname");
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            // Note the argument order: dbtype is passed before the search text.
            return BillUtils.QueryBaseInfo(dbtype, usercodeOrfullname);
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject SearchAtype(IHashObject param)
        {
            // 调用共同的计算查询结果的方法，将参数传入，以使方法简单
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The client's param hash is passed unchanged to the shared base-info query.
                return BillUtils.QueryBaseInfo(dbHelper, param);
            }
        }

        [WebMethod]
        [NeedSyncProxy]
        public IHashObject GetAutoPrintInfo(string typeId)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return QPBillUtils.GetAutoPrintInfo(dbHelper, typeId);
            }
        }

        //经手人编号框，失去焦点，重新获取单号(部门、分支机构也可以重新获取单号)
        [WebMethod]
        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            // These two control names always require a new bill code, without any database call.
            // Other controls are decided by BillUtils.
            if (contrlName == "经手人编号" || contrlName == "分支机构编号")
                return true;

            DbHelper dbHelper = AppUtils.CreateDbHelper();
            try
            {
                return BillUtils.IfReGetBillCode(dbHelper, billtype, contrlName);
            }
            finally
            {
                // The connection is released in finally, so it is disposed even when BillUtils
                // throws.
                if (dbHelper != null)
                    dbHelper.Dispose();
            }
        }

        //取得新的单号
        [WebMethod]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                VipAddMoneyTimesHelper helper = new VipAddMoneyTimesHelper(dbHelper);
                // The client sends the current bill, and the helper returns a hash carrying the
                // new billcode.
                return helper.GetNewBillcode(bill);
            }
        }

        //获取经手人默认分支机构和默认部门
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetDepartment(string etypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                VipAddMoneyTimesHelper helper = new VipAddMoneyTimesHelper(dbHelper);
                return helper.GetDepartment(etypeid);
            }
        }

        //获取分支机构
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetStype(string etypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                string sql = "select s.TypeId,s.FullName from stype s inner join employee e on s.TypeId=e.STypeID where s.TypeId<>'00000' and e.typeId=@etypeid";
                dbHelper.AddParameter("@etypeid", etypeid ?? string.Empty);
                // Branch '00000' is excluded. The first matching row is returned, and a null
                // employee ID is sent as an empty string.
                return dbHelper.SelectFirstRow(sql);
            }
        }

        /// <summary>
        /// Rebuilds a blank new bill for the card in the vipcardcode page parameter, not one taken
        /// from data. Handler, department and branch come from data when the handler is remembered
        /// or editable. GetBillConfig then overrides them.
        /// </summary>
        [WebMethod]
        public IHashObject Refresh(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
            VipAddMoneyTimesHelper helper = new VipAddMoneyTimesHelper(dbHelper);
            IHashObject bill = new HashObject();
            string vipCardCode = this.PageParams.GetValue<string>("vipcardcode", "");//3.添加的请求（会员卡卡号）
            bill = helper.GetVipDetail(vipCardCode);//3.添加的请求（根据卡号查出会员卡信息）
            if (bill != null)
            {
                bill["vipczmoney"] = AppUtils.FormatNumberZeroQty(bill["canwashtimes"], 0);
                bill["vipczhcs"] = AppUtils.FormatNumberZeroQty(bill["canwashtimes"], 0);
            }
            else
            {//此处的else可有可无
                bill = new HashObject();
            }

            // Unlike Initialize, this reads BillEditEmployee from UserConfig rather than from the
            // grid configuration.
            bool IfChangeEmployee = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
            if (UserConfig.BillRemStockAndEmployee || IfChangeEmployee)
            {//默认分支机构、默认部门、默认经手人
                bill["etypeid"] = data.GetValue<string>("etypeid");
                bill["efullname"] = data.GetValue<string>("efullname");
                bill["dtypeid"] = data.GetValue<string>("dtypeid");
                bill["dfullname"] = data.GetValue<string>("dfullname");
                bill["stypeid"] = data.GetValue<string>("stypeid");
                bill["sfullname"] = data.GetValue<string>("sfullname");
            }

            GetBillConfig(dbHelper, bill);
            //增删单据默认值配置
            bill["billdate"] = AppUtils.GetCruDate();
            bill["makebill"] = UserInfo.UserName;
            bill["checke"] = UserInfo.UserID;
            bill["billtype"] = CarpaServer.Common.BillType.QP_VIP_WASHTIME_VCHTYPE;//洗车次数单
            // The code is generated before checker, atypeid and billnumberid are set, so the clone
            // passed to GetNewBillcode does not contain them.
            IHashObject bill2 = bill.Clone();
            bill["billcode"] = helper.GetNewBillcode(bill2).GetValue<string>("billcode", "");
            bill["checker"] = "";
            bill["atypeid"] = "0000100003";
            bill["afullname"] = "现    金";
            bill["billnumberid"] = "";

            return bill;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetVipDetail(string vipcardcode)
        {
            IHashObject bill = new HashObject();
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
            VipAddMoneyTimesHelper helper = new VipAddMoneyTimesHelper(dbHelper);
            bill = helper.GetVipDetail(vipcardcode);//3.添加的请求（根据卡号查出会员卡信息）
            // An unknown card returns only a message. A known card is checked for deleted 1, 2 and
            // 3 in that order, then for iswashtimes; the first failing check adds its message to
            // the card row.
            if (bill == null)
            {
                HashObject result = new HashObject();
                result["msg"] = "无效会员卡号或该客户不在您的管辖权限范围内!";
                return result;
            }
            else if (bill["deleted"].ToString() == "1")
            {
                bill["msg"] = "该会员卡已被删除！";
                return bill;
            }
            else if (bill["deleted"].ToString() == "2")
            {
                bill["msg"] = "该会员卡已被停用！";
                return bill;
            }
            else if (bill["deleted"].ToString() == "3")
            {
                bill["msg"] = "该会员卡已被挂失！";
                return bill;
            }
            else if (bill["iswashtimes"].ToString() != "1")
            {   
                bill["msg"] = "该会员卡非洗车次数卡！";
                return bill;
            }
            else
                return bill;
            }
        }



        [WebMethod]
        [NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr,string ntype)
        {
            int returnIfFindTypeId = 0;
            string returnTypeId = "";
            string returnContent = "";

            string sql = "SELECT * FROM OftenExplain";//常用说明
            if (ntype=="com")
            {
                sql = "SELECT * FROM OftenComment";//常用备注
            }
            sql += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                DataTable dt = dbHelper.ExecuteSQL(sql);
                if (dt.Rows.Count == 1)
                {
                    returnIfFindTypeId = 1;
                    returnTypeId = dt.Rows[0]["id"].ToString();
                    returnContent = dt.Rows[0]["content"].ToString();
                }
                else if (dt.Rows.Count == 0)
                {
                    returnIfFindTypeId = 0;
                    returnTypeId = "";
                    returnContent = "";
                }
                else
                {
                    returnIfFindTypeId = 2;
                    returnTypeId = "";
                    returnContent = "";
                }
            }
            return new object[] { returnIfFindTypeId, returnTypeId, returnContent };
        }

        [WebMethod]
        public IHashObjectList SaveData(IHashObject obj)
        {
            // An empty billnumberid becomes -1, the value this page uses for a bill that does not
            // exist yet.
            if (string.IsNullOrEmpty(obj.GetValue<string>("billnumberid"))) obj["billnumberid"] = -1;
            // details is cleared, and the card code is copied to vipcardno, before the bill is
            // passed on to be posted.
            obj["details"] = null;
            obj["vipcardno"] = obj["vipcardcode"];

            CarpaServer.Vch.PassVchWashCarTimesBill n = new CarpaServer.Vch.PassVchWashCarTimesBill();
            // The posting class's result list is returned to the client unchanged.
            return n.Pass(obj);
        }
    }
}
