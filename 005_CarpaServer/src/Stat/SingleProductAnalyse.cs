/*
 * Single-product sales analysis page whose pager source runs Web_z_Single_Product_Analyse for the
 * requested ptypeid and the current operator. The data source also implements
 * IPagerDataColumnExpand, turning the result's trailing columns into an expanded Customer column
 * group.
 */
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.XiWa;
using Galbenia.XiWa.Script;
using System;
using System.Data;
using CarpaServer.Base;

namespace CarpaServer.Stat
{
    /// <summary>
    /// 单品销售分析
    /// </summary>
    [NeedLogin]
    public class SingleProductAnalyseService : PageService
    {

        public override void Initialize()
        {
            base.Initialize();
            Context["SingleProductAnalyseDataSource"] = new SingleProductAnalyseDataSource(PageParams);
        }

    }
    #region 单品销售分析查询的数据源

    [Serializable]
    public class SingleProductAnalyseDataSource : XWDbPagerDataSource, IPagerDataColumnExpand
    {
        /// <summary>
        /// Columns before index 3 are fixed; from this index on, each column except nyeardata
        /// becomes an expanded column.
        /// </summary>
        const int cCustomerColumnStartIndex = 3;
        /// <summary>
        /// Not serialized; ExpandColumn reads the table left by the last DoQuery of this instance.
        /// </summary>
        [NonSerialized]
        DataTable table;

        public SingleProductAnalyseDataSource(IHashObject pageParams)
            : base(UserInfo.ConnectionString)
        {
            this.queryParams = pageParams;
            this.queryParams["chvOperatorID"] = UserInfo.UserID;
            // The ptypeid value is copied under the parameter name the procedure takes.
            this.queryParams["chvPTypeID"] = this.queryParams["ptypeid"];
        }

        protected override DataTable DoQuery(DbHelper dbHelper)
        {
            table = GetResultDataTable(AppUtilsFunction.ExecuteProcedure("Web_z_Single_Product_Analyse", queryParams));
            return table;
        }

        public DataTable GetResultDataTable(DataTable dt)
        {
            return dt;
        }

        public void ExpandColumn(ColumnExpandInfo info)
        {
            info.Name = "Customer";
            for (int i = cCustomerColumnStartIndex; i < table.Columns.Count; i++)
            {
                string columName = table.Columns[i].ColumnName;
                if (columName == "nyeardata")
                {
                }
                else
                {   
                    // Caption and data field are both the column name.
                    info.Captions.Add(columName);
                    info.DataFields.Add(table.Columns[i].ColumnName);
                }
            }
        }
    }
    #endregion
}
