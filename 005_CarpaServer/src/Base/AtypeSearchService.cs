/*
 * Backs the atype search page. Initialize reads parid, type and jmtype from the page parameters
 * and sets up limits. It fills the context with branch visibility, a title, a select type and an
 * object carrying branch, parent and operator fields, then builds an AtypeSearchPagerSource from
 * the page parameters. That pager source runs FzGetGroupList with the current user id and ten
 * query parameters. The web methods return a path, per-action permission flags for a parent id, a
 * delete result and a branch type flag.
 */
using System;
using Galbenia.Web.Ajax;
using System.Data;
using Galbenia.Web.Script;

using Galbenia.XiWa.Script;
using CarpaServer.Common;

namespace CarpaServer.Base
{
    public class AtypeSearchService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = base.PageParams.GetValue<string>("parid", "");
            bool searchflag = base.PageParams.GetValue<bool>("searchflag", false);
            IHashObject obj = new HashObject();
            // From here obj refers to the object PageParams returns, so the fields assigned to obj
            // below are set on that object.
            obj = this.PageParams;

            int basetype = base.PageParams.GetValue<int>("type");
            int jmtype = base.PageParams.GetValue<int>("jmtype", 0);

            BaseUtils.InitAtypeLimits(Context, jmtype);
            PageParams["jmtype"] = jmtype;
            string branchid = PageParams.GetValue<string>("branchid");
            PageParams["branchid"] = branchid;
            // The branch field is shown for any nonzero jmtype and is read-only when
            // UserInfo.IsJmOperator is true.
            Context["branchVisible"] = jmtype != 0;
            Context["branchReadOnly"] = AppUtils.UserInfo.IsJmOperator;

            obj["branchid"] = branchid;
            obj["cfullname"] = AppUtils.GetBaseFullName("branch", branchid);
            obj["type"] = basetype;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = obj;

            Context["title"] = AtypePageHelper.getTitle(basetype, jmtype);

            // SELECTTYPE is 15 when jmtype is 0 and 16 otherwise.
            Context["SELECTTYPE"] = (jmtype == 0 ? "15" : "16");

            Context["dataSource"] = new AtypeSearchPagerSource(PageParams);
        }

        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }


        [NeedSyncProxy]
        [WebMethod]
        public HashObject GetAtypeLimits(string parid)
        {
            HashObject ret = new HashObject();
            // Each flag is false for parid 00000. For any other parid it is the user's CheckLimit
            // result for module 010105 with the action constant paired to that key.
            ret["enableAdd"] = parid != "00000" && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_XZ_LIMIT_001);
            ret["enableDelete"] = parid != "00000" && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_SC_LIMIT_004);
            ret["enablePrint"] = parid != "00000" && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_DY_LIMIT_005);
            ret["enableEdit"] = parid != "00000" && AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_CHCK_LIMIT_010105, ActionList.ACTION_XG_LIMIT_003);
            return ret;
        }
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {

            // When obj has no branchid, 0000100001 is passed as the branch.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "atype", "atype", obj.GetValue<string>("branchid", "0000100001"));

        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool flag = false;
            // This makes the same decision as the attribute page's BranchType, except that the
            // shortcut typeid is 00001. Codes outside K, B, BC, E, D and A give true. For those
            // codes an empty bc record gives false, and branchtype 3, 4 or 7 gives true. Example:
            // BaseType E with typeid 00001 returns true with no lookup.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            if (typeid == "00001")
            {
                flag = true;
            }
            else
            {
                IHashObject _hoEmpDept = BaseUtils.GetBaseHashObject("bc", typeid, "");
                if (_hoEmpDept.Count == 0) return false;
                switch (_hoEmpDept.GetValue<int>("branchtype", -1))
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
            }
            return flag;
        }
    }

    [Serializable]
    public class AtypeSearchPagerSource : XWDbPagerDataSource
    {
        public AtypeSearchPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.QueryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // Arguments are positional and must stay in the procedure's order: user id, then mode,
            // parid, fullname, usercode, stopdate, barcode, name, issuedate, searchflag and
            // branchid.
            DataTable dt = dbHelper.ExecuteProcedure("FzGetGroupList", new object[] { AppUtils.UserInfo.UserID, QueryParams["mode"], QueryParams["parid"], QueryParams["fullname"], QueryParams["usercode"], QueryParams["stopdate"], QueryParams["barcode"], QueryParams["name"], QueryParams["issuedate"], QueryParams["searchflag"], QueryParams["branchid"] });
            return dt;
        }
    }

}
