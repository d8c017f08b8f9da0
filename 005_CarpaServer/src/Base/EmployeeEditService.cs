/*
 * Serves the employee edit dialog. Initialize loads the existing or copied employee record ("E")
 * into obj, overrides its ids with the page parameters, resolves the branch name and sets the
 * dialog flags in Context. The web methods then check full names and user codes, add or save
 * through EmployeePageHelper, and run the operator and stop-state checks. Those checks use SQL
 * built from strings passed through EscapeSql.
 */
using System;
using System.Data;
using Galbenia.Web.Ajax;
using CarpaServer.Common;
using Galbenia.Web.Script;
using Carpa;

namespace CarpaServer.Base
{
    public class EmployeeEditService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            string parid = PageParams.GetValue<string>("parid","00000");
            IHashObject obj = new HashObject();

            string typeid = PageParams.GetValue<string>("typeid", "");
            string copyTypeid = PageParams.GetValue<string>("copyTypeid", "");
            string branchid = PageParams.GetValue<string>("branchid", "00001");

            // 取得现有模块数据
            obj = BaseUtils.GetBaseHashObject("E", typeid, copyTypeid);
            // A found record replaces the branchid from PageParams with its own, falling back to
            // "00001" when the record has none; an empty result keeps the page value.
            if (obj.Count != 0)
            {
                branchid = obj.GetValue<string>("branchid", "00001");
            }

            string cfullname = AppUtils.GetBaseFullName("branch", branchid);

            obj["typeid"] = typeid;
            obj["parid"] = parid;
            obj["operaterid"] = AppUtils.UserInfo.UserID;

            obj["branchid"] = branchid;
            obj["cfullname"] = cfullname;

            this.Context["obj"] = obj;

            AppUtils.GetDigits(this.Context);
            // 检查保存按钮是否可用
            this.Context["btnOkEnabled"] = (typeid == "" || (AppUtils.Left(branchid, 5) == "00001" && UserLimit.ZY_XG) || (AppUtils.Left(branchid, 5) == "00004" && UserLimit.ZY_JMXG));
            // True only when IsBillShow is present and true; chkVisible below is also true
            // whenever an existing employee is being edited.
            this.Context["IsBillShow"] = !(!PageParams.ContainsKey("IsBillShow") || !PageParams.GetValue<bool>("IsBillShow"));
            this.Context["chkVisible"] = !(!PageParams.ContainsKey("IsBillShow") || !PageParams.GetValue<bool>("IsBillShow")) || (typeid != "");
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL string literal; null is
        /// returned as null.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        [WebMethod, NeedSyncProxy]
        public string ExistsFullName(HashObject obj)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return BaseUtils.ExistsFullName(dbHelper, BaseTypeOfDeleteBaseInfo.Employee, obj.GetValue<string>("typeid", ""), obj["fullname"]);
            }
        }

        /// <summary>
        /// 判断客户自编号
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public IHashObject ExistsUserCode(HashObject obj)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // obj must carry non-null dbname and usercode values, because ToString is called
                // on both.
                return BaseUtils.ExistsUserCode(db, obj["dbname"].ToString(), "usercode", obj["usercode"].ToString(), 1);

            }
        }

        [WebMethod]
        public bool Add(HashObject obj)
        {
            return EmployeePageHelper.Add(obj);
        }

        [WebMethod]
        public bool Save(HashObject obj)
        {
            return EmployeePageHelper.Save(obj);
        }

        /// <summary>
        /// 检查是否是操作员
        /// </summary>
        [WebMethod]
        [NeedSyncProxy]
        public bool isOperator(string etypeid)
        {
            bool result = false;

            using (DbHelper dataDb = AppUtils.CreateDbHelper())
            {
                // Matches any login user whose EtypeId starts with the given id, so a parent id
                // also matches the operators under it. Only users whose employee row is not
                // deleted count. For example, etypeid "00001" matches EtypeId "0000100003".
                string sql = string.Format(@"SELECT 1 FROM dbo.LoginUser WHERE LEFT(EtypeId,LEN('{0}')) = '{0}' 
                            AND EXISTS(SELECT 1 FROM dbo.Employee WHERE Employee.TypeId = LoginUser.EtypeId AND Employee.Deleted = 0)",EscapeSql(etypeid));
                   
                IHashObject row = dataDb.SelectFirstRow(sql);

                if (row != null) result = true;
            }

            return result;
        }

        #region 检查能否修改员工停用状态
        [NeedSyncProxy]
        [WebMethod]
        public bool CanChangeStopState(string etypeid)
        {
            using (DbHelper db = AppUtils.CreateDbHelper())
            {
                // The last five characters are cut off to get the parent id, and the change is
                // allowed only when that parent's stop value is 0. For example, "0000100002"
                // checks the row "00001".
                int stop = db.ExecuteIntSQL(string.Format("SELECT [stop] FROM dbo.Employee WHERE TypeId = '{0}'",EscapeSql(AppUtils.Left(etypeid, etypeid.Length - 5))));
                return stop == 0;
            }
        }
        #endregion

    }
}
