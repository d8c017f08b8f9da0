/*
 * Serves the page for opening receivable and payable balances of one account set. Initialize puts
 * an account-set id into PageParams, builds a paged list from the same PageParams object, and
 * publishes whether the opening data may still be edited. The web methods let the client check a
 * chosen branch or trading unit, read the opening flag and run the Gp_IniToArApTotal procedure.
 * The list source writes its own defaults into that shared PageParams object, so the values it
 * adds also become visible to the page.
 */
using System;
using System.Collections.Generic;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;
using Galbenia.XiWa.Script;

namespace CarpaServer.Service
{
    [NeedLogin]
    public class ArApStartBaseService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // This must run before the pager is built, because the pager receives this same
            // PageParams object and its procedure call needs an stypeid.
            base.PageParams.CheckSetValue("stypeid", UserInfo.StypeID);
            Context["list"] = new ArApListPagerSource(PageParams);
            // The id is read back after the default step, so it holds either the caller's value or
            // the user's account set.
            string stypeid = ((IDictionary<string, object>)PageParams)["stypeid"].ToString();//获取账套的IDictionary值
            // Editing is enabled only while GetIniSflag is false for this account set.
            Context["IsEnabled"] = !ServiceUtils.GetIniSflag(stypeid);//是否已经开账
            Context["isvisible"] = SysData.isuseacsystem;
        }

        /// <summary>
        /// 获取当前所有账套是否全部可修改
        /// </summary>
        /// <returns></returns>
        private bool GetIniAllStypeflag()
        {
            // The result is true only when the count of configuration rows with stypeinicanmodify
            // = 1 equals the count of leaf, undeleted account sets. For example, 3 leaf sets with
            // 3 such rows gives true, and 3 sets with 2 rows gives false.
            int stypeconfigcount = 0;
            int stypecount = 0;
            using (DbHelper dbhelper = AppUtils.CreateDbHelper())
            {
                stypeconfigcount = dbhelper.ExecuteIntSQL("SELECT count(*) FROM SType_UserConfig U INNER JOIN SType_Config C ON C.ConfigNo = U.ConfigNo Where C.ConfigName = 'stypeinicanmodify' AND U.Value=1 ");
                stypecount = dbhelper.ExecuteIntSQL("SELECT COUNT(1) FROM STYPE WHERE SONNUM=0 AND DELETED=0");
            }
            return (stypeconfigcount == stypecount);
        }

        /// <summary>
        /// 验证分支机构是否存在
        /// </summary>
        /// <param name="stypeid"></param>
        /// <returns></returns>
        [NeedSyncProxy]
        [WebMethod]
        public bool IsNotSon(string stypeid)
        {
            bool tns = false;
            // Empty input or a comma-separated multi-selection skips the lookup and answers true.
            if (string.IsNullOrEmpty(stypeid))
                return true;
            if (stypeid.Contains(","))
                return true;
            string sql = "select sonnum,typeid from stype where typeid='" + SerialStartPageDataSourceHelper.EscapeSql(stypeid) + "'";
            DataRow row = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            // Any failure while reading sonnum, such as no row being found, is reported as the
            // branch no longer existing. Otherwise the result is true when sonnum > 0 and false
            // for a leaf.
            try
            {
                tns = Convert.ToInt32(row["sonnum"]) > 0;
            }
            catch
            {
                throw new Exception("该分支机构不存在，可能已经被删除，请重新选择！");
            }
            return tns;
        }

        /// <summary>
        /// 验证往来单位是否存在
        /// </summary>
        /// <param name="btypeid"></param>
        /// <returns></returns>
        [WebMethod]
        [NeedSyncProxy]
        public bool IsbtypeExits(string btypeid)
        {
            bool tns = false;
            if (string.IsNullOrEmpty(btypeid))
                return true;
            if (btypeid.Contains(","))
                return true;
            string sql = "select sonnum,typeid from btype where typeid='" + SerialStartPageDataSourceHelper.EscapeSql(btypeid) + "'";
            DataRow row = AppUtilsFunction.ExecuteFirstRowSQL(sql);
            // Same rule as IsNotSon, applied to btype: true when the unit has children, false for
            // a leaf, and an exception when sonnum cannot be read.
            try
            {
                tns = Convert.ToInt32(row["sonnum"]) > 0;
            }
            catch
            {
                throw new Exception("该往来单位不存在，可能已经被删除，请重新选择！");
            }
            return tns;
        }

        [WebMethod]
        public bool GetIniFlag(string stypeid)
        {
            // This uses GetIniKflag, not the GetIniSflag that Initialize uses for IsEnabled.
            return ServiceUtils.GetIniKflag(stypeid);
        }

        /// <summary>
        /// 帐套期初未达款核对同步
        /// </summary>
        [WebMethod]
        public void BillToArapIni(string stypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The account-set id is the only parameter passed to the procedure.
                dbHelper.AddParameter("@stypeid",stypeid);
                dbHelper.ExecuteNonQueryProcedure("Gp_IniToArApTotal");
            }
        }
    }
    #region 往来单位期初数据源

    [Serializable]
    class ArApListPagerSource : XWDbPagerDataSource
    {

        public ArApListPagerSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            // queryParams refers to the page's own PageParams object, so the values set below are
            // written into it.
            queryParams = pageParams;
            //没有参照，默认父编码为00000，只查询往来单位类型
            queryParams.CheckSetValue("parid", "00000");
            //查询所有的往来单位，不用传入任何期间参数
            ((IDictionary<string, object>)queryParams)["szPeriod"] = "00";
            ((IDictionary<string, object>)queryParams)["OperatorID"] = UserInfo.UserID;
            queryParams.CheckSetValue("stypeid", UserInfo.StypeID);
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {

            // The whole parameter set, including the defaults written in the constructor, is
            // passed to the procedure.
            return AppUtilsFunction.ExecuteProcedure("gp_qrWl_NewQC", queryParams); ;
        }

        //合计形同往来对账
        public override void AddSummaryItems(SummaryItemCollection items)
        {
            // These four column names become the footer totals of the list.
            items.Add("artotalend");
            items.Add("aptotalend");
            items.Add("ystotalend");
            items.Add("yftotalend");
        }
    }
    #endregion
}
