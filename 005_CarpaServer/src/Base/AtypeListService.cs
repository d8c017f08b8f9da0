/*
 * Backs the account list page and its web methods. Initialize works out which branch to show from
 * jmtype and the operator. It writes that branch back into the page parameters, and only then
 * builds AtypeListPagerSource, so the list is queried for that branch. The web methods compute the
 * permissions for a parent node, delete, stop or start accounts, and check whether an account is
 * referenced elsewhere before it may be deleted or categorized.
 */
namespace CarpaServer.Base
{
    using Galbenia.Web.Ajax;
    using Galbenia.Web.Script;
    using System;
    using System.Data;
    using Galbenia.XiWa.Script;
    using Galbenia.Web;

    public class AtypeListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = base.PageParams.GetValue<string>("parid", "");
            int type = base.PageParams.GetValue<int>("type");
            bool searchFlag = base.PageParams.GetValue<bool>("searchflag", false);
            IHashObject obj2 = new HashObject();
            int jmType = base.PageParams.GetValue<int>("jmtype", 0);
            BaseUtils.InitAtypeLimits2(parid, this.Context, jmType);
            obj2["jmtype"] = jmType;
            IHashObject obj3 = new HashObject();
            // GetFirstBranch is queried only for jmtype 1; otherwise obj3 stays an empty object.
            if (jmType == 1)
            {
                obj3 = AtypePageHelper.GetFirstBranch();
            }
            // jmtype 0 always uses 0000100001. Otherwise an IsJmOperator user keeps their own
            // branch, and others get the first eligible branch, which is empty when none exists.
            string branchId = jmType == 0 ? "0000100001" : (AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : obj3.GetValue<string>("branchid"));
            // This is written into PageParams before the data source is created below, because
            // AtypeListPagerSource reads branchid from these same parameters.
            base.PageParams["branchid"] = branchId;
            base.Context["branchVisible"] = jmType != 0;
            base.Context["branchReadOnly"] = AppUtils.UserInfo.IsJmOperator;
            obj2["branchid"] = branchId;
            obj2["cfullname"] = AppUtils.GetBaseFullName("branch", branchId);
            obj2["type"] = type;
            obj2["parid"] = parid;
            obj2["type"] = type;
            obj2["operaterid"] = AppUtils.UserInfo.UserID;
            obj2["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            base.Context["title"] = AtypePageHelper.getTitle(type, jmType);
            base.Context["obj"] = obj2;
            // SELECTTYPE is 15 for jmtype 0 and 16 otherwise.
            base.Context["SELECTTYPE"] = jmType == 0 ? "15" : "16";
            base.Context["dataSource"] = new AtypeListPagerSource(base.PageParams);
        }

        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }
        /// <summary>
        /// The root parent 00000 disables add, delete, edit and category creation whatever the
        /// permissions are, while printing depends only on its flag. jmtype 1 reads the KJKM_JM
        /// flags; any other value reads the plain KJKM flags.
        /// </summary>
        [WebMethod, NeedSyncProxy]
        public HashObject GetAtypeLimits(string parid, int jmtype)
        {
            HashObject obj = new HashObject();
            if (jmtype == 1)
            {
                obj["enableAdd"] = (parid != "00000") && UserLimit.KJKM_JMXZ;
                obj["enableDelete"] = (parid != "00000") && UserLimit.KJKM_JMSC;
                obj["enablePrint"] = UserLimit.KJKM_JMDY;
                obj["enableEdit"] = (parid != "00000") && UserLimit.KJKM_JMXG;
                obj["enableAddCategory"] = (parid != "00000") && UserLimit.KJKM_JMFL;
                return obj;
            }
            obj["enableAdd"] = (parid != "00000") && UserLimit.KJKM_XZ;
            obj["enableDelete"] = (parid != "00000") && UserLimit.KJKM_SC;
            obj["enablePrint"] = UserLimit.KJKM_DY;
            obj["enableEdit"] = (parid != "00000") && UserLimit.KJKM_XG;
            obj["enableAddCategory"] = (parid != "00000") && UserLimit.KJKM_FL;
            return obj;
        }
        /// <summary>
        /// Returns true when GetFirstBranch finds no branch, that is, when its branchid comes back
        /// empty.
        /// </summary>
        [WebMethod]
        public bool IsHaveBranch()
        {
            IHashObject obj2 = AtypePageHelper.GetFirstBranch();
            return (obj2.GetValue<string>("branchid") == "");
        }
        /// <summary>
        /// When obj has no branchid, the delete targets branch 0000100001.
        /// </summary>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            string branchId = obj.GetValue<string>("branchid", "0000100001");
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "atype", "atype", branchId);
        }
        [WebMethod, NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Atype);
        }
        /// <summary>
        /// Stop and Start clear the cached pager data for pagerId before changing the account, so
        /// the list is reloaded on the next fetch.
        /// </summary>
        [WebMethod]
        public bool Stop(HashObject obj, string pagerId, bool stop)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Stop(obj, BaseTypeOfDeleteBaseInfo.Atype);
        }
        [WebMethod]
        public bool Start(HashObject obj, string pagerId)
        {
            InvalidatePagerDataSourceCache(pagerId);
            return BaseUtils.Start(obj, BaseTypeOfDeleteBaseInfo.Atype);
        }
        /// <summary>
        /// Base types other than K, B, BC, E, D and A always return true. Otherwise typeid
        /// 0000100001 returns true and an unknown bc record returns false. A record with branchtype
        /// 3, 4 or 7 returns true, and a missing branchtype reads as -1 and gives false.
        /// </summary>
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool flag = false;
            if (((((BaseType != "K") && (BaseType != "B")) && ((BaseType != "BC") && (BaseType != "E"))) && (BaseType != "D")) && (BaseType != "A"))
            {
                return true;
            }
            if (typeid == "0000100001")
            {
                flag = true;
                return flag;
            }
            IHashObject obj2 = BaseUtils.GetBaseHashObject("bc", typeid, "");
            if (obj2.Count == 0) return false;
            int num = obj2.GetValue<int>("branchtype", -1);
            switch (num)
            {
                case 3:
                case 4:
                case 7:
                    flag = true;
                    break;
                default:
                    break;
            }
            return flag;
        }
        /// <summary>
        /// Returns normally when the account is not referenced. Otherwise it throws
        /// InvalidOperationException at the first of three checks that finds a reference, so the
        /// client receives the matching message.
        /// </summary>
        [WebMethod]
        public void CanAtypeDeleteOrCate(string atypeid)
        {
            using (DbHelper helper = AppUtils.CreateDbHelper())
            {
                // SqlText doubles single quotes so that the id stays inside the SQL literals
                // below.
                string id = AtypePageHelper.SqlText(atypeid);
                string sql = string.Format("SELECT 1 WHERE EXISTS(SELECT 1 FROM dbo.DZTConfig WHERE AtypeSCKF = '{0}' OR AtypeTFSR = '{0}' OR AtypeYFZC = '{0}' OR AtypeZFB = '{0}')", id);
                if (helper.ExecuteIntSQL(sql) == 1)
                {
                    throw new InvalidOperationException(string.Format("当前会计科目已在店帐通中使用，不能分类", new Object[0]));
                }
                sql = string.Format("SELECT 1 FROM dbo.tpx_PosCashTypeConfig WHERE Atypeid = '{0}'", id);
                if (helper.ExecuteIntSQL(sql) == 1)
                {
                    throw new InvalidOperationException(string.Format("当前会计科目已在POS中使用，不能分类", new Object[0]));
                }
                sql = string.Format("SELECT 1 FROM dbo.Branch WHERE Deleted=0 AND PayAtypeId = '{0}'", id);
                if (helper.ExecuteIntSQL(sql) == 1)
                {
                    throw new InvalidOperationException(string.Format("当前会计科目已在机构付款科目中使用，不能分类", new Object[0]));
                }
            }
        }
    }
}
