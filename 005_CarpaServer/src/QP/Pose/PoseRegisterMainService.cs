/*
 * Login-protected page for registered POS entries: Initialize publishes a paged list and the
 * SysData.IfSType flag, and DelInfo removes one entry by posid. The list's data source passes the
 * page parameters, with empty defaults for its filter keys and the current operator, to
 * Gp_PosRegisterListInfo.
 */
using System;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.QP.Pose
{
    /// <summary>
    /// PoseRegisterMainService 的摘要说明
    /// </summary>
    [NeedLogin]
    public class PoseRegisterMainService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["list"] = new PoseRegisterMainDataSource(base.PageParams);
            Context["isstypeshow"] = SysData.IfSType;
        }

        [WebMethod]
        [NeedSyncProxy]
        public bool DelInfo(string posid)
        {
            // Any exception from opening the helper or running the delete is caught and reported
            // as false; true means the statement ran, even if no row matched the posid.
            try
            {
                using (DbHelper dbHelper = AppUtils.CreateDbHelper())
                {
                    dbHelper.AddParameter("@posid", posid);
                    string strSql = "Delete from commonposinfo where posid=@posid";
                    dbHelper.ExecuteNonQuerySQL(strSql);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }
    }

    [Serializable]
    public class PoseRegisterMainDataSource : XWDbPagerDataSource
    {

        public PoseRegisterMainDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            queryParams = pageParams;
            // Each filter key is passed to CheckSetValue with an empty-string default before the
            // operator id is set; because queryParams is pageParams, these writes land in the page
            // parameters too.
            queryParams.CheckSetValue("stypeid", "");
            queryParams.CheckSetValue("usercode", "");
            queryParams.CheckSetValue("fullname", "");
            queryParams.CheckSetValue("etypeid", "");
            queryParams["OperatorId"] = UserInfo.UserID;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            return dbHelper.ExecuteProcedure("Gp_PosRegisterListInfo", queryParams);
        }
    }
}
