/*
 * Lets the login-user management page list users through an OM_LoginUsersPagerSource and delete
 * them by TypeID.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

namespace CarpaServer.Base
{
    [NeedLogin]
    public class OM_UserManageService : PageService
    {
        public override void Initialize()
        {
            base.Initialize();
            Context["obj"] = new OM_LoginUsersPagerSource(PageParams);
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="dtypeid">部门串</param>
        /// <returns></returns>
        [WebMethod]
        public int DeleteMethod(int dtypeid)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // Returns the count of deleted rows, so 0 means no row had that TypeID. Because
                // dtypeid is an int, the formatted condition is always a plain number.
                return dbHelper.ExecuteNonQuerySQL(string.Format("DELETE FROM OM_LoginUsers WHERE TypeID={0}",  dtypeid));
            }
        }
    }
}
