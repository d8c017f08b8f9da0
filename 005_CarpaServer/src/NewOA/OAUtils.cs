using System;
using System.Data;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;

namespace CarpaServer.NewOA
{
    /// <summary>
    /// OA helpers shared by the BBS pages: messages to several users, and the column (OA_Catalog)
    /// tree in display order.
    /// </summary>
    public partial class OAUtils
    {
        /// <summary>
        /// The rows below rootID (by typeid/parentid) in tree order, each parent before its
        /// children, with a column "newname": the name behind one prefix per level below the first.
        /// </summary>
        public DataTable DataTableOrder(DataTable table, string rootID, string prefix)
        {
            DataTable result = table.Clone();
            if (!result.Columns.Contains("newname")) result.Columns.Add("newname", typeof(string));
            AddChildren(table, result, rootID, prefix, 0);
            return result;
        }

        private static void AddChildren(DataTable table, DataTable result, string parentID, string prefix, int level)
        {
            foreach (DataRow row in table.Rows)
            {
                if (Convert.ToString(row["parentid"]) != parentID) continue;
                DataRow newRow = result.NewRow();
                foreach (DataColumn column in table.Columns) newRow[column.ColumnName] = row[column];
                string indent = "";
                for (int i = 0; i < level; i++) indent += prefix;
                newRow["newname"] = indent + Convert.ToString(row["name"]);
                result.Rows.Add(newRow);
                AddChildren(table, result, Convert.ToString(row["typeid"]), prefix, level + 1);
            }
        }
    }

    /// <summary>
    /// Base of the OA pages that read the column tree and the employees.
    /// </summary>
    public class OAUtilsClientService : PageService
    {
        /// <summary>
        /// The name of the column chvCatalogID (the parent of a new column), or "" when it no
        /// longer exists.
        /// </summary>
        public string SelectCatalogParentName(string chvCatalogID)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("typeid", chvCatalogID);
                object name = dbHelper.ExecuteScalerSQL("SELECT [Name] FROM OA_Catalog WHERE [TypeID] = @typeid");
                return name == null || name is DBNull ? "" : name.ToString();
            }
        }

        /// <summary>
        /// The given fields (a column list such as "[name]") of the column typeID.
        /// </summary>
        public IHashObject TypeIdCatalogInfo(string typeID, string fields)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                dbHelper.AddParameter("typeid", typeID);
                return dbHelper.SelectFirstRow("SELECT " + fields + " FROM OA_Catalog WHERE [TypeID] = @typeid");
            }
        }

        /// <summary>
        /// The given fields of the employees that match the condition.
        /// </summary>
        public DataTable GetEmployee(string fields, string where)
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                return dbHelper.ExecuteSQL("SELECT " + fields + " FROM Employee WHERE " + where);
            }
        }

        /// <summary>
        /// Every column below the root "001" in tree order, with its indented name in "newname".
        /// </summary>
        public DataTable CatalogDropDownList()
        {
            using (DbHelper dbHelper = AppUtils.CreateDbHelper())
            {
                DataTable catalogs = dbHelper.ExecuteSQL("SELECT * FROM OA_Catalog ORDER BY [TypeID]");
                return new OAUtils().DataTableOrder(catalogs, "001", "└ ");
            }
        }
    }
}
