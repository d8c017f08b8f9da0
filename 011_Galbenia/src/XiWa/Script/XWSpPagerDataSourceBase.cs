/*
 * Pager data source over a stored procedure that enriches each page of results. The base class
 * runs the query, a helper joins base-info columns, a hook lets subclasses adjust the table, and
 * expression columns are bound last. Join, expression and number settings live in four lists on
 * the instance. Every step builds a new XWPagerDataSourceHelper over those same lists, so changes
 * made through SetState or grid configuration carry into later queries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Script;
using Galbenia.XiWa.Script.Internal;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script.UI;

namespace Galbenia.XiWa.Script
{
    /// <summary>
    /// 基于存储过程查询
    /// </summary>
    [Serializable]
    public abstract class XWSpPagerDataSourceBase : SpPagerDataSourceBase, IPagerDataState, IPagerDataSourceGridConfig
    {
        /// <summary>
        /// Column count of the raw page before joined and expression columns are added; it is set
        /// again on each query.
        /// </summary>
        private int tableColumnCount;

        /// <summary>
        /// 源数据行列数
        /// </summary>
        public int TableColumnCount
        {
            get
            {
                return this.tableColumnCount;
            }
        }
        private IList<XWBaseInfoJoin> baseInfoJoins = new List<XWBaseInfoJoin>();
        private IList<XWColumnExpressionInfo> columnExpressions = new List<XWColumnExpressionInfo>();
        private IList<string> numberFields = new List<string>();
        private IDictionary<string, object> numberTypeNames = new Dictionary<string, object>();

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="connectionString">数据库连接字符串</param>
        public XWSpPagerDataSourceBase(string connectionString)
            : base(connectionString)
        {
        }

        /// <summary>
        /// 获取或设置调用的存储过程名
        /// </summary>
        /// <remarks>必需设置一个非空值。</remarks>
        public string ProcedureName { get; set; }

        protected internal override DataTable InternalDoQuery(Galbenia.Web.Script.DbHelper dbHelper, int first, int count)
        {
            XWPagerDataSourceHelper xwHelper = new XWPagerDataSourceHelper(this.baseInfoJoins, this.numberFields, this.columnExpressions, this.numberTypeNames);
            xwHelper.SourceTable = base.InternalDoQuery(dbHelper, first, count);
            // Recorded before joining, so it counts only the procedure's own columns.
            this.tableColumnCount = xwHelper.SourceTable.Columns.Count;

            DataTable table = xwHelper.JoinBaseInfo();
            // The hook sees the joined table before expression fields are bound.
            this.DoAfterJoin(dbHelper, table);
            xwHelper.BindExpressionFields(table);

            return table;
        }

        protected virtual void DoAfterJoin(DbHelper dbHelper, DataTable table)
        {
        }

        #region IPagerDataState 成员

        void IPagerDataState.SetState(object state)
        {
            this.SetState(state);
        }

        protected virtual void SetState(object state)
        {
            IHashObject obj = (IHashObject)state;
            string command = obj.GetValue<string>("Command");
            object data = obj.GetValue<object>("Data");

            // Unknown commands are ignored and leave the cache as it is. The two known commands
            // change the shared lists and invalidate the cache, so the next query rebuilds its
            // result.
            XWPagerDataSourceHelper wxHelper = new XWPagerDataSourceHelper(this.baseInfoJoins, this.numberFields, this.columnExpressions, this.numberTypeNames);
            switch (command)
            {
                case "UpdateJoins":
                    wxHelper.UpdateJoins(data);
                    this.InvalidateCache();
                    break;
                case "UpdateExpressions":
                    wxHelper.UpdateExpressions(data);
                    this.InvalidateCache();
                    break;
            }
        }
        #endregion

        #region IPagerDataSourceGridConfig 成员

        void IPagerDataSourceGridConfig.DoGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
        {
            // The subclass hook runs before the helper applies its grid settings.
            this.BeforeSetGridConfig(gridInfo, gridConfig);
            XWPagerDataSourceHelper xwHelper = new XWPagerDataSourceHelper(this.baseInfoJoins, this.numberFields, this.columnExpressions, this.numberTypeNames);
            xwHelper.SetGridConfig(gridInfo, gridConfig);
        }

        protected virtual void BeforeSetGridConfig(IHashObject gridInfo, GridConfigData gridConfig)
        {
        }
        #endregion
    }
}
