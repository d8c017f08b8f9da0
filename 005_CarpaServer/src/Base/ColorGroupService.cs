/*
 * Backs a color and size group list page. Initialize puts a ColorSizePagerSource built from
 * PageParams, the pcgtype limits, and an obj hash with the operator id and the iniover setting
 * into the page Context. The web methods then fetch new codes, delete groups, save ordering and
 * test branch types through BaseUtils and ColorSizePageHelper.
 */
using System.Data;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Carpa;

namespace CarpaServer.Base
{
    public class ColorGroupService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();

            this.Context["dataSource"] = new ColorSizePagerSource(PageParams);

            BaseUtils.InitPcgtypeLimits(this.Context);

            IHashObject obj = new HashObject();
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover","0");
            this.Context["obj"] = obj;
        }

        /// <summary>
        /// 取得新编码
        /// </summary>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        /// <summary>
        /// 删除颜色/尺码组
        /// </summary>
        [WebMethod]
        public bool Delete(HashObject obj,string pagerId)
        {
            // Groups are deleted by obj["colorgroupid"], which must be non-null because ToString
            // is called on it.
            return BaseUtils.DeleteBase(obj["colorgroupid"].ToString(), "colorgroup", "", "");
        }

        /// <summary>
        /// 保存排序
        /// </summary>
        [WebMethod]
        public int SaveOrder(IHashObject[] data, string mode)
        {
            // The DbHelper opened here is not passed to SaveOrder; it is disposed when the using
            // block ends, after SaveOrder has returned.
            using (DbHelper dataDb = AppUtils.CreateDbHelper())
            {
                return ColorSizePageHelper.SaveOrder(data, mode);
            }
        }

        /// <summary>
        /// 业务合作方颜色设置相关设置业务判定
        /// </summary>
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool result = false;
            // Works like the btype search page, except that the typeid accepted without a lookup
            // is "0000100001". BaseTypes outside the six listed return true, a missing bc record
            // returns false, and otherwise branchtype 3, 4 or 7 gives true.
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
                if (typeid == "0000100001")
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
