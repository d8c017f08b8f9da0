/*
 * Saves one record from the page. SaveData copies the current operator ID and the posted ntype,
 * id, fullname and pycode entries into procedure parameters, runs a stored procedure and returns
 * that procedure's return value to the caller.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.QP.Base
{
    [NeedLogin]
    public class BackTypeDefineEditService : PageService
    {
        /// <summary>
        /// 服务器初始化。 当新的服务被创建实例化时执行。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        [WebMethod]
        public int SaveData(IHashObject data)
        {
            int iReturn = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@nType", data["ntype"]);
                dbHelper.AddParameter("@Id",data["id"]);
                dbHelper.AddParameter("@FullName", data["fullname"]);
                dbHelper.AddParameter("@pycode", data["pycode"]);
                // The procedure's return code is passed through unchanged, so the page decides
                // what a given value means.
                iReturn = dbHelper.ExecuteReturnValueProcedure("Web_QueryBackTypeDefine");
            
            }
            return iReturn;
        }
    }
}
