/*
 * Resolves an employee name or code from an imported row to that employee's Employee typeid, and
 * rejects blank, unknown, deleted or parent-node employees. Both methods return null on success
 * and an error message otherwise, so callers treat any non-null result as the row's error. Process
 * chooses the lookup column from configInfo.BaseInfoKey and returns the ID through an out
 * parameter. ProcessWx always matches on FullName and writes the ID back into its ref argument.
 */
using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    public class EmployeeProcessAction
    {

        public static string Process(string employeeKeyValue, out string eTypeId, DbHelper helper, ConfigInfo configInfo)
        {


            string filterString = null;
            string filterFeildName = null;

            // ByFullName matches Employee.FullName and ByCode matches UserCode; filterFeildName
            // only supplies the word used in the empty-value message.
            switch (configInfo.BaseInfoKey)
            {
                case BaseInfoCheckerKey.ByFullName:
                    {
                        filterString = "FullName = @Value";
                        filterFeildName = "名称";
                    } break;
                case BaseInfoCheckerKey.ByCode:
                    {
                        filterString = "UserCode = @Value";
                        filterFeildName = "编号";
                    } break;
            }

            // Set before the first early return, so the out parameter is empty on the blank and
            // not-found paths.
            eTypeId = string.Empty;

            if (string.IsNullOrEmpty(employeeKeyValue)) return string.Format("经手人{0}不能为空!", filterFeildName);


            string sql = string.Format(" SELECT sonnum, typeid FROM Employee WHERE {0} AND Deleted=0 ", filterString);
            // The value is bound as a parameter; only the column condition is formatted into the
            // SQL text.
            helper.AddParameter("@Value", employeeKeyValue);
            IHashObject testRow = helper.SelectFirstRow(sql);
            if (testRow == null) return "经手人不存在或停用";

            // Read before the parent-node check, so on that error eTypeId already holds the
            // parent's typeid.
            eTypeId = testRow.GetValue("typeid", string.Empty);

            // A nonzero sonnum marks a node with children; only leaf employees are accepted.
            if (testRow.GetValue<int>("sonnum") != 0) return "经手人不能为父节点!";

            if (eTypeId == string.Empty) return "经手人信息读到错误";


            return null;
        }

        public static string ProcessWx(ref string WxMan, DbHelper helper)
        {
            // An empty name means no repairer was given; this is accepted, and WxMan stays empty.
            if (WxMan == "") return null;
            string sql = " SELECT sonnum, typeid FROM Employee WHERE FullName=@fullName AND Deleted=0 ";
            helper.AddParameter("@fullName", WxMan);
            IHashObject testRow = helper.SelectFirstRow(sql);
            if (testRow == null) return "维修人不存在或停用";
            if (testRow.GetValue<int>("sonnum") != 0) return "维修人不能为父节点!";
            // WxMan is replaced by the typeid only after both checks pass, so on the earlier
            // errors it still holds the name that was passed in.
            WxMan = testRow.GetValue("typeid", string.Empty);
            if (WxMan == string.Empty) return "经手人信息读到错误";

            return null;
        }

    }
}
