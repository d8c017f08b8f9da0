/*
 * Backs the holiday setup page. Initialize configures the paged Web_QueryVacation query with an
 * empty stypeid and the operator's id. It also puts three permission flags into the context for
 * the add, edit and delete controls. DelData removes one holiday through Gp_DelVacation.
 */
using Galbenia.XiWa.Script;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Common;

namespace CarpaServer.Attendance
{
    /// <summary>
    /// 节假日设置
    /// </summary>
    [NeedLogin]
    public class VacationSetupService : XWDbQueryPageService
    {
        public override void Initialize()
        {
            base.Initialize();
            this.PagerDataSourceName = "VacationDataSource";
            this.ProcedureName = "Web_QueryVacation";
            this.QueryParams["stypeid"] = "";
            //插入操作员ID。
            this.QueryParams["OperatorID"] = UserInfo.UserID;
            //权限控制
            this.Context["isaddvisible"] = Limit.LIMIT_TIMEWORK_HOLODY_SET_NEW;
            // Each flag is copied straight from the matching Limit value for the holiday set
            // permissions.
            this.Context["ismodvisible"] = Limit.LIMIT_TIMEWORK_HOLODY_SET_EDIT;
            this.Context["isdelvisible"] = Limit.LIMIT_TIMEWORK_HOLODY_SET_DEL;
        }

        /// <summary>
        /// 删除节假日
        /// </summary>
        /// <param name="data">选中的数据节假日ID</param>
        [WebMethod]
        public void DelData(IHashObject data)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                // The parameter name has no "@" prefix, and the id is taken unchanged from
                // data["id"].
                dbHelper.AddParameter("id", data["id"]);
                dbHelper.ExecuteNonQueryProcedure("Gp_DelVacation");
            }
        }
    }
}
