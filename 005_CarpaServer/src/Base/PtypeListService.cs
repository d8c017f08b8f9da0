/*
 * Serves a paged list of goods (ptype) records and the web methods behind that list page.
 * Initialize stores a PtypeListPagerSource built from the page parameters in the Context, and that
 * source passes those parameters to the FzGetGroupList procedure whenever the pager queries. The
 * other web methods hand path lookup and deletion to BaseUtils, clear cached base info for five
 * type keys, decide whether a branch type qualifies, and refuse reclassification of goods that two
 * tables already reference.
 */
using System;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using CarpaServer;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// Pager source that reads the current user's connection string at construction and takes the page
/// parameters as its query parameters.
/// </summary>
[Serializable]
public class PtypeListPagerSource : XWDbPagerDataSource
{
    public PtypeListPagerSource(IHashObject pageParams)
        : base(AppUtils.UserInfo.ConnectionString)
    {
        base.queryParams = pageParams;
    }

    protected override DataTable DoQuery(DbHelper dbHelper)
    {
        // Raises the command timeout so a long-running list procedure is not cut off at the
        // default.
        dbHelper.CommandTimeout = 2000;

        // Arguments are passed by position after the user ID, so their order must match the
        // procedure's parameter list. Only searchflag is converted, to bool; the rest go in as
        // stored.
        DataTable dt = dbHelper.ExecuteProcedure("FzGetGroupList", AppUtils.UserInfo.UserID,
             this.queryParams["mode"], this.queryParams["parid"],
                                                this.queryParams["fullname"], this.queryParams["usercode"], this.queryParams["stopdate"], this.queryParams["barcode"], this.queryParams["name"], this.queryParams["issuedate"], this.queryParams.GetValue<bool>("searchflag"));

        return dt;
    }
}

namespace CarpaServer.Base
{
    public class PtypeListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source is set first, then the limit setup, then the page object holding the
            // parent id, the operator id and the inicanmodify flag.
            Context["dataSource"] = new PtypeListPagerSource(PageParams);
            BaseUtils.InitPtypeLimits(Context);

            var parId = PageParams.GetValue<string>("parid", "");
            var searchFlag = PageParams.GetValue<bool>("searchflag", false);
            var obj = new HashObject();
            obj["parid"] = parId;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // Reads the iniover setting under sysdata, falling back to "0" when it is not set.
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            base.Context["obj"] = obj;
            base.Context["enableInport"] = UserLimit.SPXX_SPDR;
        }
            
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {          
            return BaseUtils.FzGetPath(mode,typeid);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            return BaseUtils.DeleteBase(obj["typeid"].ToString(),
                "ptype",
                "ptype",
                "");

        }

        /// <summary>
        /// 更新所有物资编码的基础信息
        /// </summary>
        [WebMethod]
        public void UpdateBaseInfo()
        {
            // Each call drops one cache key, so the next read of that base info reloads it.
            XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pctype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pstype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pcgtype");
            XWProfileCache.Current.InvalidateBaseInfoCache("psgtype");
        }
       
        [WebMethod]
        public bool BranchType(string BaseType,string typeid)
        {
            bool flag = false;
           
            // Any BaseType other than K, B, BC, E, D or A returns true without a lookup.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }

            // This exact typeid is accepted without reading the record.
            if (typeid == "0000100001")
            {
                flag = true;
            }
            else
            {

                // Loads the "bc" record for typeid; an empty result returns false.
                IHashObject hashobj = BaseUtils.GetBaseHashObject("bc", typeid, "");

                if (hashobj.Count == 0)
                    return false;

                // A missing branchtype defaults to -1 and gives false. Only 3, 4 and 7 give true;
                // for example, 5 falls through both checks and returns false.
                int num = hashobj.GetValue<int>("branchtype", -1);
                switch (num)
                {
                    case 3:
                    case 4:
                        flag = true;
                        return flag ;
                    
                }

                if (num == 7)
                {
                    flag = true;
                
                }
            }
            return flag;

        }

        [WebMethod]
        public void IsUsed(string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null typeid becomes empty, and single quotes are doubled so the value stays
                // inside the quoted literals of the formatted SQL.
                string safeTypeId = (typeid ?? string.Empty).Replace("'", "''");
                string sql = string.Format(@"SELECT 1 WHERE EXISTS(SELECT 1 FROM tpx_CXSpecialPtype WHERE ptypeid = '{0}')
		                                                 OR EXISTS(SELECT 1 FROM tpx_PtypeSaleRight WHERE ptypeId = '{0}')", safeTypeId);
                // Returns 1 only when typeid appears in either table, and then the method throws.
                // Otherwise it returns normally, so callers learn the outcome only from whether it
                // throws.
                int count = dbHelper.ExecuteIntSQL(sql);
                if (count == 1)
                {
                        throw new InvalidOperationException("该记录已被使用过，不能分类");
                }
            }
        }

    }
}
