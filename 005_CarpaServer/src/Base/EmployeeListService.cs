/*
 * Sets up the employee list page and answers its AJAX calls. Initialize reads parid and jmtype
 * from the page parameters and picks a branch id. It then fills Context with the filter object,
 * title, select type, pager source and import right that the page renders. The web methods answer
 * path, visibility, branch and usage questions, and they delete employee records or refresh the
 * cached employee data. jmtype drives most choices: 0 gives the plain list, and any other value
 * gives the franchise list with a visible branch field.
 */
using System;
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using Galbenia.Web;
using CarpaServer;

namespace CarpaServer.Base
{
    public class EmployeeListService : DbPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            // When these parameters are missing, parid is empty and jmtype is 0, so a bare request
            // opens the plain list.
            string parid = PageParams.GetValue("parid", "");
            int jmtype = PageParams.GetValue("jmtype", 0);
            BaseUtils.InitEtypeLimits(Context,jmtype);
            IHashObject obj = new HashObject();
            obj["parid"] = parid;
            obj["mode"] = "E";
            obj["jmtype"] = jmtype;
            obj["operaterid"] = AppUtils.UserInfo.UserID;
            // Example: jmtype 0 gives "00001". jmtype 1 gives the user's own branch for a
            // franchise operator and "00004" for anyone else. The same id goes into PageParams,
            // which the pager source below reads, and into obj, which the page reads.
            string branchId = jmtype == 0
                                  ? "00001"
                                  : (AppUtils.UserInfo.IsJmOperator ? AppUtils.UserInfo.BranchID : "00004");
            PageParams["branchid"] = branchId;
            Context["branchVisible"] = jmtype != 0;
            // Franchise operators cannot switch branch, because their branch id already came from
            // their own account.
            Context["branchReadOnly"] = AppUtils.UserInfo.IsJmOperator;
            obj["branchid"] = branchId;
            obj["cfullname"] = AppUtils.GetBaseFullName("branch", branchId);
            obj["inicanmodify"] = AppUtils.CheckUserConfig("sysdata", "iniover", "0");
            Context["obj"] = obj;
            Context["title"] = jmtype == 0 ? "职员" : "加盟商职员";
            Context["SELECTTYPE"] = jmtype == 0 ? "15" : "16";
            // This is built after PageParams["branchid"] is set, so the pager source sees the
            // chosen branch.
            Context["dataSource"] = new EmployeeListPagerSource(PageParams);
            Context["enableInport"] = UserLimit.ZY_ZYDR;
        }

        [WebMethod, NeedSyncProxy]
        public bool GetSerVisible()
        {
            // True when serial support is on or the edition code is "6".
            return AppUtils.CheckCanSerial() || AppUtils.GetEdition() == "6";
        }

        [WebMethod, NeedSyncProxy]
        public string GetPath(string typeId)
        {
            return BaseUtils.GetParentPath(typeId, BaseTypeOfDeleteBaseInfo.Employee);
        }

        [WebMethod]
        public string FzGetPath(string mode,string typeid)
        {
            return BaseUtils.FzGetPath(mode, typeid);
        }

        [WebMethod]
        public void UpdateBaseInfo()
        {
            XWProfileCache.Current.InvalidateBaseInfoCache("etype");
        }

        [WebMethod]
        public bool Delete(HashObject obj, string pagerId)
        {
            // Only typeid is read from the posted object; pagerId is not used.
            return BaseUtils.DeleteBase(obj["typeid"].ToString(), "employee", "etype","");
        }

        [WebMethod]
        public bool BranchType(string BaseType, string typeid)
        {
            bool bl = false;
            // Any base type outside this list returns true at once, before the branch check.
            if (BaseType != "K" && BaseType != "B" && BaseType != "BC" && BaseType != "E" && BaseType != "D" && BaseType != "A")
            {
                return true;
            }
            if (typeid == "00001")
            {
                bl = true;
            }
            else
            {
                IHashObject obj = BaseUtils.GetBaseHashObject("bc",typeid, "");
                if (obj == null) return false;
                // A missing record returns false, and a record without branchtype reads as -1 and
                // also gives false.
                switch(obj.GetValue<int>("branchtype",-1))
                {
                    case 3:
                    case 4:
                    case 7:
                        bl = true;
                        break;
                    default:
                        bl = false;
                        break;
                }
            }
            return bl;
        }

        [WebMethod]
        public void IsUsed(string typeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                const string sql = @"SELECT 1 WHERE EXISTS(SELECT 1 FROM dbo.tpx_PosEtype WHERE Typeid = '{0}')
                                                        OR EXISTS(SELECT 1 FROM dbo.tpx_PtypeSaleRight WHERE EtypeId = '{0}')";
                // Single quotes are doubled before the id is put into both EXISTS clauses; a null
                // id stays null.
                string operSql = string.Format(sql, typeid == null ? null : typeid.Replace("'", "''"));

                int count = db.ExecuteIntSQL(operSql);
                // The query gives 1 only when either table references the id, and then the call
                // ends with an exception; otherwise it returns normally.
                if (count == 1)
                {
                    throw new InvalidOperationException("此记录已经被使用，不能分类");
                }
            }
        }
    }
}
