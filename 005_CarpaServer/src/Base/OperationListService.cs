/*
 * Backs a branch operation list page, where jmtype selects between two modes and optype selects
 * one of five button permission families. Initialize resolves the branch id, fills the context
 * with visibility flags, a summary object and the print, add, update and delete permissions for
 * the chosen mode and family. It then gives the adjusted parameters to OperationListPagerSource,
 * whose DoQuery runs FzGetOperationList for the branch, optype and current user. The web methods
 * load one branch's details, remove one record or rerun the list query into the context, each
 * creating the shared DbHelper field on first use.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using System.Data;

namespace CarpaServer.Base
{
    /// <summary>
    /// 加盟商经营列表 服务端
    /// </summary>
    public class OperationListService : PageService
    {
        private DbHelper dbHelper;
        public override void Initialize()
        {
            base.Initialize();
            bool searchflag = PageParams.GetValue<bool>("searchflag", false);
            int jmtype = PageParams.GetValue<int>("jmtype", 0);
            // A branchid longer than five characters is kept; otherwise a fixed default chosen by
            // jmtype is used. Example: "00001" has five characters and is replaced by the default.
            string branchid = PageParams.GetValue<string>("branchid").Length > 5 ? PageParams.GetValue<string>("branchid") :
                                                            (jmtype == 0 ? "0000100001" : "00004");
            IHashObject psgtype = new HashObject();
            psgtype["jmtype"] = jmtype;
            psgtype["operaterid"] = AppUtils.UserInfo.UserID;
            psgtype["branchid"] = branchid;
            // The selector type and branch visibility both follow jmtype: 0 gives "15" and hides
            // the branch field, any other value gives "16" and shows it.
            Context["SELECTTYPE"] = jmtype == 0 ? "15" : "16";
            Context["branchVisible"] = !(jmtype == 0);
            Context["branchreadonly"] = AppUtils.UserInfo.IsJmOperator;
            Context["visibleusercode"] = PageParams["visibleusercode"];
            Context["visibleopername"] = PageParams["visibleopername"];
            Context["visiblecfullname"] = PageParams["visiblecfullname"];
            Context["visibleiscontrol"] = PageParams["visibleiscontrol"];
            Context["visibleisdefault"] = PageParams["visibleisdefault"];
            Context["visibleiscomment"] = PageParams["visibleiscomment"];
            Context["visiblebfullname"] = PageParams["visiblebfullname"];
            Context["title"] = PageParams["title"];
            // The resolved branchid and a defaulted optype are written back into PageParams before
            // the pager source is built, so its DoQuery reads these values, not the raw request
            // ones.
            PageParams["branchid"] = branchid;
            PageParams["optype"] = PageParams.GetValue<int>("optype", 1);
            Context["dataSource"] = new OperationListPagerSource(PageParams);
            psgtype["cfullname"] = AppUtils.GetBaseFullName("branch", branchid);
            psgtype["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = psgtype;
            // optype picks the permission family for the four buttons, and jmtype picks the
            // variant within families 1, 3, 4 and 5; family 2 has a single set. Any other optype
            // leaves the four button keys unset.
            switch (PageParams.GetValue<int>("optype", 1))
            {
                case 1:
                    Context["BtnPrintLimit"] = jmtype == 0 ? UserLimit.FHLX_DY : UserLimit.FHLX_JMDY;
                    Context["BtnAddLimit"] = jmtype == 0 ? UserLimit.FHLX_XZ : UserLimit.FHLX_JMXZ;
                    Context["BtnUpdateLimit"] = jmtype == 0 ? UserLimit.FHLX_XG : UserLimit.FHLX_JMXG;
                    Context["BtnDeleteLimit"] = jmtype == 0 ? UserLimit.FHLX_SC : UserLimit.FHLX_JMSC;
                    break;
                case 2:
                    Context["BtnPrintLimit"] = UserLimit.SHLX_DY;
                    Context["BtnAddLimit"] = UserLimit.SHLX_XZ;
                    Context["BtnUpdateLimit"] = UserLimit.SHLX_XG;
                    Context["BtnDeleteLimit"] = UserLimit.SHLX_SC;
                    break;
                case 3:
                    Context["BtnPrintLimit"] = jmtype == 0 ? UserLimit.THLX_DY : UserLimit.THLX_JMDY;
                    Context["BtnAddLimit"] = jmtype == 0 ? UserLimit.THLX_XZ : UserLimit.THLX_JMXZ;
                    Context["BtnUpdateLimit"] = jmtype == 0 ? UserLimit.THLX_XG : UserLimit.THLX_JMXG;
                    Context["BtnDeleteLimit"] = jmtype == 0 ? UserLimit.THLX_SC : UserLimit.THLX_JMSC;
                    break;
                case 4:
                    Context["BtnPrintLimit"] = jmtype == 0 ? UserLimit.CKLX_DY : UserLimit.CKLX_JMDY;
                    Context["BtnAddLimit"] = jmtype == 0 ? UserLimit.CKLX_XZ : UserLimit.CKLX_JMXZ;
                    Context["BtnUpdateLimit"] = jmtype == 0 ? UserLimit.CKLX_XG : UserLimit.CKLX_JMXG;
                    Context["BtnDeleteLimit"] = jmtype == 0 ? UserLimit.CKLX_SC : UserLimit.CKLX_JMSC;
                    break;
                case 5:
                    Context["BtnPrintLimit"] = jmtype == 0 ? UserLimit.RKLX_DY : UserLimit.RKLX_JMDY;
                    Context["BtnAddLimit"] = jmtype == 0 ? UserLimit.RKLX_XZ : UserLimit.RKLX_JMXZ;
                    Context["BtnUpdateLimit"] = jmtype == 0 ? UserLimit.RKLX_XG : UserLimit.RKLX_JMXG;
                    Context["BtnDeleteLimit"] = jmtype == 0 ? UserLimit.RKLX_SC : UserLimit.RKLX_JMSC;
                    break;
                default:
                    break;
            }
        }




        /// <summary>
        /// 根据分店Id获取分店基本信息
        /// </summary>
        /// <param name="branchID">分店ID</param>
        [WebMethod]
        public IHashObject BranchSelect(string branchID)
        {
            IHashObject formFzBranchInfo = new HashObject();
            DataRow dr = null;
            //查询基本信息
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            // Rows[0] needs the procedure to return at least one row; a branch id with no result
            // throws instead of returning an empty object.
            dr = dbHelper.ExecuteProcedure("FZGetBaseInfo", new object[] { "BC", branchID }).Rows[0];
            string cname = string.Empty;
            // Every non-empty column name becomes a key, so the result mirrors the procedure's
            // first row one field per column.
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                cname = dr.Table.Columns[i].ToString();
                if (!cname.Equals(string.Empty))
                    formFzBranchInfo[cname] = dr[cname];
            }
            return formFzBranchInfo;
        }

        /// <summary>
        /// 删除加盟商经营权限
        /// </summary>
        /// <param name="operSendObj"></param>
        /// <returns></returns>
        [WebMethod]
        public int OperationRemove(IHashObject operSendObj)
        {
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            // The long timeout is set on the shared helper, so it also holds for later calls that
            // reuse it.
            dbHelper.CommandTimeout = 2000;
            // Only opid is read from the posted object, and the procedure's return value goes back
            // to the caller unchanged.
            return dbHelper.ExecuteReturnValueProcedure("FzOperationListRemove", operSendObj.GetValue<int>("opid"));
        }

        /// <summary>
        /// 加盟商权限数据查询
        /// </summary>
        /// <param name="branchID"></param>
        /// <param name="opType"></param>
        [WebMethod]
        public void OperationSelect(string branchID, int opType)
        {
            if (dbHelper == null)
            {
                dbHelper = AppUtils.CreateDbHelper();
            }
            dbHelper.CommandTimeout = 2000;
            // Same procedure and parameter names as OperationListPagerSource.DoQuery, so both
            // paths run the same query; here the table is placed in Context["dataSource"] instead
            // of being returned.
            dbHelper.AddParameter("@BranchId", branchID);
            dbHelper.AddParameter("@OpType", opType);
            dbHelper.AddParameter("@EtypeID", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FzGetOperationList");
            Context["dataSource"] = dt;
        }

        public void SetUserLimit()
        {
        }
    }

    [Serializable]
    public class OperationListPagerSource : XWDbPagerDataSource
    {
        public OperationListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            dbHelper.AddParameter("@BranchId", queryParams.GetValue<string>("branchid"));
            dbHelper.AddParameter("@OpType", queryParams.GetValue<int>("optype"));
            // The current user id is sent as @EtypeID, so the list depends on who is logged in as
            // well as on branch and optype.
            dbHelper.AddParameter("@EtypeID", AppUtils.UserInfo.UserID);
            DataTable dt = dbHelper.ExecuteProcedure("FzGetOperationList");
            return dt;
        }
    }
}
