/*
 * Serves a login-only page for moving a document into another folder. On load it builds a folder
 * tree into the page context. A web method then moves the chosen document through a stored
 * procedure. Each database call opens its own helper, which is disposed when the call ends.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.DocManagement
{
    [NeedLogin()]
    public class DocMovePathSelectService : PageService
    {
        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // The tree is built once at load and stored under DocPath; GetTree stays callable as a
            // web method for later reloads.
            Context["DocPath"] = GetTree(PageParams);
        }
        #endregion

        #region 移动到文件夹
        [WebMethod()]
        public object GetTree(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DocMovePathSelectHelper helper = new DocMovePathSelectHelper(dbHelper);

                // Only the first five characters of pathid pick the folders, so a pathid shorter
                // than five characters makes Substring throw.
                return new DbTreeDataSource(
                    helper.GetTreeViewData(PageParams["pathid"].ToString().Substring(0, 5)), //根据用户级别，判断出能找到的所有文件夹
                    "fullname", //显示列名
                    "typeid",   //标识列名
                    "parid",    //父类标识列名 
                    "root"      //返回根节点 
                    );
            }
        }
        #endregion
        #region 单据移动
        /// <summary>
        /// 单据移动
        /// </summary>
        /// <param name="data">数据对象</param>
        [WebMethod()]
        public void DocMoveFile(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {                
                dbHelper.AddParameter("@newpathid", data["newpathid"]);
                dbHelper.AddParameter("@filename", data["fullname"]);
                dbHelper.AddParameter("@id", data["id"]);
                // The logged-in user's ID is passed to the procedure as @etypeid.
                dbHelper.AddParameter("@etypeid", UserInfo.UserID);
                dbHelper.ExecuteNonQueryProcedure("Gp_MoveDocFile");
            }
        }
        #endregion
    }
}
