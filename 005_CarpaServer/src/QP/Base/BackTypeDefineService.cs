/*
 * Login-required paged query over Web_QueryBackTypeDefine, started for the current operator with
 * nType q, Id -1 and empty name filters. DelData calls the same procedure with values supplied by
 * the caller.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;
using CarpaServer;

namespace CarpaServer.QP.Base
{
    [NeedLoginAttribute]
    public class BackTypeDefineService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();

            PagerDataSourceName = "BackTypeDefineDataSource";
            ProcedureName = "Web_QueryBackTypeDefine";
            QueryParams["OperatorId"] = UserInfo.UserID;
            QueryParams["Id"] = "-1";
            QueryParams["FullName"] = "";
            QueryParams["nType"] = "q";
            QueryParams["pycode"] = "";
        }

        /// <summary>
        /// Passes ntype, id, fullname and pycode from the client hash, together with the operator
        /// id, and returns the procedure's return value; what the call does depends on the ntype
        /// sent.
        /// </summary>
        [WebMethod]
        public int DelData(IHashObject data)
        {
            int returnvalue = 0;
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("@OperatorId", UserInfo.UserID);
                dbHelper.AddParameter("@nType", data["ntype"]);
                dbHelper.AddParameter("@Id", data["id"]);
                dbHelper.AddParameter("@FullName", data["fullname"]);
                dbHelper.AddParameter("@pycode", data["pycode"]);
                returnvalue = dbHelper.ExecuteReturnValueProcedure("Web_QueryBackTypeDefine");
            }
            return returnvalue;
        }
    }
}
