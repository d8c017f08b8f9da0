/*
 * Serves a page for assist-type attributes. Initialize sets up the pager data source and the page
 * limits, and builds obj with the operator id and the iniover setting, which defaults to "0". The
 * web methods pass path lookups and deletes on to BaseUtils. BranchType decides whether a base
 * type may be used for a given branch record.
 */
using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;


namespace CarpaServer.Base
{
    public class AttributeVService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Context["dataSource"] = new ColorSizePagerSource(this.PageParams);
            BaseUtils.InitAttributeVLimits(this.Context);

            IHashObject obj = new HashObject();
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            //期初是否可以修改 (先读取系统配置表，在决定是否允许修改）
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            this.Context["obj"] = obj;

        }

        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // The row is deleted from the assisttype table using only the typeid in obj.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "assisttype", "", "");
        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool rtn = false;
            // Any base type other than K, B, BC, E, D and A is allowed without a branch check.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            if (typeid == "0000100001")
            {
                rtn = true;
            }
            else
            {
                IHashObject ho = BaseUtils.GetBaseHashObject("bc", typeid, "");
                // When typeid matches no bc record, the result is false.
                if (ho.Count == 0) return false;

                // A missing branchtype reads as -1, which matches no case, so the result is false.
                // Only types 3, 4 and 7 return true.
                int branchType = ho.GetValue<int>("branchtype", -1);
                switch (branchType)
                {
                    case 3:
                    case 4:
                    case 7:
                        rtn = true;
                        break;
                }
            }
            return rtn;
            
        }
    }
}
