/*
 * Sets up a paged search page over btype records and serves the web methods that page calls.
 * Initialize fills the page Context with several things: a pager data source built from
 * PageParams, permission limits chosen by parid, title and visibility flags, and an obj hash
 * holding the page parameters plus branch, operator and configuration values. GetBtypeLimits,
 * FzGetPath, Delete and BranchType then answer client calls one at a time through BaseUtils and
 * the current user's limit checks. They keep no state between calls.
 */
using System;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Carpa;

namespace CarpaServer.Base
{
    public class BtypeSearchService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["dataSource"] = new BtypeSearchPagerSource(PageParams);

            string parid = PageParams.GetValue<string>("parid", "");
            int jmtype = PageParams.GetValue<int>("jmtype", 0);

            // Only the exact parid "00001" uses the Btype1 limits; any other value, including the
            // empty default, uses the Btype2 limits.
            if (parid == "00001")
            {
                BaseUtils.InitBtype1Limits(this.Context, jmtype);
            }
            else
            {
                BaseUtils.InitBtype2Limits(this.Context, jmtype);
            }

            IHashObject ihao = new HashObject();
            // The HashObject created above is discarded, so the keys set below are written onto
            // the object PageParams returned.
            ihao = PageParams;
            ihao["jmtype"] = jmtype;
            string branchid = PageParams.GetValue<string>("branchid");
            ihao["branchid"] = branchid;
            ihao["cfullname"] = AppUtils.GetBaseFullName("branch", branchid);
            // A jmtype of 0, which is also the default when the parameter is missing, hides the
            // branch field and selects "15" as SELECTTYPE below; any other value shows the field
            // and selects "16".
            this.Context["branchVisible"] = jmtype != 0;
            this.Context["branchReadOnly"] = AppUtils.UserInfo.IsJmOperator;

            ihao["parid"] = parid;
            ihao["operaterid"] = AppUtils.UserInfo.UserID;
            ihao["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover","0");

            this.Context["obj"] = ihao;

            // 设置标题
            this.Context["title"] = BaseUtils.GetBtypeTitle(parid);

            // 根据是否为加盟店界面显示不同类型的单据数据
            this.Context["SELECTTYPE"] = jmtype == 0 ? "15" : "16";

            // 档案中只有客户及银行供应商类型存在分支机构
            this.Context["isCust"] = AppUtils.Left(parid,5).Equals("00002") || AppUtils.Left(parid,5).Equals("00006");
        }

        /// <summary>
        /// 取得新编码
        /// </summary>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        [WebMethod]
        [NeedSyncProxy]
        public HashObject GetBtypeLimits(string parid)
        {
            HashObject dic = new HashObject();
            // Every flag is false when parid is "00000", whatever the user's rights; otherwise
            // each flag is the user's limit check for MODULE_CHCK_LIMIT_010105 with the matching
            // action.
            dic["enableAdd"] = ! (parid == "00000") && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_XZ_LIMIT_001);
            dic["enableDelete"] = ! (parid == "00000") && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_SC_LIMIT_004);
            dic["enablePrint"] = ! (parid == "00000") && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_DY_LIMIT_005);
            dic["enableEdit"] = ! (parid == "00000") && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_XG_LIMIT_003);
            return dic;
        }

        /// <summary>
        /// 删除单位。
        /// </summary>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // obj must carry a non-null typeid, since ToString is called on it before BaseUtils is
            // reached.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(),"btype","btype","");
        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool result = false;
            // Any BaseType outside the six listed codes returns true without a lookup.
            if (BaseType != "K"
                && BaseType != "B"
                && BaseType != "BC"
                && BaseType != "E"
                && BaseType != "D"
                && BaseType != "A"
                )
            {
                return true;
            }
            else
            {
                // typeid "00001" is accepted without a lookup. Otherwise an empty "bc" record
                // returns false, and a missing branchtype falls back to -1 and fails the test. For
                // example, branchtype 4 gives true and 5 gives false.
                if (typeid == "00001")
                {
                    result = true;
                }
                else
                {
                    IHashObject bc = BaseUtils.GetBaseHashObject("bc", typeid, "");
                    if (bc.Count == 0) return false;
                    int branchtype = bc.GetValue<int>("branchtype", -1);
                    result = (branchtype == 3 || branchtype == 4 || branchtype == 7);
                }
                return result;
            }

        }
    }
}
