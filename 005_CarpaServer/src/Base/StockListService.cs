/*
 * Backs the warehouse list page. Initialize sets "parid" and "branchid" to "00000" when they are
 * absent and writes them back into PageParams, which KtypeListPagerSource later reads. It then
 * sets limits, the title, the page variables and a tree from FnGetBaseTree, all of which depend on
 * jmtype. The web methods return paths and per-parent permission flags, delete a warehouse, check
 * branch types, clear the ktype cache, and throw when a warehouse is already referenced.
 * KtypeListPagerSource maps the root branch to a real branch ID and calls FzGetGroupList.
 */
using System;
using System.Data;
using System.Web;
using Galbenia.Web.Ajax;
using Galbenia.XiWa.Script;
using Galbenia.Web.Script;
using Carpa;
using Galbenia.Web;

namespace CarpaServer.Base
{
    public class StockListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            //节点编码parid,默认为根节点
            string parid = base.PageParams.GetValue<string>("parid", "00000");
            // The value is written back because the pager source reads "parid" from this same
            // PageParams object.
            base.PageParams["parid"] = parid;

            //分店编码branchid,默认为根节点
            string branchid = base.PageParams.GetValue<string>("branchid", "00000");
            // The root value "00000" is not sent to the database as it stands; DoQuery replaces it
            // with a real branch ID.
            base.PageParams["branchid"] = branchid;

            //设置界面变量
            base.Context["dataSource"] = new KtypeListPagerSource(base.PageParams);

            bool searchflag = base.PageParams.GetValue<bool>("searchflag", false);
            // jmtype selects the limits, the title, the tree rows and the branch used when
            // branchid is the root.
            int jmtype = base.PageParams.GetValue<int>("jmtype", 0);   //加盟商未处理前type=0   加盟商处理后type=1

            BaseUtils.InitKtypeLimits(base.Context, jmtype);

            //设置界面变量
            IHashObject param = new HashObject();
            param["parid"] = parid;
            param["mode"] = "K";                            //处理模式,K-按仓库视角,B-按所属分店视角
            param["operaterid"] = AppUtils.UserInfo.UserID; //当前用户ID
            param["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            param["jmtype"] = jmtype;
            base.Context["obj"] = param;

            // A jmtype of 0 gives the plain warehouse title. Any other value gives the franchisee
            // warehouse title.
            base.Context["title"] = jmtype == 0 ? "仓库" : "加盟商仓库";

            // The tree is built from the procedure's name, id and parentid columns, with "0" as
            // the root parent value.
            base.Context["tree"] = new DbTreeDataSource(GetData(jmtype), "name", "id", "parentid", "0");
            base.Context["enableInport"] = UserLimit.CHCK_CKDR;
        }

        private static DataTable GetData(int jmtype)
        {
            DataTable dt = new DataTable();
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // FnGetBaseTree is called with an empty first argument, the current user ID and
                // jmtype.
                dt = db.ExecuteProcedure("FnGetBaseTree", new object[] { "", AppUtils.UserInfo.UserID, jmtype });
            }
            return dt;
        }

        [WebMethod]
        public void UpdateBaseInfo()
        {
            XWProfileCache.Current.InvalidateBaseInfoCache("ktype");
        }

        [WebMethod, NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Stock);
        }

        /// <summary>
        /// 获取选中节点的全路名
        /// 属性没有End11后缀
        /// </summary>
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        /// <summary>
        /// 获取仓库分类权限
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public HashObject GetKtypeLimits(string parid)
        {
            HashObject obj = new HashObject();
            // Under the root parid "00000", all four actions are disabled whatever the user's
            // rights. Under any other parent, each action follows its own UserLimit flag.
            obj["enableAdd"] = parid == "00000" ? false : UserLimit.CHCK_XZ;
            obj["enableDelete"] = parid == "00000" ? false : UserLimit.CHCK_SC;
            obj["enablePrint"] = parid == "00000" ? false : UserLimit.CHCK_DY;
            obj["enableEdit"] = parid == "00000" ? false : UserLimit.CHCK_XG;
            return obj;
        }

        /// <summary>
        /// [删除]使用(No Wait)方式调用
        /// 由于调用存储过程时如果使用(Wait)方式，因为是长时进程，将导致整个站点无法刷新页面
        /// </summary>
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Only "typeid" is read from obj, and the record is deleted as a "stock" of base type
            // "ktype".
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "stock", "ktype", "");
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
                // Here the head-office ID is the five-character "00001", and it counts as a public
                // branch without a lookup.
                if (typeid == "00001")  //总店默认为公共分店
                {
                    booL = true;
                }
                else
                {
                    branch = BaseUtils.GetBaseHashObject("bc", typeid, "");
                    // If no branch record is found for typeid, the result is false. Otherwise only
                    // branch types 3, 4 and 7 pass, and a missing type defaults to -1.
                    if (branch.Count == 0) return false;
                    int branchtype = branch.GetValue<int>("branchtype", -1);
                    booL = (branchtype == 3 || branchtype == 4 || branchtype == 7);
                }
                return booL;
            }
        }

        /// <summary>
        /// 输入参数类型被修改为string，原因是存储过程相应参数类型改为nvarchar
        /// </summary>
        /// <param name="typeid"></param>
        [WebMethod]
        public void IsUsed(string typeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // A null typeid becomes an empty string, and single quotes are doubled before the
                // value is placed in the SQL text.
                string sSql = string.Format("SELECT 1 FROM tpx_CheckPointNdx WHERE KtypeID = '{0}'", (typeid ?? "").Replace("'", "''"));
                int iResult = dbHelper.ExecuteIntSQL(sSql);

                // The method throws only when the query returns exactly 1. Any other result lets
                // it return normally.
                if (iResult == 1)
                {
                    throw new InvalidOperationException("该记录已被使用过，不能分类");
                }
            }
        }
    }

    [Serializable]
    public class KtypeListPagerSource : XWDbPagerDataSource
    {
        public KtypeListPagerSource(IHashObject pageParams)
            : base(AppUtils.UserInfo.ConnectionString)
        {
            queryParams = pageParams;
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            string branchid = queryParams.GetValue<string>("branchid");
            // The root branch is replaced with a real ID: jmtype 1 gives "00004", and any other
            // jmtype gives "00001".
            if (branchid == "00000")
            {
                if (queryParams.GetValue<int>("jmtype") == 1)
                {
                    branchid = "00004";
                }
                else
                {
                    branchid = "00001";
                }
            }

            dbHelper.CommandTimeout = 2000;

            // The arguments are positional and must follow the procedure's parameter order, with
            // the mapped branchid last.
            DataTable dt = dbHelper.ExecuteProcedure("FzGetGroupList",
                AppUtils.UserInfo.UserID,    //用户ID
                queryParams["mode"],         //界面类型,K-仓库视角,B-分店视角
                queryParams["parid"],        //仓库上级类型
                queryParams["fullname"],     //仓库全称
                queryParams["usercode"],     //助记符
                queryParams["stopdate"],     //停用日期
                queryParams["barcode"],      //自定义编码
                queryParams["name"],         //仓库/分店简称
                queryParams["issuedate"],     //开业日期
                queryParams["searchflag"],	//searchflag
                 branchid	//branchid
           );

            return dt;
        }
    }
}
