/*
 * Pager data source that runs GP_GetIniDistCommissionStock and presents the result's columns as an
 * expandable "Customer" column group. DoQuery stores the result table, and ExpandColumn reads that
 * table's column names. ExpandColumn therefore needs DoQuery to have run first on the same
 * instance.
 */
using System;

using Galbenia.Web.Script;
using Galbenia.XiWa.Script;

using System.Data;

namespace CarpaServer.Commission
{
    [Serializable]
    public class IniDistStockDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        public IniDistStockDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["OperatorID"] = UserInfo.UserID;
            this.queryParams.CheckSetValue("usercode", "");
            this.queryParams.CheckSetValue("fullname", "");
            this.queryParams.CheckSetValue("entrycode", "");
        }

        /// <summary>
        /// Column 0 is left out of the expansion, which starts at index 1.
        /// </summary>
        private const int cCustomerColumnStartIndex = 1;

        /// <summary>
        /// Not serialized, so it is null after deserialization until DoQuery runs again.
        /// </summary>
        [NonSerialized]
        private DataTable table;

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
             table= AppUtilsFunction.ExecuteProcedure("GP_GetIniDistCommissionStock", this.queryParams);

             return table;
        }
        #region Implementation of IPagerDataColumnExpand

        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            // Each column from index 1 up to TableColumnCount uses its own name as both caption
            // and data field. For example, with TableColumnCount 4, columns 1, 2 and 3 are added.
            for (int i = cCustomerColumnStartIndex; i < TableColumnCount; i++)
            {
                string typeName = table.Columns[i].ColumnName;
                info.Captions.Add(typeName);
                info.DataFields.Add(typeName);
            }
        }

        #endregion
    }
}
