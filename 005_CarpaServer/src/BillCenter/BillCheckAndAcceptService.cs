/*
 * Runs the bill check-and-accept query page. Initialize fills the page context with default dates,
 * permission flags, a map of voucher types whose cost is restricted, and default filter info, then
 * creates a BillCheckAndAcceptSource over the page parameters. When the pager queries, the source
 * builds one SQL statement from fixed columns plus index, detail and state fragments taken from
 * queryParams. It runs the statement with lower-cased field names and then fills each row's
 * billstate text. Operators flagged IsJmOperator are held to their own branch, both in the default
 * filter and in the SQL.
 */
using System;
using System.Data;
using System.Linq;
using Galbenia.Web;
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.BillCenter
{
    public class BillCheckAndAcceptService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            AppUtils.GetDigits(Context);
            // BeginDate comes from CheckMonthProcDate and EndDate from GetCruDate; the same pair
            // seeds begindate and enddate in info below.
            Context["BeginDate"] = AppUtils.CheckMonthProcDate();
            Context["EndDate"] = AppUtils.GetCruDate();
            Context["CurOperatorID"] = AppUtils.UserInfo.UserID;

            Context["BillDS"] = new BillCheckAndAcceptSource(PageParams); //设置报表单据数据源对象
            Context["JYLC_FZCG"] = UserLimit.PHYS_FZCG; //复制到采购单据权限
            Context["JYLC_HC"] = UserLimit.PHYS_HC; //恢复单据权限
            Context["JYLC_HCTRDJ"] = UserLimit.PHYS_HCTRDJ; //恢复被退单据权限
            Context["JYLC_XGFJSM"] = UserLimit.JYLC_XGFJSM;//修改验收备注权限
            Context["JYLC_XGTRDJFJSM"] = UserLimit.JYLC_XGTRDJFJSM;//修改拒收备注权限
            Context["JYLC_XGTRDJZY"] = UserLimit.JYLC_XGTRDJZY;//修改拒收摘要权限
            Context["JYLC_XGZY"] = UserLimit.JYLC_XGZY;//修改摘要权限
            Context["PHYS_YS"] = UserLimit.PHYS_YS;//验收权限
            Context["PHYS_DY"] = UserLimit.PHYS_DY;//打印权限
            // A map whose keys are vchtype values as text; see GetVchCostLimit.
            Context["VchCostLimit"] = GetVchCostLimit();

            IHashObject info = new HashObject();
            bool isJMOp = AppUtils.UserInfo.IsJmOperator;
            string branchID = AppUtils.UserInfo.BranchID;
            // For IsJmOperator the branch filter starts on the operator's own branch and is locked
            // (BranchIsEnabled false); otherwise it starts empty and can be changed.
            info["branchid"] = isJMOp ? branchID : "";
            info["cfullname"] = isJMOp ? AppUtils.GetBaseFullName("Branch", branchID) : "";
            info["begindate"] = AppUtils.CheckMonthProcDate();
            info["enddate"] = AppUtils.GetCruDate();
            Context["BranchIsEnabled"] = !isJMOp;
            Context["info"] = info;
            Context["ReplaceText"] = ""; //成本查看权限
            Context["PHYS_CETZDCBCK"] = UserLimit.PHYS_CETZDCBCK; //成本查看权限
            Context["PHYS_JMPHNSDCBCK"] = UserLimit.PHYS_JMPHNSDCBCK; //加盟店查看权限
            Context["IsJmOperator"] = isJMOp;
        }

        /// <summary>
        /// 获取单据成本查看权限
        /// </summary>
        /// <returns></returns>
        private IHashObject GetVchCostLimit()
        {
            // The keys collected here are vchtype strings, and every value is an empty string;
            // only the keys carry meaning.
            IHashObject vchLimit = new HashObject();
            // UserID "00000" returns at once with an empty map, so no voucher type is listed for
            // that user.
            if (AppUtils.UserInfo.UserID == "00000")
                return vchLimit;

            string sql = "";
            using (DbHelper dbWebmis = AppUtils.CreateDbHelper())
            {
                // The first part selects every menu vchtype above 0 whose module defines action
                // 011 or 073 but where the user has no EmployeePower row for those actions on that
                // module.
                sql += "Select vchtype From webmenu w Where w.vchtype > 0 ";
                sql += "And Exists(Select 1 From actionlist where actionid in ('011','073') and moduleid=w.moduleid) ";
                sql += "And Not Exists(Select 1 From EmployeePower Where etypeid = '{0}' and actionid in ('011','073') and moduleid=w.moduleid) ";
                // The UNION adds '218' when the user has no EmployeePower row for action 000 on
                // module 0602; UNION also drops duplicate rows.
                sql += "UNION  SELECT '218' WHERE NOT EXISTS(SELECT 1 FROM EmployeePower WHERE  etypeid = '{0}' AND actionid ='000' and ModuleID = '0602') ";
                // Both {0} placeholders receive the same user ID.
                sql = string.Format(sql, AppUtils.UserInfo.UserID);
                IHashObjectList list = dbWebmis.Select(sql);
                foreach (IHashObject vch in list)
                {
                    // Each integer vchtype becomes its text key, so 218 becomes "218". The
                    // ContainsKey check skips repeats, so Add is never called twice with the same
                    // key.
                    if (!vchLimit.ContainsKey(vch.GetValue<int>("vchtype").ToString()))
                        vchLimit.Add(vch.GetValue<int>("vchtype").ToString(), "");
                }
            }
            return vchLimit;
        }
    }

    /// <summary>
    /// 单据验收查询数据源
    /// </summary>    
    [Serializable]
    [DelayQuery]
    public class BillCheckAndAcceptSource : XWDbPagerDataSource
    {
        public BillCheckAndAcceptSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            string sql = GetBillSql();
            // Result columns come back lower-cased, which matches the lowercase names SetBillState
            // reads.
            dbHelper.FieldNameToLower = true;
            DataTable dt = dbHelper.ExecuteSQL(sql);
            SetBillState(ref dt);
            return dt;
        }

        private void SetBillState(ref DataTable dt)
        {
            // The billstate column comes from the empty literal in the SQL. MaxLength -1 lifts any
            // length limit on it so the status texts below fit.
            dt.Columns["billstate"].MaxLength = -1;
            string billstate;
            foreach (DataRow row in dt.Rows)
            {
                // Reset for each row so that no earlier row's value carries over.
                billstate = "";
                // The unbraced else branches bind to the nearest open if, giving this tree. When
                // draft is 2 and redold is T, the text is "红单" if redword is also T, else "被冲红".
                // When draft is 2 and redold is not T, it is "已拒收" if checkandaccept is 2 and
                // vchtype is not 230, else "已验收". Any other draft gives "未验收". Example: draft 2,
                // redold F, checkandaccept 2, vchtype 230 gives "已验收".
                if (row["draft"].ToString() == "2")
                    if (row["redold"].ToString().ToUpper() == "T")
                        if (row["redword"].ToString().ToUpper() == "T")
                            billstate = "红单";
                        else
                            billstate = "被冲红";
                    else
                        if (row["checkandaccept"].ToString() == "2" && row["vchtype"].ToString() != "230")
                            billstate = "已拒收";
                        else
                            billstate = "已验收";
                else
                    billstate = "未验收";

                row["billstate"] = billstate;
            }
        }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlValue(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, so a'b
            // becomes a''b; null becomes the empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取单据查询sql
        /// </summary>
        /// <returns></returns>
        private string GetBillSql()
        {
            string sql = "";
            // "1=1" lets every later fragment start with " and" whether or not any filter came
            // before it.
            string sqlWhere = "Where 1=1 ";
            string sqlAs = "";
            string sqlCondition = "";
            // distinct matters when GetBillDetailSql adds its join, because one bill can match
            // several detail rows.
            sql += "select distinct a.VerifyFlow,a.vchcode,a.vchtype,a.draft,a.date,a.number,a.inputno,a.redold,a.redword,a.acceptstate,a.checkandaccept,a.accounttime";
            sql += ",a.branchid as bctypeid,a.branchid2 as bctypeid2,a.ktypeid,a.ktypeid2,a.btypeId,a.summary,a.comment,a.vipcardid,a.ifcheck";
            sql += ",a.qty,a.total";
            sql += ",(select name from vchtype where vchtype=a.vchtype) as vchname";
            sql += ",(select fullname from branch where branchid=a.branchid) as bcfullname";
            sql += ",(select fullname from branch where branchid=a.branchid2) as bcfullname2";
            sql += ",(select fullname from stock where typeid=a.ktypeid) as kfullname";
            sql += ",(select fullname from stock where typeid=a.ktypeid2) as kfullname2";
            sql += ",(select fullname from employee where typeid=a.etypeid) as efullname";
            sql += ",(select fullname from employee where typeid=a.inputno) as inputname";
            sql += ",(select fullname from employee where typeid=a.inputno1) as inputname1";
            // inputname2 depends on the voucher type. For vchtype other than 230 it is the
            // employee for inputno2, or for inputno3 when no inputno2 employee exists, because the
            // ORDER BY ranks inputno2 first. For 230 it is the employee for inputno.
            sql += ",(select top 1 fullname from employee where (a.vchtype<>230 and (typeid=a.inputno2 or typeid=a.inputno3)) or (a.vchtype=230 and typeid=a.inputno) order by case when typeid=a.inputno2 then 0 else 1 end) as inputname2";
            sql += ",(select fullname from employee where typeid=a.inputno4) as inputname4";
            // Placeholder column that SetBillState fills in after the query.
            sql += ",'' as billstate ";
            sql += " from dlyndx a ";

            // IsJmOperator users see only vchtype 232 where either branchid or branchid2 equals
            // their branch; other users see vchtypes 212, 218, 230, 232 and 224.
            sqlWhere += string.Format(" and a.vchtype{0} ", AppUtils.UserInfo.IsJmOperator ? string.Format(" in (232) And (a.branchid='{0}' or a.branchid2='{0}')", AppUtils.UserInfo.BranchID) : " in (212,218,230,232,224)");
            // Keeps bills where either stock appears in FN_GetStockListOfBranchIni for this user,
            // or where ktypeid is empty.
            sqlWhere += " and (exists(select 1 from FN_GetStockListOfBranchIni('" + AppUtils.UserInfo.UserID + "','','') l where l.ktypeid=a.ktypeid OR l.ktypeid=a.ktypeid2) OR a.KtypeId = '' )";

            // Each helper sets both ref strings to "" before filling them, so the same two
            // variables are reused across the three calls. Join text goes onto sql before sqlWhere
            // is appended last, so the statement reads select, from, joins, then where.
            GetBillIndexSql(ref sqlAs, ref sqlCondition);
            sql += sqlAs;
            sqlWhere += sqlCondition;

            GetBillDetailSql(ref sqlAs, ref sqlCondition);
            sql += sqlAs;
            sqlWhere += sqlCondition;

            GetBillStateSql(ref sqlAs, ref sqlCondition);
            sql += sqlAs;
            sqlWhere += sqlCondition;
            sql += sqlWhere;
            return sql;
        }

        /// <summary>
        /// 获取单据索引查询sql
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="strWhere"></param>
        private void GetBillIndexSql(ref string strSql, ref string strWhere)
        {
            strSql = "";
            strWhere = "";
            // Each non-empty parameter adds one AND condition. Id fields use a prefix match
            // ('value%'), while number, summary and comment use a contains match ('%value%').
            // Dates are added only when CheckIsDate accepts them.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("vchtype")))
                strWhere += string.Format(" and a.vchtype='{0}'", SqlValue(queryParams.GetValue<string>("vchtype")));
            if (queryParams.ContainsKey("begindate") && CarpaServer.vch.VchServiceUtils_BillCheck.CheckIsDate(queryParams["begindate"]))
                strWhere += string.Format(" and a.date >= '{0}'", AppUtils.DateToStr(queryParams.GetValue<DateTime>("begindate")));
            if (queryParams.ContainsKey("enddate") && CarpaServer.vch.VchServiceUtils_BillCheck.CheckIsDate(queryParams["enddate"]))
                strWhere += string.Format(" and a.date <= '{0}'", AppUtils.DateToStr(queryParams.GetValue<DateTime>("enddate")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("branchid")))
                strWhere += string.Format(" and a.branchid like '{0}%' ", SqlValue(queryParams.GetValue<string>("branchid")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ktypeid")))
                strWhere += string.Format(" and a.ktypeid like '{0}%' ", SqlValue(queryParams.GetValue<string>("ktypeid")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("branchid2")))
                strWhere += string.Format(" and a.branchid2 like '{0}%' ", SqlValue(queryParams.GetValue<string>("branchid2")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ktypeid2")))
                strWhere += string.Format(" and a.ktypeid2 like '{0}%' ", SqlValue(queryParams.GetValue<string>("ktypeid2")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("etypeid")))
                strWhere += string.Format(" and a.etypeid like '{0}%' ", SqlValue(queryParams.GetValue<string>("etypeid")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("inputno")))
                strWhere += string.Format(" and a.inputno like '{0}%' ", SqlValue(queryParams.GetValue<string>("inputno")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("number")))
                strWhere += string.Format(" and a.number like '%{0}%' ", SqlValue(queryParams.GetValue<string>("number")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("summary")))
                strWhere += string.Format(" and a.summary like '%{0}%' ", SqlValue(queryParams.GetValue<string>("summary")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("comment")))
                strWhere += string.Format(" and a.comment like '%{0}%' ", SqlValue(queryParams.GetValue<string>("comment")));
            // acceptor is matched against inputno2 for vchtype other than 230 and against inputno
            // for 230, the same split that inputname2 uses.
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("acceptor")))
                strWhere += string.Format(" and ((a.vchtype<>230 and a.inputno2 like '{0}%') or (a.vchtype=230 and a.inputno like '{0}%') )", SqlValue(queryParams.GetValue<string>("acceptor")));
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("inputno4")))
                strWhere += string.Format(" and a.inputno4 like '{0}%' ", SqlValue(queryParams.GetValue<string>("inputno4")));
            // Any phid other than "0" is matched exactly.
            if (queryParams.GetValue<string>("phid") != "0")
                strWhere += string.Format(" and a.phid = '{0}' ", SqlValue(queryParams.GetValue<string>("phid")));
        }

        /// <summary>
        /// 获取单据明细查询sql
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="strWhere"></param>
        private void GetBillDetailSql(ref string strSql, ref string strWhere)
        {
            strSql = "";
            strWhere = "";
            if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ptypeid")))
            {
                // The detail join is added only when ptypeid is given. It combines dlydata and
                // bakdly with UNION ALL and ties rows to the header on vchcode.
                strSql += " inner join (select atypeid,vchcode,ptypeid,comment,custvalue1,custvalue2,custvalue3,custvalue4,custvalue5,custvalue6 from dlydata ";
                strSql += " union all select atypeId,vchcode,ptypeid,comment,custvalue1,custvalue2,custvalue3,custvalue4,custvalue5,custvalue6 from bakdly) b ";
                strSql += " on a.vchcode=b.vchcode ";
                if (!string.IsNullOrEmpty(queryParams.GetValue<string>("ptypeid")))
                    strWhere += string.Format(" and b.ptypeid like '{0}%' ", SqlValue(queryParams.GetValue<string>("ptypeid")));
            }
        }

        /// <summary>
        /// 获取单据验收状态sql
        /// </summary>
        /// <param name="strSql"></param>
        /// <param name="strWhere"></param>
        private void GetBillStateSql(ref string strSql, ref string strWhere)
        {
            strSql = "";
            strWhere = "";
            // Values outside 0 to 4 add no condition. Case 0 takes draft 4 or 2, plus draft 1 for
            // vchtypes 230, 232 and 224. Case 1 is the same but uses draft 4 instead of 4 or 2.
            // Case 4 is like case 0, but only vchtype 230 gets the draft 1 allowance, and redold T
            // is excluded.
            switch (queryParams.GetValue<int>("billstate"))
            {
                case 0:
                    strWhere += " and (a.draft in (4,2) or (a.vchtype in (230,232,224) and a.draft=1)) ";
                    break;
                case 1:
                    strWhere += " and (a.draft =4 or (a.vchtype in (230,232,224) and a.draft=1)) ";
                    break;
                case 2:
                    // AND binds tighter than OR, so this is two alternatives: draft 2, not
                    // reversed, with checkandaccept not 2, or the same with checkandaccept 2 for
                    // vchtype 230. For redold 'F' rows these are the ones SetBillState labels
                    // "已验收".
                    strWhere += " and (a.draft =2 and a.CheckAndAccept<>2 and redold='F' or (a.draft =2 and a.CheckAndAccept=2 and redold='F' and a.vchtype = 230)) ";
                    break;
                case 3:
                    // Draft 2 rows picked here, when not reversed, are the ones SetBillState
                    // labels "已拒收".
                    strWhere += " and (a.draft in (4,2) and a.CheckAndAccept=2 and a.vchtype <> 230) ";
                    break;
                case 4:
                    strWhere += " and (a.draft in (4,2) or (a.vchtype=230 and a.draft=1)) and a.redold<>'T' ";
                    break;
            }
        }        
    }
}
