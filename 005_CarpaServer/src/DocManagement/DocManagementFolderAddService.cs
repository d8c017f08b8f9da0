/*
 * Lets a logged-in user create or rename a document folder. The request's own keys are sent,
 * together with a parent id and the current user's id, to one of two stored procedures.
 */
using Galbenia.Web.Script;
using Galbenia.Web.Ajax;

namespace CarpaServer.DocManagement
{
    #region 服务端类代码

    [NeedLogin]
    public class DocManagementFolderAddService : PageService
    {
        #region Initialize - 初始化

        /// <summary>
        /// 初始化服务端类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        /// <summary>
        /// 保存文件夹
        /// </summary>
        /// <param name="queryParams"></param>
        [WebMethod]
        public void AddFolder(IHashObject queryParams)
        {
            // The selected tree node becomes the parent id, and the user id travels as etypeid, so
            // both procedures get these on top of the client's keys.
            queryParams["parid"] = queryParams["node"];
            queryParams["etypeid"] = UserInfo.UserID;
            using (var db = AppUtils.CreateDbHelper())
            {
                // Only the exact value "a" adds a folder; any other optype renames.
                if (queryParams["optype"].ToString() == "a")
                {
                    db.ExecuteNonQueryProcedure("Gp_AddFolder", queryParams);
                }
                else
                {
                    db.ExecuteNonQueryProcedure("Gp_RenameFolder", queryParams);
                }
            }
        }
    }
    #endregion
}
