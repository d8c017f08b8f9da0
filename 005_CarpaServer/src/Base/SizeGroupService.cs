/*
 * Backs a size group page. Initialize supplies a ColorSizePagerSource, the shared base-data
 * permission flags and a small object with the user id and a config check. The web methods pass
 * through to BaseUtils and ColorSizePageHelper for path lookup, delete and sort order, and
 * BranchType decides from a branch whether a record may be edited.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using System.Data;

namespace CarpaServer.Base
{
    public class SizeGroupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["dataSource"] = new ColorSizePagerSource(PageParams);
            BaseUtils.InitPsgtypeLimits(Context);
            IHashObject psgtype = new HashObject();
            psgtype["operaterid"] = AppUtils.UserInfo.UserID;
            psgtype["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = psgtype; 
        }
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Only sizegroupid is read from the posted row.
            return BaseUtils.DeleteBase(obj["sizegroupid"].ToString(), "sizegroup", "", "");
        }

        /// <summary>
        /// 保存组排序
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        [WebMethod]
        public int SaveOrder(IHashObject[] data, string mode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                //调用服务器端保存方法
                return ColorSizePageHelper.SaveOrder(data, mode);
            }
        }

        /// <summary>
        /// 1、若分支机构ID为0000100001(公司管理系统——配置——基本参数—分支机构列表)
        /// 2、若分支机构为总公司、公司管理系统——配置——基本参数—分支机构列表1)，则可以编辑
        /// </summary>
        /// <param name="BaseType">K 款式 B 商品 BC 分支机构 E 员工 D 部门A 分组</param>
        /// <returns>true:总公司分支机构、总公司(加盟分支机构) false：加盟商分支机构、加盟商</returns>
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            // Only the six listed codes go on to the branch check; any other code returns true at
            // once.
            bool result = false;
            switch (BaseType)
            {
                case "K":
                case "B":
                case "BC":
                case "E":
                case "D":
                case "A":
                    break;
                //其他类型不需要判断，直接返回TRUE
                default:
                    return true;
            }

            // The fixed id is accepted without a lookup; every other id is loaded as a branch
            // record.
            if (typeid == "0000100001")
            {
                result = true;
            }
            else
            {
                IHashObject hashob = BaseUtils.GetBaseHashObject("bc", typeid, "");
                // An empty lookup returns false. A branchtype of 3, 4 or 7 gives true; anything
                // else gives false, and a missing branchtype reads as -1. Example: branchtype 5
                // gives false.
                if (hashob.Count == 0) return false;
                switch (hashob.GetValue<int>("branchtype", -1))
                {
                    case 3:
                    case 4:
                    case 7:
                        result = true;
                        break;
                    default:
                        result = false;
                        break;
                }
            }
            return result;
        }

    }
}
