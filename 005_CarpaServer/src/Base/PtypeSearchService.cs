/*
 * Serves the product tree-search page. Initialize attaches a pager data source built from the page
 * parameters. It also publishes a parameter object to the page context, carrying the parent id,
 * the current user and a user config value. The pager source runs FzGetGroupList with the user id
 * followed by nine query values. The web methods return tree paths, delete a product folder by
 * typeid, and decide whether a base type and id pass a branch-type check.
 */
namespace CarpaServer.Base
{
    using System;
    using System.Web;
    using Galbenia.Web;
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using Galbenia.XiWa.Script;
    using System.Data;
    using CarpaServer;

    public class PtypeSearchService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new PtypeSearchPagerSource(PageParams);

            var parid = PageParams.GetValue<string>("parid","");
            var searchflag = PageParams.GetValue<bool>("searchflag", false);
            BaseUtils.InitPtypeLimits(Context);
            IHashObject obj = new HashObject();
            // From here obj refers to PageParams itself, so the keys set below are written into
            // the page parameters that the pager source also holds.
            obj = PageParams;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover","0");
            Context["obj"] = obj;
        }

        /// <summary>
        /// 取得基本档案树路径
        /// </summary>
        /// <param name="mode">分类类型</param>
        /// <param name="typeid">编号</param>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);

        }

        /// <summary>
        /// 基本档案folder的删除
        /// </summary>
        /// <param name="obj">删除的参数</param>
        /// <returns>返回值</returns>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
           // Only the typeid entry of obj is read, and "ptype" is passed as both type arguments.
           return BaseUtils.DeleteBase(obj["typeid"].ToString(), "ptype", "ptype", "");
        }
        /// <summary>
        /// 判断机构类别是否存在
        /// </summary>
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            // The comparisons are exact and case-sensitive. Any BaseType outside K, B, BC, E, D
            // and A returns true, and so does the fixed id 0000100001. Otherwise the "bc" record
            // decides the result. For example, BaseType "K" with branchtype 5 gives false, while
            // "k" gives true without any lookup.
            bool flag = false;
            if (BaseType!="K"&&BaseType!="B"&&BaseType!="BC"&&BaseType!="E"&&BaseType!="D"&&BaseType!="A")
            {
                return true;
            }
            else
            {
                if (typeid == "0000100001")
                {
                    return true;
                }
                else
                {
                    IHashObject obj = BaseUtils.GetBaseHashObject("bc", typeid, "");
                    if (obj.Count == 0)//预防有些部门没有机构维度数据
                        return false;
                    // A record without branchtype reads as -1, falls to the default and gives
                    // false.
                    switch (obj.GetValue<int>("branchtype", -1))
                    {
                        case 3:
                        case 4:
                        case 7:
                            flag = true;
                            break;
                        default:
                            flag = false;
                            break;
                    }
                    return flag;
                }
            }
        }
    }

    /// <summary>
    /// 基本档案树抬头pager数据源
    /// </summary>
    [Serializable]
    public class PtypeSearchPagerSource : XWDbPagerDataSource
    {
        public PtypeSearchPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
			// The timeout is set on dbHelper before ExecuteProcedure so that it applies to this
			// call.
			dbHelper.CommandTimeout = 2000;
			// The arguments are positional, so their order must match the procedure's parameter
			// list. The user id comes first, ahead of the nine query values.
			DataTable dt = dbHelper.ExecuteProcedure("FzGetGroupList",
               AppUtils.UserInfo.UserID,
               queryParams["mode"],
               queryParams["parid"],
               queryParams["fullname"],
               queryParams["usercode"],
               queryParams["stopdate"],
               queryParams["barcode"],
               queryParams["name"],
               queryParams["issuedate"],
               queryParams["searchflag"]);
            return dt;
        }
    }
}
