/*
 * Serves the assist-attribute list page: Initialize puts the assist type list in the context,
 * settles a typeid in the page parameters and only then builds an AttributePagerSource from them,
 * which runs FZGetBaseInfoCommon when the pager queries. Path lookup and deletion are handed to
 * BaseUtils, and BranchType returns a flag from a base type code and a record's branchtype.
 */
using System;
using System.Data;

using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    public class AttributeService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            IHashObjectList aHoList = AppUtils.GetAssistType();
            Context["ADataSource"] = aHoList;

            // A missing typeid, or one read as 0, is replaced by the first assist type's id, or
            // stays 0 when the list is empty. This happens before the pager source is created from
            // PageParams, so the pager gets the resolved value.
            if (PageParams.GetValue<int>("typeid", 0) == 0)
            {
                if (aHoList.Count > 0)
                    PageParams["typeid"] = aHoList[0].GetValue<int>("id");
                else
                    PageParams["typeid"] = 0;
            }
            Context["dataSource"] = new AttributePagerSource(PageParams);

            BaseUtils.InitAttributeLimits(Context);
            IHashObject _hoSel = new HashObject();
            _hoSel["operaterid"] = AppUtils.UserInfo.UserID;
            _hoSel["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = _hoSel;
        }

        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {

            return BaseUtils.DeleteBase(obj["attributeid"].ToString(), "AssistAttribute","","");
          
        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool flag = false;
            // Any code other than K, B, BC, E, D or A returns true without a lookup. For those
            // six, typeid 0000100001 gives true. Otherwise the bc record is fetched: an empty
            // record gives false, branchtype 3, 4 or 7 gives true, and anything else gives false,
            // including a missing value read as -1. Example: BaseType B with branchtype 7 returns
            // true.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            if (typeid == "0000100001")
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
    public class AttributePagerSource : XWDbPagerDataSource
    {
        public AttributePagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            this.QueryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // The procedure takes its arguments by position: mode, a literal 0, then typeid.
            DataTable dt = dbHelper.ExecuteProcedure("FZGetBaseInfoCommon", new object[] { QueryParams["mode"], 0, QueryParams["typeid"] });
            return dt;
        }
    }
}
