/*
 * Serves the backing-out bill page. Initialize copies configuration flags into Context and decides
 * whether the grid is read-only. It then loads the bill header: a blank new one when BillnumberId
 * is empty, otherwise the stored bill from a joined query. The web methods look up common
 * explanations or comments, base records, departments, bill codes and auto-print settings.
 * SaveData fills in blank ids before handing the header to PassVchBackingOutBill.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using CarpaServer.BillsHelper;
using CarpaServer.Common;
using CarpaServer.QP.Nvip;
using CarpaServer.Vch;
using System;
using System.Data;
using System.Linq;

namespace CarpaServer.QP.Vch
{
    [NeedLogin]
    public class BackingOutBillService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            Context["IfNeedsDtype"] = UserConfig.BillNeedDepartment;
            Context["NoBillCode"] = UserConfig.NoBillCode;
            Context["btnPrintOrder"] = !UserConfig.PrintOrder;
            Context["PrintOrder"] = UserConfig.PrintOrder ? 1 : 0;
            Context["PrintDraft"] = UserConfig.PrintDraft ? 1 : 0;
            // User "00001" never gets employee editing, whatever the configuration says.
            Context["IfChangeEmployee"] = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";

            //表格是否可编辑
            int GridReadOnly = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A draft bill gets an editable grid (0). Any other bill gets a read-only grid
                // (1).
                GridReadOnly = (BillUtils.IfDraftBill(dbHelper, UtilsHelper.GetBillnumberId(PageParams), 192)) ? 0 : 1;
            }

            // IsReadOnly=1 forces read-only even for a draft bill.
            if (PageParams.GetValue<string>("IsReadOnly") == "1")
                GridReadOnly = 1;

            Context["GridReadOnly"] = GridReadOnly;

            // Normally btnPrintOrder is the inverse of PrintOrder. A read-only bill shows it
            // whenever PrintOrder is on.
            if (GridReadOnly == 1 && UserConfig.PrintOrder)
            {
                Context["btnPrintOrder"] = true;
            }

            Context["BUSTypeList"] = NoGridBillHelper.GetBUSTypeList();
            Context["bill"] = GetBill(PageParams);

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

        //得到所有单据头
        private IHashObject GetBill(IHashObject pageParams)
        {
            // A missing or empty BillnumberId means a new bill.
            if (string.IsNullOrEmpty(pageParams.GetValue<string>("BillnumberId")))
            {
                return GetNewBill();
            }
            else
            {
                return GetOldBill(pageParams.GetValue<string>("BillnumberId"));
            }
        }

        //点击按钮新开
        [WebMethod]
        public IHashObject Refresh(HashObject bill)
        {
            // A fresh header is built first, then the helper receives both the posted bill and the
            // new header.
            IHashObject billInfo = GetNewBill();
            NoGridBillHelper.SaveAtypeAndEtype(bill, billInfo);
            return billInfo;
        }

        [WebMethod]
        [NeedSyncProxy]
        public object[] SearchExpOrCom(string filterStr, string ntype)
        {
            int status = 0;
            string typeid = "";
            string content = "";

            // An ntype of "com" searches OftenComment. Any other value searches OftenExplain.
            string sql = "SELECT * FROM OftenExplain";
            if (ntype == "com")
            {
                sql = "SELECT * FROM OftenComment";
            }
            // The one parameter matches either the user code or the content.
            sql += " WHERE UserCode LIKE @filterStr OR Content LIKE @filterStr";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@filterStr", AppUtils.GetDoubleLikeStr(filterStr));
                DataTable dt = dbHelper.ExecuteSQL(sql);

                // The status encodes the match count: 1 for exactly one row, with id and content;
                // 0 for none; 2 for several. For example, three matches return {2, "", ""}.
                if (dt.Rows.Count == 1)
                {
                    status = 1;
                    typeid = dt.Rows[0]["id"].ToString();
                    content = dt.Rows[0]["content"].ToString();
                }
                else if (dt.Rows.Count == 0)
                {
                    status = 0;
                    typeid = "";
                    content = "";
                }
                else
                {
                    status = 2;
                    typeid = "";
                    content = "";
                }
            }

            return new object[] { status, typeid, content };
        }

        //创建新的单据，初始化表头信息
        private IHashObject GetNewBill()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                VipAddMoneyTimesHelper vipHelper = new VipAddMoneyTimesHelper(dbHelper);
                // This uses the same rule as IfChangeEmployee in Initialize.
                bool ifEditEmployee = UserConfig.BillEditEmployee && UserInfo.UserID != "00001";
                IHashObject hash = new HashObject();

                hash["billnumberid"] = -1;
                hash["billdate"] = AppUtils.GetCruDate();
                hash["makebill"] = UserInfo.UserName;
                hash["checke"] = UserInfo.UserName;
                hash["billtype"] = BillType.QP_BACKINGOUT_VCHTYPE;
                hash["billnumberid"] = "";
                hash["backingoutstate"] = 0;
                hash["receptiondate"] = DateTime.Now;
                hash["dateday"] = AppUtils.GetCruDate();
                hash["datetime"] = DateTime.Now.ToString("HH:mm:ss");
                // With employee editing on, the current user becomes the employee. The department
                // and branch come from that user's lookup record.
                if (ifEditEmployee)
                {
                    hash["etypeid"] = UserInfo.UserID;
                    hash["efullname"] = UserInfo.UserName;
                    IHashObject item = vipHelper.GetDepartment(UserInfo.UserID);

                    hash["dtypeid"] = item.GetValue<string>("dtypeid");
                    hash["dfullname"] = item.GetValue<string>("dfullname");
                    hash["stypeid"] = item.GetValue<string>("stypeid");
                    hash["sfullname"] = item.GetValue<string>("sfullname");
                }
                else
                {
                    hash["stypeid"] = "";
                    hash["sfullname"] = "";
                }

                // When branches are not in use, the branch is always forced to 00001, overriding
                // the values set above.
                if (!SysData.IfSType)
                {
                    hash["stypeid"] = "00001";
                    hash["sfullname"] = "默认分支机构";
                }

                // The bill code is derived from a copy of the header fields set so far.
                IHashObject billnumberInfo = hash.Clone();
                hash["billcode"] = BillUtils.GetBillCode(dbHelper, billnumberInfo);

                return hash;
            }
        }

        [WebMethod]
        public IHashObject GetOldBill(string billnumberid)
        {
            // Every table is inner-joined. A bill with no matching row in any one of them, such as
            // QP_RepairAutoInfo, yields no row. A stored backtypeid of '0' comes back as null.
            string sql = @"select bi.billnumberid,bi.billcode,bi.billdate,bi.btypeid,bi.etypeid,bi.stypeid,bi.dtypeid,bi.comment,bi.explain,e1.fullname as checke, bi.billtype,bi.billnumberid,bi.tel,
		                        ext.oil,bi.linktel,ext.sendperson,ext.receptiondate,ext.ratypeid,case when ext.backtypeid='0' then null else ext.backtypeid end as backtypeid,ext.mileage,
		                        bill.backingoutreason,bill.backingoutcheck,bill.backingoutresult,bill.backingoutstate,
		                        b.fullname as bfullname,
		                        e.fullname as efullname,
		                        s.fullname as sfullname,
		                        d.fullname as dfullname,
                                ra.platenumber as rafullname
                            from 
                            billindex bi,
                            Billindex_CarRepair ext,
                            Qp_BackingOut_Bill bill,
                            btype b,
                            employee e,
                            department d,
                            stype s,
                            QP_RepairAutoInfo  ra,
                            employee e1
                            where
                             b.typeid = bi.btypeid and e.typeid=bi.etypeid and s.typeid=bi.stypeid and d.typeid=bi.dtypeid and ext.ratypeid=ra.typeid
	                         AND   bi.billnumberid=ext.billnumberid and bi.billnumberid=bill.billnumberid and bi.billnumberid=@billnumberid AND bi.checke=e1.typeid";

            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", billnumberid);
                DataRow row = dbHelper.ExecuteFirstRowSQL(sql);
                IHashObject retHash = NoGridBillHelper.ConvertHashFromRow(row);

                return retHash;
            }
        }

        [NeedSyncProxy]
        [WebMethod]
        public IHashObject GetDepartmentAndStype(string etypeid)
        {
            return NoGridBillHelper.GetDepartmentAndStype(etypeid);
        }

        //查询用户
        [NeedSyncProxy]
        [WebMethod]
        public IHashObject Search(string usercodeOrfullname, string dbtype)
        {
            return BillUtils.QueryBaseInfo(dbtype, usercodeOrfullname);
        }

        //是否需要重新新开单据编号
        [WebMethod]
        public bool IfReGetBillCode(int billtype, string contrlName)
        {
            // With branches enabled, a change to the branch code control always needs a new code,
            // without querying the database.
            if (contrlName == "分支机构编号" && SysData.IfSType)
                return true;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BillUtils.IfReGetBillCode(dbHelper, billtype, contrlName);
            }
        }
        //根据单据信息取新的单据编号
        [WebMethod]
        public IHashObject GetNewBillCode(HashObject bill)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return NoGridBillHelper.GetNewBillcode(bill);
            }
        }

        //单是取到的部门信息是否是必须的
        [WebMethod]
        public int IsRefreshBaseInfo()
        {
            // This returns 1 when BillRemStockAndEmployee is on and 0 otherwise.
            if (UserConfig.BillRemStockAndEmployee)
            {
                return 1;
            }
            return 0;
        }
        #region 存单据
        //存单据
        [WebMethod]
        public IHashObjectList SaveData(IHashObject obj)
        {
            // A blank backtypeid is saved as 0, which GetOldBill maps back to null.
            if (string.IsNullOrEmpty(obj.GetValue<string>("backtypeid")))
                obj["backtypeid"] = 0;
            // A blank billnumberid becomes -1, as for a new bill. Details are cleared because this
            // bill has no grid lines.
            if (string.IsNullOrEmpty(obj.GetValue<string>("billnumberid")))
                obj["billnumberid"] = -1;
            obj["details"] = null;
            PassVchBackingOutBill pass = new PassVchBackingOutBill();
            return pass.Pass(obj);
        }

        #endregion
    }
}
