/*
 * Serves the department list page. Initialize sets the branch scope from jmtype and the operator
 * and stores it both in PageParams and in the context object. It then builds DeptListPagerSource
 * over that same PageParams, so the list query runs with that branch. The web methods return the
 * parent path and the button permission flags, delete a department, and check the branch type when
 * picking. DeptPageHelper inserts and updates departments through stored procedures and clears the
 * "dtype" cache after each success.
 */
using System;
using System.Data;
using CarpaServer.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    // 部门列表
    public class DeptListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid", "");
            bool searchflag = PageParams.GetValue<bool>("searchflag", false);
            IHashObject obj = new HashObject();
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // 基础信息修改是否需要审核
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = obj;
            int jmtype = PageParams.GetValue<int>("jmtype", 0);
            BaseUtils.InitDeptLimits(Context, searchflag, jmtype);
            // 当是加盟商操作时，限定只能加盟商的门店
            // 当加盟商操作时，只有直营店才会看到“部门”菜单
            string branchid = jmtype == 0 ? 
                "00001"
                : AppUtils.UserInfo.IsJmOperator ?
                    AppUtils.UserInfo.BranchID
                    : "00004";
            // Written back into PageParams because DeptListPagerSource is built from this object
            // and passes branchid as the last argument of FzGetGroupList.
            PageParams["branchid"] = branchid;
            obj["jmtype"] = jmtype;
            obj["branchid"] = branchid;
            obj["cfullname"] = AppUtils.GetBaseFullName("branch", branchid);
            // The branch picker is shown only when jmtype is not 0. It is read-only for a
            // franchise operator, whose branch was fixed above.
            Context["branchVisible"] = jmtype == 0 ? false : true;
            Context["branchReadOnly"] = AppUtils.UserInfo.IsJmOperator;
            Context["title"] = jmtype == 0 ? "部门" : "加盟商部门";
            Context["SELECTTYPE"] = jmtype == 0 ? "15" : "16";
            Context["dataSource"] = new DeptListPagerSource(PageParams);
        }

        [WebMethod, NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Department);
        }

        // 查询路径
        [WebMethod]
        public string FzGetPath(string mode, string typeid)
        {
            // Unlike GetPath, the caller supplies the mode here instead of it being fixed to
            // departments.
            return BaseUtils.FzGetPath(mode, typeid);
        }

        // 显示屏蔽的按钮
        [NeedSyncProxy]
        [WebMethod]
        public HashObject GetDeptLimits(string parid)
        {
            HashObject pObjresl = new HashObject();
            /****添加权限****/
            pObjresl["enableAdd"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_XZ_LIMIT_001);
            /****删除权限****/
            pObjresl["enableDelete"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_SC_LIMIT_004);
            /****打印权限****/
            pObjresl["enablePrint"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_DY_LIMIT_005);
            /*****修改权限*****/
            pObjresl["enableEdit"] = AppUtils.UserInfo.CheckLimit(ModuleList.MODULE_BM_LIMIT_010103, ActionList.ACTION_XG_LIMIT_003);
            return pObjresl;
        }

        // 删除
        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Only obj["typeid"] is used; BaseUtils.DeleteBase receives it with the "department"
            // and "dtype" names.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "department", "dtype", "");
        }

        // 选择时检查门店类别
        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool blresult = false;
            // Any BaseType other than K, B, BC, E or D needs no branch check and passes.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D")
            {
                return true;
            }
            if (typeid == "00001")
            {
                blresult = true;
                return blresult;
            }
            var objbc = BaseUtils.GetBaseHashObject("bc", typeid, "");
            // An unknown branch fails. A missing branchtype reads as -1 and also fails, so only 3,
            // 4 or 7 returns true; for example branchtype 4 gives true and 2 gives false.
            if (objbc.Count == 0) return false;
            int v = objbc.GetValue<int>("branchtype", -1);
            blresult = v == 3 || v == 4 || v == 7;
            return blresult;
        }
    }

    // 部门列表数据源
    [Serializable]
    public class DeptListPagerSource : XWDbPagerDataSource
    {
        public DeptListPagerSource(IHashObject pageParams) : base(AppUtils.UserInfo.ConnectionString)
        {
            // DoQuery reads mode, parid, the filter fields and branchid from these page
            // parameters.
            queryParams = pageParams;
        }
        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            dbHelper.CommandTimeout = 2000;
            // The arguments are positional, so their order must match FzGetGroupList's parameters:
            // first the current user id, last the branchid set in Initialize.
            var dt = dbHelper.ExecuteProcedure("FzGetGroupList"
                , new object[]{ AppUtils.UserInfo.UserID
                                ,queryParams["mode"]
                                ,queryParams["parid"]
                                ,queryParams["fullname"]
                                ,queryParams["usercode"]
                                ,queryParams["stopdate"]
                                ,queryParams["barcode"]
                                ,queryParams["name"]
                                ,queryParams["issuedate"]
                                ,queryParams["searchflag"]
                                ,queryParams["branchid"]
                });
            return dt;
        }
        
    }

    // 部门对输入框操作
    [Serializable]
    class DeptPageHelper
    {
        // 编辑
        public static bool Save(HashObject obj)
        {
            // Save edits an existing department by typeid. Add and AddCategory below both insert
            // under parid with the same fields.
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                bool result = DeptPageHelper.Update(db, Convert.ToString(obj["typeid"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["comment"]));
                return result;
            }
        }
        // 添加
        public static bool Add(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                bool result = DeptPageHelper.Insert(db, Convert.ToString(obj["parid"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["branchid"]));
                return result;
            }
        }
        // 添加分类
        public static bool AddCategory(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                bool result = DeptPageHelper.Insert(db, Convert.ToString(obj["parid"]), Convert.ToString(obj["fullname"]), Convert.ToString(obj["usercode"]), Convert.ToString(obj["comment"]), Convert.ToString(obj["branchid"]));
                return result;
            }
        }
        // 插入FzInsertD详细内容
        public static bool Insert(DbHelper db/*数据库连接*/, string parid/*父级代码*/, string fullname/*名称*/,
                string usercode/*编码*/, string comment, string branchid)
        {
            // Parameters are bound by name before FzInsertD is called; NamePy is always passed
            // empty.
            db.AddParameter("ParId", parid);
            db.AddParameter("FullName", fullname);
            db.AddParameter("UserCode", usercode);
            db.AddParameter("Comment", comment);
            db.AddParameter("NamePy", "");
            db.AddParameter("branchid", branchid);
            int result = db.ExecuteReturnValueProcedure("FzInsertD");
            // A return value of 0 means success, and the cached "dtype" base info is then
            // invalidated so later reads reload the departments. Any other code goes to
            // FzInsertError along with the parent id.
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("dtype");
                return true;
            }
            else
            {
                BaseUtils.FzInsertError(db, result, parid, "部门");
                return false;
            }
        }
        //修改FzUpdateD详细内容
        public static bool Update(DbHelper db/*数据库连接*/, string typeid/*代码*/, string fullname/*名称*/,
                string usercode/*编码*/, string comment/*备注*/)
        {
            // Unlike Insert, the arguments here are positional: typeid, fullname, usercode,
            // comment and an empty last value.
            int result = db.ExecuteReturnValueProcedure("FzUpdateD", typeid, fullname, usercode, comment, "");
            // Same result handling as Insert: 0 invalidates the "dtype" cache, and other codes go
            // to FzUpdateError with the typeid.
            if (result == 0)
            {
                XWProfileCache.Current.InvalidateBaseInfoCache("dtype");
                return true;
            }
            else
            {
                BaseUtils.FzUpdateError(db, result, typeid, "部门");
                return false;
            }
        }
    }
}
