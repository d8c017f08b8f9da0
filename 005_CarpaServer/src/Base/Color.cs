/*
 * Backs the color base-info page. Initialize puts into the page Context a paged data source built
 * from the page parameters, the pctype limits, and an "obj" holding the current user ID and an
 * "inicanmodify" value. The web methods pass path lookup, deletion and reordering on to BaseUtils
 * and ColorSizePageHelper, clear three base-info caches, and decide whether a branch type counts
 * as usable. ColorSizePagerSource fills the pages by calling the FZGetBaseInfoCommon procedure
 * with the page's "mode".
 */
using System;
using System.Web;

using Carpa;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    /// <summary>
    /// 颜色
    /// </summary>
    public class ColorService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            // The data source keeps the PageParams object, so DoQuery later reads "mode" from
            // these same parameters.
            base.Context["dataSource"] = new ColorSizePagerSource(base.PageParams);
            BaseUtils.InitPctypeLimits(base.Context);

            //设置界面变量
            IHashObject obj = new HashObject();
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // Stores whatever CheckUserConfig returns for the sysdata/iniover setting checked
            // against "0", so the page can read it as a variable.
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            base.Context["obj"] = obj;
        }


        /// <summary>
        /// 获取选中节点的全路名
        /// 注：端发送的参数值的类型必须指定
        /// </summary>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        /// <summary>
        /// [删除使用]使用(No Wait)方式调用
        /// 由于调用存储过程时如果使用(Wait)方式，因为是长时进程，将导致整个站点无法刷新页面
        /// </summary>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Only "colorid" is read from obj, and pagerId is not used. The record is removed as a
            // "color" of base type "pctype".
            return BaseUtils.DeleteBase(obj["colorid"].ToString(), "color", "pctype", "");
        }

        /// <summary>
        /// 调整排序
        /// </summary>
        [WebMethod]
        public int SaveOrder(IHashObject[] data, string mode)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return ColorSizePageHelper.SaveOrder(data, mode);
            }
        }

        /// <summary>
        /// 从数据库重新加载基本资料缓存
        /// </summary>
        [WebMethod]
        public void UpdateBaseInfo()
        {
            // The ptype and pstype caches are cleared as well as pctype, so all three reload from
            // the database.
            XWProfileCache.Current.InvalidateBaseInfoCache("ptype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pctype");
            XWProfileCache.Current.InvalidateBaseInfoCache("pstype");
        }

        /// <summary>
        /// 只有分店类型可以被加盟商使用
        /// </summary>
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            // Any BaseType outside K, B, BC, E, D and A returns true without a branch lookup.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            else
            {
                IHashObject branch = new HashObject();
                bool booL;
                // The head-office ID is accepted as a public branch without looking it up.
                if (typeid == "0000100001")  //总店默认为公共分店
                {
                    booL = true;
                }
                else
                {
                    branch = BaseUtils.GetBaseHashObject("bc", typeid, "");
                    // If no branch record is found for typeid, the result is false.
                    if (branch.Count == 0) return false;
                    int branchtype = branch.GetValue<int>("branchtype", -1);
                    // A missing branchtype defaults to -1 and so fails. Only types 3, 4 and 7
                    // pass: for example, 4 gives true and 5 gives false.
                    booL = (branchtype == 3 || branchtype == 4 || branchtype == 7);
                }
                return booL;
            }
        }
    }

    [Serializable]
    public class ColorSizePagerSource : XWDbPagerDataSource
    {
        public ColorSizePagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override System.Data.DataTable DoQuery(DbHelper dbHelper)
        {
            // The command timeout is raised to 2000 before the procedure runs.
            dbHelper.CommandTimeout = 2000;

            // 颜色
            System.Data.DataTable dt = dbHelper.ExecuteProcedure("FZGetBaseInfoCommon",
                    queryParams["mode"],    //类型
					0   //--searchflag
                    );
             // The searchflag argument is always 0 here.
             return dt;
        }

    }
}
