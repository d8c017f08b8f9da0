/*
 * Serves the branch search page. Initialize attaches a branch list source, sets permissions and
 * passes page parameters to the client. Its web methods look up category paths, report which
 * actions are allowed under a parent, delete a branch, and decide whether a base type may use a
 * given branch.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;
using Galbenia.XiWa;

namespace CarpaServer.Base
{
    public class BranchSearchService : DbPageService
    {
        public override void  Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new BranchListPagerSource(PageParams);

            string parId = PageParams.GetValue<string>("parid", "");
            bool searchflag = PageParams.GetValue<bool>("searchflag", false);
            BaseUtils.InitBranchLimits(Context, parId, searchflag);

            IHashObject tmpObj = new HashObject();
            // This assignment drops the new HashObject: tmpObj now refers to PageParams itself, so
            // the three keys set below are written into the page parameters too.
            tmpObj = PageParams;
            tmpObj["parid"] = parId;
            tmpObj["operaterid"] = AppUtils.UserInfo.UserID;
            tmpObj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");

            Context["obj"] = tmpObj;
        }
        /// <summary>
        /// 得到分类路径名称
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }
        [WebMethod, NeedSyncProxy]
        public HashObject GetBranchLimits(string parid)
        {
            // Under parent "00000" every flag is false whatever the user's limits; under any other
            // parent each flag is the user's limit for the matching action.
            return new HashObject
            {
                { "enableAdd", parid!="00000" && AppUtils.UserInfo.CheckLimit(CarpaServer.Common.ModuleList.MODULE_CHCK_LIMIT_010105,CarpaServer.Common.ActionList.ACTION_XZ_LIMIT_001) },
                { "enableDelete", parid!="00000" && AppUtils.UserInfo.CheckLimit(CarpaServer.Common.ModuleList.MODULE_CHCK_LIMIT_010105,CarpaServer.Common.ActionList.ACTION_SC_LIMIT_004) },
                { "enablePrint", parid!="00000" && AppUtils.UserInfo.CheckLimit(CarpaServer.Common.ModuleList.MODULE_CHCK_LIMIT_010105,CarpaServer.Common.ActionList.ACTION_DY_LIMIT_005) },
                { "enableEdit",parid!="00000" && AppUtils.UserInfo.CheckLimit(CarpaServer.Common.ModuleList.MODULE_CHCK_LIMIT_010105,CarpaServer.Common.ActionList.ACTION_XG_LIMIT_003) }
            };
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            string branchid = obj["branchid"].ToString();
            return BaseUtils.DeleteBase(branchid, "branch", "bctype", "");
        }
        [WebMethod]
        public bool BranchType(string BaseType,string typeid)
        {
            bool BTypeflag = false;
            //非往来单位可以清空仓库为空
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            if (typeid == "00001") //选择为总公司
            {
                BTypeflag = true;
            }
            else
            {
                IHashObject itemBranchInfo = BaseUtils.GetBaseHashObject("bc", typeid, "");  //根据单位编号查询单位信息
                // An id with no branch record is rejected.
                if (itemBranchInfo.Count == 0)
                {
                    return false;
                }

                // A missing branchtype reads as -1 and falls to the default case, so it returns
                // false.
                int tmpBranchType = itemBranchInfo.GetValue<int>("branchtype", -1);  //0通用往来单位,1 客户,2供应商,3两者都是,4连锁门店,5连锁仓库,6物流公司,7个人
                switch (tmpBranchType)
                {
                    case 3:
                    case 4:
                    // Only types 3, 4 and 7 pass; a branchtype of 1 or 2, for example, returns
                    // false.
                    case 7: //两者都是,4连锁门店,7个人
                        BTypeflag = true;
                        break;

                    default:
                        BTypeflag = false;
                        break;
                }
            }
            return BTypeflag;
        }
    }
}
