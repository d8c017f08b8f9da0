using Galbenia.Web.Script;
using CarpaServer.ImportService.BillModel;

namespace CarpaServer.ImportService.BillProcessActions
{
    /// <summary>
    /// 单据中"部门"的验证: as EmployeeProcessAction does for the employee, by the name or the
    /// code the rules choose.
    /// </summary>
    public class DepartmentProcessAction
    {
        public static string Process(string departmentKeyValue, out string dTypeId, DbHelper helper, ConfigInfo configInfo)
        {
            string filterString = null;
            string filterFeildName = null;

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

            dTypeId = string.Empty;

            if (string.IsNullOrEmpty(departmentKeyValue)) return string.Format("部门{0}不能为空!", filterFeildName);

            string sql = string.Format(" SELECT sonnum, typeid FROM Department WHERE {0} AND Deleted=0 ", filterString);
            helper.AddParameter("@Value", departmentKeyValue);
            IHashObject testRow = helper.SelectFirstRow(sql);
            if (testRow == null) return "部门不存在或停用";

            dTypeId = testRow.GetValue("typeid", string.Empty);

            if (testRow.GetValue<int>("sonnum") != 0) return "部门不能为父节点!";

            if (dTypeId == string.Empty) return "部门信息读到错误";

            return null;
        }
    }
}
