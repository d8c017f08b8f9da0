/*
 * Serves the car wash bill page. Initialize builds the header with GetBill and the employee list
 * with GetDetailBill. Both are keyed by the BillnumberId page parameter, where -1 marks a new bill
 * and any other value an existing one. Initialize then sets page flags from that choice and from
 * grid and user config. The Ajax methods answer lookups made while editing: member card status and
 * price, departments, payment accounts, work group employees, bill codes and stored explanations.
 * SaveData passes the edited bill to PassVchCarWashBill, and Refresh rebuilds the header from the
 * same parameters. Each method opens and disposes its own DbHelper.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.Common;
using Ajax = Galbenia.Web.Ajax;
namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class carWashBillService : PageService
    {
        /// <summary>
        /// Order matters here. GetBill must run before the red-word check reads bill["redword"].
        /// GridReadOnly must be set in Context before BalanceProcess reads it back.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            IHashObject bill = GetBill(base.PageParams);
            bill["EtypeDetail"] = GetDetailBill(base.PageParams);
            bill["billtype"] = BillType.QP_WX_WASH_VCHTYPE;
            Context["obj"] = bill;
            HashObject gridconfigs = CarpaServer.Vch.BillControlUtils.GetGridConfig();
            //新建时设置默认保存权限除本操作员单据外不可修改
            if (PageParams.GetValue<int>("BillnumberId", -1) == -1)
            {
                // A new bill takes its save permission from the car wash limit and its NoBillCode
                // flag from the NoBillCode grid config entry.
                Context["VaildataSave"] = Limit.LIMIT_QP_CARWASH;
                Context["NoBillCode"] = CarpaServer.Vch.BillControlUtils.GetGridConfigBool(gridconfigs, "NoBillCode", "1", false);
            }
            else
            {
                // An existing bill never carries the save permission. The expression below is
                // always true in this branch, because the branch only runs when BillnumberId is
                // not -1.
                Context["VaildataSave"] = false;
                Context["NoBillCode"] = (PageParams.GetValue<int>("BillnumberId", -1) == -1) ? false : true;
            }
            string redword = ""; string redwordColor = "";
            // The red-word status applies only to existing bills. A redword of "1" gives blue, "2"
            // gives red, and any other value leaves the colour empty.
            if (PageParams.GetValue<int>("BillnumberId", -1) != -1)
            {
                if (Convert.ToString(bill["redword"]) == "1")
                {
                    redword = "已被红字反冲！"; redwordColor = "blue";
                }
                if (Convert.ToString(bill["redword"]) == "2")
                {
                    redword = "红字反冲单！"; redwordColor = "red";
                }
            }
            Context["RedWord"] = "";//不加红字控件
            Context["RedWordColor"] = redwordColor;

            using (DbHelper db = AppUtils.CreateDbHelper())
            {//用于判断是否草稿单
                // GridReadOnly is 0 for a draft bill and 1 otherwise. The bill id is taken from
                // the page parameters through the utils helper.
                Context["GridReadOnly"] = CarpaServer.Vch.BillUtils.IfDraftBill(db, BillsHelper.UtilsHelper.GetBillnumberId(PageParams), 179) ? 0 : 1;
            }
            // Balance processing is offered only for a non-draft bill when QPVer is "4" or "2".
            // For example, a draft bill with QPVer "4" gets false.
            Context["BalanceProcess"] = Context["GridReadOnly"].ToString() == "1" && (AppUtils.QPVer == "4" || AppUtils.QPVer == "2");

            //打印单据
            if (PageParams.GetValue<int>("BillnumberId", -1) != -1)
            {
                // An existing bill can always be printed. A new bill shows the button only when
                // the PrintOrder grid config check returns false.
                Context["btnPrintOrder"] = true;
            }
            else
            {
                Context["btnPrintOrder"] = !CarpaServer.Vch.BillControlUtils.GetGridConfigBool(gridconfigs, "PrintOrder", "1", true);
            }

            // The raw printorder entry is passed through unchanged, with "0" when the grid config
            // has no such key.
            Context["PrintOrder"] = gridconfigs.ContainsKey("printorder") ? gridconfigs["printorder"] : "0";
            //是否是漏单员监管
            Context["IfNeedsDtype"] = CarpaServer.Vch.BillControlUtils.GetGridConfigBool(gridconfigs, "BillNeedDepartment", "1", false);

            // IsReadOnly is true and IsVisible false for an existing bill, and the reverse for a
            // new one.
            Context["IsReadOnly"] = (PageParams.GetValue<int>("BillnumberId", -1) == -1) ? false : true;
            Context["IsVisible"] = PageParams.GetValue<int>("BillnumberId", -1) == -1;//添加隐藏属性
            // The account query button needs both an existing bill and the cost-price permission.
            Context["btnQueryAtypeVisible"] = PageParams.GetValue<int>("BillnumberId", -1) != -1 && Limit.LIMIT_CHECKCOSTPRICE;//添加权限
            //状态
            Context["billstate"] = CarpaServer.Vch.BillUtils.GetBillState(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(BillType.QP_WX_WASH_VCHTYPE));
            Context["billcompletetotal"] = CarpaServer.Vch.BillUtils.Billincompletetotal(PageParams.GetValue<string>("BillnumberId"), Convert.ToInt32(BillType.QP_WX_WASH_VCHTYPE).ToString());
            //经手人
            Context["IfChangeEmployee"] = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
            // For an existing bill the employee may always be changed, overriding the user config
            // check just above.
            if (PageParams.GetValue<int>("BillnumberId", -1) != -1)
            {
                Context["IfChangeEmployee"] = true;
            }
            // The facusvip value names a control, chosen by the VipCardBlurSearch user setting.
            if (UserConfig.VipCardBlurSearch)
            {
                Context["facusvip"] = "VipCardSeletor";
            }
            else
            {
                Context["facusvip"] = "vipcard";
            }
        }


        /// <summary>
        /// 根据billnumberid修改多名操作员信息
        /// </summary>
        /// <param name="billnumberid"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObjectList GetMultAtype(string billnumberid)
        {
            return CarpaServer.Vch.BillUtils.GetMultAtype(billnumberid);
        }
        /// <summary>
        /// 根据经手人编号得到所属部门和分支机构
        /// </summary>
        /// <param name="etypeid"></param>
        /// <returns></returns>
        [Ajax.NeedSyncProxy]
        [Ajax.WebMethod]
        public IHashObject GetDepartmentAndStype(string etypeid)
        {
            return CarpaServer.Vch.NoGridBillHelper.GetDepartmentAndStype(etypeid);
        }
        /// <summary>
        /// 加载编辑单据，获取数据库中单据信息
        /// </summary>
        /// <param name="billnumberId"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        public IHashObject LoadBill(int billnumberId)
        {

            // Returns the bill index as BillUtils loads it, without the employee list that
            // Initialize adds.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {

                IHashObject bill = CarpaServer.Vch.BillUtils.LoadBillIndex(db, billnumberId);
                return bill;
            }


        }
        /// <summary>
        /// 单据表头
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public IHashObject GetBill(IHashObject obj)
        {
            // Builds the header as a HashObject. An existing bill is copied from the first row of
            // the QP_web_CarWashBill procedure, called with the user id and bill id. A new bill
            // gets defaults for the current user and date plus a fresh bill code. The outer db is
            // used only by the bill-code helper in the new-bill branch.
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                DataTable dt = null;
                IHashObject bill = new HashObject();
                if (obj.GetValue<int>("BillnumberId", -1) != -1)
                {
                    using (Galbenia.Web.Script.DbHelper sqldb = AppUtils.CreateDbHelper())
                    {
                        dt = sqldb.ExecuteProcedure("QP_web_CarWashBill", new object[] { UserInfo.UserID, obj["BillnumberId"] });
                    }

                    // Only the first row is read. A result with no rows leaves the header empty,
                    // because the default block below runs only for a new bill or a null table.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        #region 单据
                        bill["vipcardid"] = dt.Rows[0]["VipCardID"];
                        bill["billnumberid"] = dt.Rows[0]["billnumberid"];
                        //制单人
                        bill["checke"] = dt.Rows[0]["Checke"];
                        bill["checkeName"] = dt.Rows[0]["CheckeName"];
                        bill["billdate"] = dt.Rows[0]["BillDate"];
                        bill["billcode"] = dt.Rows[0]["BillCode"];
                        bill["billtype"] = dt.Rows[0]["BillType"];
                        bill["redword"] = dt.Rows[0]["redword"];
                        bill["dtypeid"] = dt.Rows[0]["dtypeid"];
                        bill["dfullname"] = dt.Rows[0]["dfullname"];
                        bill["ratypeid"] = dt.Rows[0]["RATypeID"];
                        // rafullname carries the plate number, not a name column.
                        bill["rafullname"] = dt.Rows[0]["PlateNumber"];
                        bill["btypeid"] = dt.Rows[0]["btypeid"];
                        bill["bfullname"] = dt.Rows[0]["bfullname"];
                        //会员卡号
                        bill["vipcardcode"] = dt.Rows[0]["VipCardCode"];
                        bill["czyemoney"] = dt.Rows[0]["czyemoney"];
                        bill["CanWashTimes"] = dt.Rows[0]["CanWashTimes"];
                        // The key is spelled CarWashPirce here and in the defaults, so anything
                        // reading it must use that spelling.
                        bill["CarWashPirce"] = dt.Rows[0]["CarWashPrice"];
                        bill["explain"] = dt.Rows[0]["explain"];
                        //备注
                        bill["comment"] = dt.Rows[0]["comment"];
                        bill["etypeid"] = dt.Rows[0]["etypeid"];
                        bill["efullname"] = dt.Rows[0]["efullname"];
                        //支付方式
                        bill["atypeid"] = dt.Rows[0]["atypeid"];
                        bill["afullname"] = dt.Rows[0]["afullname"];
                        bill["stypeid"] = dt.Rows[0]["stypeid"];
                        bill["sfullname"] = dt.Rows[0]["sfullname"];
                        //金额
                        bill["totalmoney"] = dt.Rows[0]["TotalMoney"];
                        bill["totalinmoney"] = dt.Rows[0]["TotalInMoney"];
                        #endregion
                    }
                }

                // This runs for a new bill, and for an existing bill only when the procedure
                // returned no table at all.
                if (obj.GetValue<int>("BillnumberId", -1) == -1 || dt == null)
                {
                    bill["checkeName"] = UserInfo.UserName;
                    bill["checke"] = UserInfo.UserID;
                    bill["billdate"] = DateTime.Now.ToString("yyyy-MM-dd");
                    bill["billnumberid"] = -1;
                    // This code is passed to the helper inside the clone, then replaced by the
                    // code the helper returns.
                    bill["billcode"] = GetBillCode();
                    bill["billtype"] = "179";
                    bill["dtypeid"] = "";
                    bill["dfullname"] = "";
                    bill["ratypeid"] = "";
                    bill["platenumber"] = "";
                    bill["btypeid"] = "";
                    bill["bfullname"] = "";
                    bill["vipcardcode"] = "";
                    bill["czyemoney"] = "";
                    bill["IsWashTimes"] = "";
                    bill["CarWashPirce"] = "";
                    bill["explain"] = "";
                    bill["comment"] = "";
                    bill["atypeid"] = "0000100003";
                    bill["afullname"] = "现    金";
                    bill["Preference"] = "";
                    bill["TotalInmoney"] = "";
                    QP.Nvip.VipAddMoneyTimesHelper vipHelper = new CarpaServer.QP.Nvip.VipAddMoneyTimesHelper(db);
                    //业务员及分支机构设置
                    if (UserConfig.BillEditEmployee && UserInfo.UserID != "00001")
                    {
                        bill["etypeid"] = UserInfo.UserID;
                        bill["efullname"] = UserInfo.UserName;
                        bill["dtypeid"] = UserInfo.DepartmentID;
                        bill["dfullname"] = UserInfo.DepartmentName;
                        bill["stypeid"] = UserInfo.StypeID;
                        bill["sfullname"] = UserInfo.SFullName;
                    }
                    else
                    {
                        // With IfSType on, the branch stays empty; without it, the user's own
                        // branch is used.
                        if (SysData.IfSType)
                        {
                            bill["stypeid"] = "";
                            bill["sfullname"] = "";
                        }
                        else
                        {
                            bill["stypeid"] = UserInfo.StypeID;
                            bill["sfullname"] = UserInfo.SFullName;
                        }
                    }
                    // The helper receives bill.Clone(). Its billcode result, or an empty string
                    // when it has none, becomes the bill code.
                    IHashObject billInfo = bill.Clone();
                    bill["billcode"] = vipHelper.GetNewBillcode(billInfo).GetValue<string>("billcode", "");
                }

                return bill;
            }
        }
        /// <summary>
        /// 单据表身
        /// </summary>
        /// <returns></returns>
        public IHashObjectList GetDetailBill(IHashObject obj)
        {
            // Returns one entry per employee recorded on an existing bill, joining BILLINDEX,
            // QP_WashCarBill and employee. A new bill, or an existing one with no matching rows,
            // gives an empty list.
            IHashObject bill = new HashObject();
            DataTable dt = null;
            IHashObjectList HobjList = new HashObjectList();
            if (obj.GetValue<int>("BillnumberId", -1) != -1)
            {
                using (Galbenia.Web.Script.DbHelper sqldb = AppUtils.CreateDbHelper())
                {
                    StringBuilder strb = new StringBuilder();
                    strb.Append(" SELECT B.ETypeID,usercode,fullname  FROM  BILLINDEX  A ");
                    strb.Append(" INNER JOIN QP_WashCarBill B ON A.billnumberid=B.billnumberid  ");
                    strb.Append(" INNER JOIN employee E ON B.ETypeID=E.typeid ");
                    // The id is read as an int before being concatenated, so only its digits reach
                    // the SQL text.
                    strb.Append("  WHERE B.billnumberid=" + obj.GetValue<int>("BillnumberId", -1));
                    dt = sqldb.ExecuteSQL(strb.ToString());
                }
                if (dt != null && dt.Rows.Count > 0)
                {

                    #region 单据
                    bill = null;
                    foreach (DataRow dr in dt.Rows)
                    {
                        bill = new HashObject();
                        #region 单据
                        bill["etypeid"] = dr["etypeid"];
                        bill["usercode"] = dr["usercode"];
                        bill["fullname"] = dr["fullname"];
                        bill["typeid"] = dr["etypeid"];
                        HobjList.Add(bill);
                        #endregion

                    };
                    #endregion

                }
            }
            return HobjList;
        }

        /// <summary>
        /// Looks up base info from the typed code or name. BillUtils takes dbtype as its first
        /// argument, the reverse of this method's order.
        /// </summary>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            return CarpaServer.Vch.BillUtils.QueryBaseInfo(dbtype, usercodeOrfullname);
        }

        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetAutoPrintInfo(string typeId)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                return QPBillUtils.GetAutoPrintInfo(db, typeId);
            }
        }
        /// <summary>
        /// 获取会员状态
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetRepairAutoInfo(IHashObject obj)
        {
            // Resolves a member card for the bill date and reports the outcome in deleted. It
            // holds the card's own deleted value when the card exists. It is -1 when no card has
            // the code, -2 when cardcode is missing or empty, and -3 when the card is undeleted
            // but fails the validity query. For example, an expired undeleted card gets 0 from the
            // first query and -3 afterwards.
            IHashObject bill = new HashObject();
            DataRow dr = null;
            StringBuilder sb = new StringBuilder();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                if (obj.ContainsKey("cardcode"))
                {
                    string cardcode = Convert.ToString(obj["cardcode"]);
                    string billdate = Convert.ToString(obj["billdate"]);
                    // The first query only checks that the code exists and returns its deleted
                    // flag, id and pword; it filters on neither deleted nor date.
                    sb.Append(" SELECT VipCardID,deleted,pword FROM nVipCardSign WHERE  VipCardCode =@cardcode");
                    db.AddParameter("@cardcode", cardcode);
                    dr = db.ExecuteFirstRowSQL(sb.ToString());
                    if (dr != null)
                    {
                        bill["deleted"] = dr["deleted"];
                        bill["vipcardid"] = dr["VipCardID"];
                        bill["pword"] = dr["pword"];
                    }
                    else
                        bill["deleted"] = -1;
                    // The builder is emptied so the second query starts from fresh text while the
                    // same DbHelper is reused.
                    sb.Remove(0, sb.Length);//清空

                    sb.Append(" SELECT A.VipCardID,A.RATypeID,B.PlateNumber,A.BTypeID, C.fullname as Bfullname,A.IsCZ,");
                    sb.Append(" A.VipCardCode, A.ljczmoney,A.czyemoney, A.IsWashTimes, A.CanWashTimes,A.CarWashPrice  ");
                    sb.Append(" FROM  nVipCardSign A ");
                    sb.Append(" LEFT JOIN QP_RepairAutoInfo B  ON A.RATypeID=B.TypeID ");
                    sb.Append(" LEFT JOIN btype C ON  C.typeid=A.BTypeID ");
                    sb.Append(" where A.VipCardCode=@vipcardcode and A.deleted=0 ");
                    // The day difference from billdate to enddate must be zero or more, so a card
                    // ending on the bill date still matches.
                    sb.Append(" AND DATEDIFF(Day,@billdate,A.enddate)>=0 ");
                    db.AddParameter("@vipcardcode", cardcode);
                    db.AddParameter("@billdate", billdate);
                    dr = null;
                    dr = db.ExecuteFirstRowSQL(sb.ToString());
                }
            }
            // An absent or empty cardcode overrides the -1 set when the empty code was looked up.
            if (obj.GetValue<string>("cardcode", "") == "")
                bill["deleted"] = -2;
            // Only an undeleted card that failed the validity query becomes -3; -1, -2 and deleted
            // cards keep their values.
            if (bill.GetValue<int>("deleted", 0) == 0 && dr == null)
                bill["deleted"] = -3;
            if (dr != null)
            {
                bill["vipcardid"] = dr["vipcardid"];
                bill["vipcardcode"] = dr["vipcardcode"];
                bill["ratypeid"] = dr["ratypeid"];
                bill["platenumber"] = dr["platenumber"];
                bill["bfullname"] = dr["bfullname"];
                bill["btypeid"] = dr["btypeid"];
                bill["czyemoney"] = dr["czyemoney"];
                bill["isWashTimes"] = dr["isWashTimes"];
                bill["canwashtimes"] = dr["canWashTimes"];
                bill["carwashprice"] = dr["carwashprice"];
                bill["iscz"] = dr["IsCZ"];

                // A positive wash count, read under canWashTimes, makes the wash free and clears
                // the payment account. Otherwise the card's price stands, and payment goes to the
                // stored-value account when IsCZ is 1, or to cash. For example, 3 remaining washes
                // give price "0"; 0 washes with IsCZ 1 give the card price and the stored-value
                // account.
                if (bill.GetValue<int>("canWashTimes", 0) > 0)
                {
                    bill["carwashprice"] = "0";
                    bill["atypeid"] = "";
                    bill["afullname"] = "";
                }
                else
                {
                    if (bill.GetValue<int>("IsCZ", 0) == 1)//判断是否是储值消费
                    {
                        bill["carwashprice"] = dr["carwashprice"];
                        bill["atypeid"] = "0000200005";
                        bill["afullname"] = "『会员储值』";
                    }
                    else
                    {
                        bill["carwashprice"] = dr["carwashprice"];
                        bill["atypeid"] = "0000100003";
                        bill["afullname"] = "现    金";
                    }
                }

            }
            return bill;
        }

        /// <summary>
        /// 检查经手人编号是否正确
        /// </summary>
        /// <param name="obj">经手人编号</param>
        /// <returns></returns>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetDepartment(IHashObject obj)
        {
            // Finds a leaf, undeleted department whose usercode equals the value sent as etypeid,
            // and returns its typeid, usercode and fullname. A missing etypeid key or no match
            // gives an empty object.
            IHashObject bill = new HashObject();
            DataRow dr = null;
            if (obj.ContainsKey("etypeid"))
            {
                string etypeid = Convert.ToString(obj["etypeid"]);
                StringBuilder strsql = new StringBuilder();
                strsql.Append(" SELECT typeid,usercode,fullname ");
                strsql.Append(" FROM Department ");
                strsql.Append(" where (usercode=@etypeid OR usercode=@etypeid)");
                strsql.Append(" and sonnum=0 and deleted=0");
                using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
                {
                    db.AddParameter("@etypeid", etypeid);
                    dr = db.ExecuteFirstRowSQL(strsql.ToString());
                }
            }
            if (dr != null)
            {
                bill["typeid"] = dr["typeid"];
                bill["usercode"] = dr["usercode"];
                bill["fullname"] = dr["fullname"];
            }
            return bill;
        }

        /// <summary>
        /// Returns an empty code unless the IfBillCode user setting is on. In that case BillUtils
        /// builds one for bill type 179 from today's month and day.
        /// </summary>
        public string GetBillCode()
        {
            string billcode = "";
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                if (UserConfig.IfBillCode)
                    billcode = CarpaServer.Vch.BillUtils.GetBillCode(db, 179,Convert.ToString(DateTime.Now.Month), Convert.ToString(DateTime.Now.Day), AppUtils.CheckBillInfo(179, 2, 1));
            }
            return billcode;
        }

        [Ajax.WebMethod]
        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            // These two control names always ask for a new code without consulting the database.
            if (contrlName == "经手人编号" || contrlName == "分支机构编号")
                return true;
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                return CarpaServer.Vch.BillUtils.IfReGetBillCode(db, billtype, contrlName);
            }
        }

        /// <summary>
        /// This is the same helper GetBill uses for a new bill, here applied to the bill the page
        /// sends.
        /// </summary>
        [Ajax.WebMethod]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                QP.Nvip.VipAddMoneyTimesHelper vipHelper = new CarpaServer.QP.Nvip.VipAddMoneyTimesHelper(db);
                return vipHelper.GetNewBillcode(bill);
            }
        }
        /// <summary>
        /// 修改多操作员
        /// </summary>
        /// <param names="obj"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        public DataTable Getemployee(HashObject obj)
        {
            // Lists the leaf, undeleted employees in work group obj["id"]. typeid is also returned
            // as etypeid, so rows have the same fields as the list GetDetailBill builds.
            DataTable dt = null;
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                db.AddParameter("@id", Convert.ToString(obj["id"]));
                dt = db.ExecuteSQL("SELECT typeid as etypeid,typeid,usercode,fullname FROM employee E  INNER JOIN QP_WorkGroup_Person Q ON E.typeid=Q.ETypeID WHERE Q.WorkGroupID=@id and E.sonnum=0 and E.deleted=0");
            }
            return dt;
        }

        /// <summary>
        /// 获取客户信息
        /// </summary>
        /// <param name="vipcardcode"></param>
        /// <param name="billdate"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetVipDetail(string vipcardcode, string billdate)
        {
            // Card details for the bill date come from BillUtils.QueryVipCard, and the DbHelper is
            // disposed once it returns.
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                return CarpaServer.Vch.BillUtils.QueryVipCard(db, vipcardcode, billdate);
            }
        }
        #region 保存方法
        /// <summary>
        /// 保存单据方法
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        public IHashObjectList SaveData(IHashObject obj)
        {
            // A missing or empty billnumberid is stored as -1, the same new-bill marker used
            // throughout this page.
            if (string.IsNullOrEmpty(obj.GetValue<string>("billnumberid")))
                obj["billnumberid"] = -1;
            // details is cleared and vipcardno is copied from vipcardcode before the bill goes to
            // PassVchCarWashBill.Pass, whose result list is returned unchanged.
            obj["details"] = null;
            obj["vipcardno"] = obj["vipcardcode"];
            CarpaServer.Vch.PassVchCarWashBill ass = new CarpaServer.Vch.PassVchCarWashBill();
            return ass.Pass(obj);
        }
        #endregion


        [Ajax.WebMethod]
        [Ajax.NeedSyncProxy]
        public IHashObject GetAtype(string usercode)
        {
            // Resolves a payment account by usercode through QP_web_getAtype with the user id. It
            // returns the first row's typeid and fullname, or an empty object when there is no
            // row.
            IHashObject bill = new HashObject();
            DataTable dt = null;
            using (Galbenia.Web.Script.DbHelper sqldb = AppUtils.CreateDbHelper())
            {
                dt = sqldb.ExecuteProcedure("QP_web_getAtype", new object[] { UserInfo.UserID, usercode });
            }
            if (dt != null && dt.Rows.Count > 0)
            {
                bill["atypeid"] = dt.Rows[0]["typeid"];
                bill["afullname"] = dt.Rows[0]["fullname"];
            }
            return bill;
        }
        #region 界面
        /// <summary>
        /// 退出时刷新
        /// </summary>
        /// <param name="bill"></param>
        /// <returns></returns>
        [Ajax.WebMethod]
        public IHashObject Refresh(HashObject bill)
        {
            // Rebuilds the header from the page parameters, as Initialize does, then passes both
            // the page's bill and the rebuilt header to NoGridBillHelper.SaveAtypeAndEtype before
            // returning the header.
            IHashObject result = GetBill(base.PageParams);
            CarpaServer.Vch.NoGridBillHelper.SaveAtypeAndEtype(bill, result);
            return result;
        }

        /// <summary>
        /// 查询符合条件的常用说明或备注
        /// </summary>
        /// <param name="filterStr">过滤条件</param>
        /// <param name="ntype">常用类型</param>
        /// <returns></returns>
        [Ajax.WebMethod,Ajax.NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            // Returns {status, id, content}. Status is 1, with the row's id and content, when
            // exactly one row matches; 0 when none matches; and 2 when several match, the last two
            // cases with empty strings. ntype "com" searches OftenComment, and any other value
            // searches OftenExplain. For example, a filter matching three rows gives {2, "", ""}.
            int iex = 0;
            string strID = "";
            string strContent = "";
            string strKey = "SELECT * FROM OftenExplain";
            if (ntype == "com")
            { 
                strKey = "SELECT * FROM OftenComment";
            }
            strKey += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";
            using (Galbenia.Web.Script.DbHelper db = AppUtils.CreateDbHelper())
            {
                // One parameter, transformed by GetDoubleLikeStr, is matched against both UserCode
                // and Content.
                db.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                System.Data.DataTable dt = db.ExecuteSQL(strKey);
                if (dt.Rows.Count == 1)
                {
                    iex = 1;
                    strID = dt.Rows[0]["id"].ToString();
                    strContent = dt.Rows[0]["content"].ToString();
                }
                else if (dt.Rows.Count == 0)
                {
                    iex = 0;
                    strID = "";
                    strContent = "";

                }
                else
                {
                    iex = 2;
                    strID = "";
                    strContent = "";

                }
            }
            object[] resultObj = { iex, strID, strContent };
            return resultObj;
        }
        #endregion

    }
}
