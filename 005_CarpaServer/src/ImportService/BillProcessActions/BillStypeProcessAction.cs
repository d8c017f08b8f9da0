/*
 * Validates a branch reference from an import row and returns null on success, or a message from
 * the first check that fails. The branch is looked up by name or code as configured. It must be
 * undeleted, have no children and carry a typeid, and it must have no SType_UserConfig row with
 * Value 1. For any user except 00001, the branch must also be covered by the user's rights.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;
namespace CarpaServer.ImportService.BillProcessActions
{
    public class BillStypeProcessAction
    {
        public static string Process(string stypeFullName, out string stypeid, DbHelper dbHelper, ConfigInfo configInfo)
        {
            stypeid = null;

            string sqlFilter = null;

            string message = null;

            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    sqlFilter = "FullName = @Value";
                    message = "名称";
                    break;

                case BaseInfoCheckerKey.ByCode:
                    sqlFilter = "UserCode = @Value";
                    message = "编号";
                    break;

            }

            if (stypeFullName == string.Empty)
                return string.Format("分支机构{0}不能为空!", message);

            string sql = string.Format("SELECT typeid,sonnum FROM Stype WHERE {0} AND Deleted=0", sqlFilter);

            dbHelper.AddParameter("@Value", stypeFullName);

            IHashObject obj = dbHelper.SelectFirstRow(sql);

            if (obj == null)
                return "分支机构不存在！";

            // A nonzero sonnum means the row has children, so it is rejected.
            if (obj.GetValue<int>("sonnum") != 0)
                return "分支机构不能为父节点";

            // stypeid is set here, before the later checks, so callers should rely on it only when
            // the result is null.
            stypeid = obj.GetValue<string>("typeid", string.Empty);
            if (string.IsNullOrEmpty(stypeid))
                return "分支机构信息不合法";

            sql = "SELECT stypeid FROM SType_UserConfig WHERE StypeId = @stypeid and Value = 1";

            dbHelper.AddParameter("stypeid", stypeid);

            obj = null;
            obj = dbHelper.SelectFirstRow(sql);

            if (obj != null)
                return "分支机构已开帐!";

            if (configInfo.UserID != "00001")
            {
                //只具备相应分支机构权限的人才能操作此分支机构。
                obj = null;

                // Passes if the user has MangerSTypeID 00000, or has an stype_l row with flag 1
                // whose typeid is a prefix of the branch: row 0001 covers branch 00010002.
                sql = " SELECT 1 WHERE EXISTS(SELECT 0 FROM LoginUser WHERE ETypeId = @UserID AND MangerSTypeID = '00000') OR EXISTS(SELECT 1 FROM stype_l WHERE etypeid=@userid AND flag=1 AND @typeid LIKE typeid+'%')";

                dbHelper.AddParameter("@userid", configInfo.UserID);
                dbHelper.AddParameter("@typeid", stypeid);
                if (dbHelper.ExecuteScalerSQL(sql) == null)
                    return "当前操作员不具备该分支机构的权限";
            }
            return null;
        }
    }
}
