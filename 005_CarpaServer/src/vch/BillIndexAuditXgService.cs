/*
 * Backs a page that edits header fields of an existing billindex row. Initialize refuses a
 * missing, red-reversed or finance-audited bill, loads the header with department and employee
 * names into Context["pds"], and sets field flags from the bill type. UpdateBillIndexInfo repeats
 * that refusal check, turns the entered names into typeids through the three lookup methods, runs
 * Web_UpdateBill and, when it returns 0, writes BillOperateLog. The hidetypeid and billtype placed
 * in pds are read back from the posted data during the save.
 */
using Galbenia.Web;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System;
using System.Data;
using System.Web;

namespace CarpaServer.Vch
{
	/// <summary>
	/// BillIndexAuditXg 的异步内核
	/// </summary>
	[NeedLogin]
	public class BillIndexAuditXgService : PageService
	{

		public override void Initialize()
		{
			base.Initialize();
            //读取单据信息
            string nBillId = PageParams["billnumberid"].ToString();
            string nBillType = PageParams["billtype"].ToString();
            //检查该单据的单据中心是否可以修改
            Context["isenable"] = CheckIsAcGoodsBillVoucherBill(nBillId);
            //根据平台参数确定是否可以修改财务审核单据
            CheckFinanceAuditing(nBillId);

            string sql = "";
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberid", nBillId);
                // The subqueries turn stored typeids into names: department for dtypeid, employee
                // for etypeid, checke and wxmanid. An id with no match gives DBNull, which
                // ToString below turns into an empty string.
                sql = "select bil.*,dfullname = (select fullname from department where typeid = bil.dtypeid),fullname = (select fullname from employee where typeid = bil.etypeid),checkename=(select fullname from employee where typeid=bil.checke),wfullname = (select fullname from employee where typeid=bil.wxmanid) from billindex bil where bil.billnumberid=@billnumberid";
                DataTable dt = dbHelper.ExecuteSQL(sql);
                IHashObject pds = new HashObject();
                //审核人
                pds["checke"] = dt.Rows[0]["checkename"].ToString();
                pds["billdate"] = Convert.ToDateTime(dt.Rows[0]["billdate"].ToString());
                pds["billcode"] = dt.Rows[0]["billcode"].ToString();
                pds["etypeid"] = dt.Rows[0]["etypeid"].ToString();
                pds["efullname"] = dt.Rows[0]["fullname"].ToString();
                pds["dtypeid"] = dt.Rows[0]["dtypeid"].ToString();
                pds["dfullname"] = dt.Rows[0]["dfullname"].ToString();
                pds["linkman"] = dt.Rows[0]["linkman"].ToString();
                pds["linktel"] = dt.Rows[0]["linktel"].ToString();
                pds["linkaddr"] = dt.Rows[0]["linkaddr"].ToString();
                // Sent under the key wtypeid but read from wxmanid; on save the looked-up id goes
                // back as @wxman.
                pds["wtypeid"] = dt.Rows[0]["wxmanid"].ToString();
                pds["wfullname"] = dt.Rows[0]["wfullname"].ToString();
                pds["errdes"] = dt.Rows[0]["errdes"].ToString();

                // An alertday of 9999 is shown as an empty days box, any other value as stored,
                // e.g. 30 shows 30. On save the box text goes to @alertday unchanged.
                if (dt.Rows[0]["alertday"].ToString() == "9999")
                    pds["days"] = "";
                else
                    pds["days"] = dt.Rows[0]["alertday"].ToString();
                pds["explain"] = dt.Rows[0]["explain"].ToString();
                pds["comment"] = dt.Rows[0]["comment"].ToString();
                pds["billtype"] = nBillType;
                //临时保存经手人信息用于在保存时判断经手人是否改变
                pds["hidetypeid"] = dt.Rows[0]["etypeid"].ToString();
                Context["pds"] = pds;
            }
            //是否需要赋期限
            if (nBillType == "11" || nBillType == "34")
            {
                Context["showday"] = true;
                if (nBillType == "34")
                {
                    Context["pay"] = "付";
                }
                else
                {
                    Context["pay"] = "收";
                }
            }
            else
            {
                Context["showday"] = false;
                Context["pay"] = "";
            }
            //判断字段是否要显示
            bool viewbm = false;
            bool viewlx = false;
            bool viewlxdz = false;
            bool viewwxman = false;
            bool viewerr = false;
            // A bill type not listed keeps all five flags false. E.g. "172" sets viewbm, viewlx,
            // viewlxdz and viewwxman, while "166" sets viewbm, viewwxman and viewerr. The same
            // eleven types recur in getDtypeId, and "172","166" recur in getWtypeId.
            switch (nBillType)
            {
                case "165":
                case "167":
                case "168":
                case "171":
                    viewbm = true;
                    viewlx = true;
                    viewlxdz = true;
                    break;
                case "169":
                case "170":
                case "173":
                case "174":
                case "175":
                    viewbm = true;
                    break;
                case "172":
                    viewbm = true;
                    viewlx = true;
                    viewlxdz = true;
                    viewwxman = true;
                    break;
                case "166":
                    viewbm = true;
                    viewwxman = true;
                    viewerr = true;
                    break;
            }
            Context["viewbm"] = viewbm;
            Context["viewlx"] = viewlx;
            Context["viewlxdz"] = viewlxdz;
            Context["viewwxman"] = viewwxman;
            Context["viewerr"] = viewerr;
            Context["billnumberid"] = nBillId;

            //隐藏部门
            Context["hidDepartment"] = UserConfig.BillNeedDepartment;
        }

        //检查财务审核单据是否修改
        private void CheckFinanceAuditing(string billnumberId)
        {
            // Checks the first billindex row in order: no row, then a nonzero redword, then a
            // cwcheck of exactly 1; any other cwcheck, such as 0, passes. Both Initialize and
            // UpdateBillIndexInfo call it, so a bill audited after the page opened is still
            // refused on save.
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberId", billnumberId);
                IHashObjectList objs = dbHelper.Select("SELECT TOP 1 redword,cwcheck FROM  billindex WHERE BillNumberId=@billnumberId");
                if (objs == null || objs.Count <= 0) 
                    throw new Exception("当前单据不存在！");
                IHashObject data = objs[0];
                if (data.GetValue<int>("redword") != 0) 
                    throw new Exception("当前单据已被红字反冲,不允许进行单据修改，请确认！");
                if (data.GetValue<int>("cwcheck") == 1) 
                    throw new Exception("当前单据已被财务审核,不允许进行单据修改，请确认！");
            }
        }

        //检查单据中心是否可以修改
        private bool CheckIsAcGoodsBillVoucherBill(string billnumberId)
        {
            using (var dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@billnumberId", billnumberId);
                IHashObjectList objs = dbHelper.Select("SELECT TOP 1 * FROM  Ac_GoodsBill_VoucherBill WHERE GoodsBillId=@billnumberId AND VourchBillId <> -1");
                if (objs == null || objs.Count <= 0) return true;
                return false;

            }
        }

        [WebMethod]
        public int UpdateBillIndexInfo(IHashObject data)
        {
            int ret = 0;
            string etypeId = "";
            string dtypeId = "";
            string wtypeId = "";
            // Runs before any lookup or parameter binding, so a refused bill throws first; after
            // that an unknown name or a blocked handler change throws before Web_UpdateBill runs.
            // A blank name resolves to an empty typeid, which the procedure receives as is.
            CheckFinanceAuditing(data.GetValue<string>("billnumberid"));
            using (var db = AppUtils.CreateDbHelper())
            {
                //根据经手人姓名查詢经手人typeid
                etypeId = getEtypeId(data,db);
                //根据部门名称查询部门typeid
                dtypeId = getDtypeId(data,db);
                //根据维修人姓名查詢经手人typeid
                wtypeId = getWtypeId(data,db);
                
                db.AddParameter("@OperatorID", UserInfo.UserID);
                db.AddParameter("@nBillId", data["billnumberid"]);
                db.AddParameter("@BillDate", data["billdate"]);
                db.AddParameter("@BillCode", data["billcode"]);
                db.AddParameter("@etypeid", etypeId);
                db.AddParameter("@Explain", data["explain"]);
                db.AddParameter("@comment", data["comment"]);
                db.AddParameter("@alertday", data["days"]);
                db.AddParameter("@dtypeid", dtypeId);
                db.AddParameter("@linkman", data["linkman"]);
                db.AddParameter("@linktel", data["linktel"]);
                db.AddParameter("@linkaddr", data["linkaddr"]);
                db.AddParameter("@wxman", wtypeId);
                db.AddParameter("@errdes", data["errdes"]);
                // Any exception from the procedure or the log insert is rethrown with the one
                // generic message below; the return value reaches the caller only when both
                // succeed.
                try
                {
                    db.ExecuteProcedureAndReturnValue("Web_UpdateBill", ref ret);
                    //操作日志
                    if (ret == 0)
                    {
                        addBillOperateLog(data, db);
                    }
                }
                catch (Exception exp)
                {
                    throw new Exception("执行修改算法出错！");
                }
                return ret;
            }
        }

        //添加单据修改日志
        private void addBillOperateLog(IHashObject data,DbHelper db)
        {
            // Bill types in this list get no log entry. For any other type one BillOperateLog row
            // records "修改", the current user, the client address from the current HTTP request and
            // the database server's GETDATE(), on the caller's DbHelper.
            if (!AppUtils.ListContains("300,301,204,162,163,164,203,127,306,71,72,87,88",data["billtype"].ToString()))
            {
                string sql = "INSERT INTO BillOperateLog(billnumberid,operatetype,etypeid,OperateTime,ip) values(@billnumberid,@operatetype,@etypeid,GETDATE(),@ip)";
                db.AddParameter("@billnumberid", data["billnumberid"]);
                db.AddParameter("@operatetype", "修改");
                db.AddParameter("@etypeid", UserInfo.UserID);
                db.AddParameter("@ip", HttpContext.Current.Request.UserHostAddress);
                db.ExecuteNonQuerySQL(sql);
            }
        }

        //根据经手人姓名查询经手人typeid
        private string getEtypeId(IHashObject data, DbHelper db)
        {
            string etypeId= "";
            // An empty name skips the lookup, returns an empty id and skips CheckPerformMoney.
            if (!string.IsNullOrEmpty(data["efullname"].ToString()))
            {
                db.AddParameter("@etype", data["efullname"].ToString());
                db.AddParameter("@loginuser", UserInfo.UserID);
                db.AddParameter("@manety", UserInfo.PublicManEty);
                // Matches by usercode or fullname among rows with sonnum = 0 and deleted = 0 that
                // F_GetManDetailEType returns for the login user and whose typeid starts with
                // PublicManEty.
                string sql = "select typeid from employee where sonnum = 0 and deleted = 0 and (usercode = @etype or fullname = @etype) and typeid IN (SELECT typeid FROM F_GetManDetailEType(@loginuser)) and typeid like @manety + '%'";
                DataRow edr = db.ExecuteFirstRowSQL(sql);
                if (edr == null) 
                    throw new Exception("无效的经手人信息！");
                etypeId = edr["typeid"].ToString();
                //检查经手人是否更改
                CheckPerformMoney(db,etypeId,data["hidetypeid"].ToString(), data["billnumberid"].ToString());
            }
            return etypeId;
        }

        //检查经手人信息更改是否有业绩分配数据（如果有，不能修改经手人）
        private void CheckPerformMoney(DbHelper dbHelper,string etypeid, string hidetypeid, string nbillid)
        {
            // Trimmed ids are compared, so an unchanged handler skips the query. A change is
            // refused while PerformanceDistribution has a nonzero Total for the previous handler
            // on this bill: moving from A to B fails if A has a row with Total 50, and passes if
            // A's only row has Total 0.
            if (etypeid.Trim() != hidetypeid.Trim())
            {
                dbHelper.AddParameter("@etypeid", hidetypeid);
                dbHelper.AddParameter("@nbillid", nbillid);
                int result = dbHelper.ExecuteIntSQL("SELECT TOP 1 1 FROM PerformanceDistribution WHERE ETypeID = @etypeid AND Total<> 0 AND BillNumberId = @nbillid");
                if (result != 0)
                {
                    throw new Exception("本单有业绩分配数据存在，请先清除业绩分配数据再修改经手人！");
                }
            }
        }

        //根据部门信息姓名查询部门typeid
        private string getDtypeId(IHashObject data, DbHelper db)
        {
            string dtypeId = "";
            if (!string.IsNullOrEmpty(data["dfullname"].ToString()))
            {
                db.AddParameter("@dtype", data["dfullname"]);
                db.AddParameter("@loginuser", UserInfo.UserID);
                string sql = "select typeid from department where sonnum = 0 and (usercode = @dtype or fullname = @dtype) and typeid in (SELECT TypeId FROM F_GetAllManagerBaseTypeId('',9,@loginuser))";
                // deleted = 0 is added only for the eleven types the switch in Initialize lists;
                // for any other type a deleted department can still match.
                if (AppUtils.ListContains("165,167,168,171,169,170,173,174,175,172,166", data["billtype"].ToString()))
                {
                    sql += " and deleted = 0";
                }
                DataRow ddr = db.ExecuteFirstRowSQL(sql);
                if (ddr==null) 
                    throw new Exception("无效的部门信息！");
                dtypeId = ddr["typeid"].ToString();
            }
            return dtypeId;
        }

        //根据维修人姓名查询经手人typeid
        private string getWtypeId(IHashObject data, DbHelper db)
        {
            string wtypeId = "";
            if (!string.IsNullOrEmpty(data["wfullname"].ToString()))
            {
                db.AddParameter("@wtype", data["wfullname"]);
                db.AddParameter("@loginuser", UserInfo.UserID);
                db.AddParameter("@manety", UserInfo.PublicManEty);
                string sql = "select typeid from employee where sonnum = 0 and (usercode = @wtype or fullname = @wtype) and typeid IN (SELECT typeid FROM F_GetManDetailEType(@loginuser)) and typeid like @manety + '%'";
                // Same matching as getEtypeId, but deleted = 0 applies only to "172" and "166",
                // the two types Initialize gives viewwxman, and no performance check follows.
                if (AppUtils.ListContains("172,166", data["billtype"].ToString()))
                {
                    sql += " and deleted = 0";
                }
                DataRow wdr = db.ExecuteFirstRowSQL(sql);
                if (wdr == null) 
                    throw new Exception("无效的维修人信息！");
                wtypeId = wdr["typeid"].ToString();
            }
            return wtypeId;
        }
	}
}
