/*
 * Extends XWGrid with a switchable sort and recorded column visibility. With MemorySort on,
 * sorting is left to the base grid. With it off, DoProcessSort resolves the clicked column's data
 * field, toggles a stored direction for that field and raises BeforeSorting. Visibility entries
 * come from the public add and set methods. DoAfterResetConfig applies them only when a pager
 * exists, expanding base-info columns into their display sub-columns.
 */
namespace CarpaClient.Controls
{
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using C = Galbenia.Windows.Controls;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// 放置网格控件
    /// </summary>
    public class FzGrid : XWGrid
    {
        #region 全局属性
        /// <summary>
        /// 是否开启内存排序
        /// </summary>
        private bool memorySort = true;
        /// <summary>
        /// When true, which is the default, DoProcessSort uses the base grid's sort; when false it
        /// raises BeforeSorting instead.
        /// </summary>
        public bool MemorySort
        {
            get { return this.memorySort; }
            set { this.memorySort = value; }
        }

        /// <summary>
        /// 各数据列的排序方向(true为升序)
        /// </summary>
        private IDictionary<string, bool> columnSortOrderDic = new Dictionary<string, bool>();
        #endregion 全局属性

        #region 构造
        public FzGrid()
        {
            FocusCurrentColumn = true;
            PagerShowPageSize = true;
            PagerShowSummaryButton = true;
            ShowFooter = true;
            AllowSort = true;
            UpdateColDisplayIndexAfterHideCol = false;
        }
        #endregion 构造

        #region 事件
        /// <summary>
        /// 排序事件
        /// </summary>
        public event EventHandler<SortingEventArgs> BeforeSorting;
        #endregion 事件

        #region 列表列的显示隐藏

        /// <summary>
        /// Visibility per column key (a name or a data field). SetCommonColumnVisible and
        /// SetColumnVisible fill it, and it is applied on a pager-enabled config reset.
        /// </summary>
        private IDictionary<string, bool> columnVisible = new Dictionary<string, bool>();
        /// <summary>
        /// Holds lower-cased, trimmed names; a base-info column whose DataField is not here is
        /// hidden the next time visibility is applied.
        /// </summary>
        private IList<string> visibleBaseInfoColumns = new List<string>();
        /// <summary>
        /// 往可见列表中添加可见列,供外部调用
        /// </summary>
        /// <param name="columnName"></param>
        public void AddVisibleColumn(string columnName)
        {
            // Null or empty names throw; names are stored lower-cased and trimmed, and repeats are
            // ignored.
            if (string.IsNullOrEmpty(columnName)) throw new InvalidOperationException("添加可见列不能为空");
            if (visibleBaseInfoColumns.Contains(columnName.ToLower().Trim())) return;

            visibleBaseInfoColumns.Add(columnName.ToLower().Trim());
        }

        /// <summary>
        /// 往可见列表中添加可见列,供内部调用
        /// </summary>
        /// <param name="columnName"></param>
        public void AddBaseInfoVisibleColumn(string columnName)
        {
            if (string.IsNullOrEmpty(columnName)) throw new InvalidOperationException("添加可见列不能为空");
            if (visibleBaseInfoColumns.Contains(columnName.ToLower().Trim())) return;

            visibleBaseInfoColumns.Add(columnName.ToLower().Trim());
        }

        /// <summary>
        /// 清空可见列表
        /// </summary>
        public void ClearVisibleColumns()
        {
            this.visibleBaseInfoColumns.Clear();
        }

        /// <summary>
        /// 设置普通列的可见性,供Server端调用
        /// </summary>
        /// <param name="columnNameOrDataField"></param>
        /// <param name="isVisible"></param>
        public void SetCommonColumnVisible(string columnNameOrDataField, bool isVisible)
        {
            // Base-info columns are skipped because their visibility comes from
            // visibleBaseInfoColumns; other columns are recorded under the key as passed.
            var column = this.Columns[columnNameOrDataField];
            if (column is C.XWBaseInfoColumn) return;

            this.columnVisible[columnNameOrDataField] = isVisible;
        }

        /// <summary>
        /// 有分页栏时进行列表是否可见的设置
        /// </summary>
        protected override void DoAfterResetConfig()
        {
            base.DoAfterResetConfig();
            if (this.HasPager)
                this.SetColumnVisible();
        }

        /// <summary>
        /// 添加新的排序设计规则
        /// </summary>
        /// <param name="clickColumn"></param>
        protected override void DoBeforeProcessSort(C.Column clickColumn)
        {
            base.DoBeforeProcessSort(clickColumn);
            //清除已经存在的排序
            foreach (var c in this.Columns)
            {
                if (c.Parent == null) continue;
                c.Parent.SortOrder = ColumnSortOrder.None;
                c.SortOrder = ColumnSortOrder.None;
            }
        }

        /// <summary>
        /// 重写前台排序
        /// </summary>
        /// <param name="clickColumn"></param>
        protected override void DoProcessSort(C.Column clickColumn)
        {
            if (MemorySort)
            {
                base.DoProcessSort(clickColumn);
            }
            else //自定义排序
            {
                // Repeats the clearing step; if the clicked column is then None, as a child column
                // just reset would be, no event is raised.
                this.DoBeforeProcessSort(clickColumn);
                if (clickColumn.SortOrder == ColumnSortOrder.None) return;

                string dataFiled = clickColumn.DataField;   //数据列域
                string columnName = clickColumn.ColumnName;    //列名
                string keyFiled = null;     //主键
                string typeName = string.Empty; //基础资料类型

                string[] name = null;

                //名字以$开始
                //根据名字计算出实际的数据列域
                if (columnName.StartsWith("$"))
                {
                    name = columnName.Split('$');
                    if (name.Length == 4)
                    {
                        keyFiled = name[1];
                        dataFiled = name[3];
                        typeName = name[2];
                    }
                }

                //升序
                bool ascending = true;

                //如果字典中不存在则添加
                if (!this.columnSortOrderDic.ContainsKey(dataFiled))
                {
                    this.columnSortOrderDic.Add(dataFiled, ascending);
                }
                else //字典中存在则取反
                {
                    this.columnSortOrderDic[dataFiled] = !this.columnSortOrderDic[dataFiled];
                }

                ascending = this.columnSortOrderDic[dataFiled];
                // This branch never calls the base sort; only the event's handlers act on the
                // request.
                this.RaiseBeforeSorting(typeName, dataFiled, ascending, keyFiled);
            }
        }

        /// <summary>
        /// 设置列是否可见,根据可见列表中的列记录是否可见
        /// </summary>
        private void SetColumnVisible()
        {
            IList<XWBaseInfoColumn> xwColumns = new List<XWBaseInfoColumn>();

            foreach (var column in this.Columns)
            {
                // Each base-info column gets an entry keyed by its DataField, true only if that
                // exact string is in the lower-cased visible list.
                if (column is XWBaseInfoColumn == false) continue;
                //可见列表中包含指定列则记录可见性为True
                if (this.visibleBaseInfoColumns.Contains(column.DataField))
                    this.columnVisible[column.DataField] = true;
                else //否则为false
                    this.columnVisible[column.DataField] = false;
            }

            foreach (var item in this.columnVisible)
            {
                var column = this.FindColumn(item.Key);
                // Entries resolving to a base-info column by data field are deferred; others set
                // visibility directly.
                if (column is XWBaseInfoColumn && column.DataField == item.Key)
                {
                    var xwColumn = (XWBaseInfoColumn)column;
                    xwColumns.Add(xwColumn);
                    continue;
                }

                this.SetColumnDesignVisible(item.Key, item.Value);
            }

            if (xwColumns.Count == 0) return;

            foreach (var xwColumn in xwColumns)
            {
                this.SetColumnVisible(xwColumn);
            }
        }

        /// <summary>
        /// 根据列名称设置设计期列是否可见
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="isVisible"></param>
        private void SetColumnDesignVisible(string columnName, bool isVisible)
        {
            var column = this.FindColumn(columnName);

            if (column == null) return;

            this.SetColumnDesignVisible(column, isVisible);
        }

        private void SetColumnDesignVisible(Column column, bool isVisible)
        {
            column.IsVisible = isVisible;
            column.DesignVisible = isVisible;
        }

        /// <summary>
        /// Shows the column as sub-columns named ColumnName$field, one per comma-separated
        /// DisplayFields entry, all with the column's recorded visibility; ColumnName ptype with
        /// "code,name" updates ptype$code and ptype$name.
        /// </summary>
        private void SetColumnVisible(XWBaseInfoColumn xwColumn)
        {
            string columnName = string.Empty;
            bool isVisible = true;
            //获取基础资料列的显示字段列表
            var dispFields = xwColumn.DisplayFields.Split(',');

            foreach (var field in dispFields)
            {
                columnName = string.Format("{0}${1}", xwColumn.ColumnName, field);
                //获取该列名以及是否可见
                this.columnVisible.TryGetValue(xwColumn.DataField, out isVisible);
                this.SetColumnDesignVisible(columnName, isVisible);
            }
        }
        #endregion 列表列的显示隐藏

        #region 排序
        private void RaiseBeforeSorting(string keyFiled, string dataField, bool ascending, string typeName)
        {
            // Reading the event into a local means the null check and the call use the same
            // handler list; with no subscribers nothing happens.
            var handler = this.BeforeSorting;
            if (handler == null) return;

            handler(this, new SortingEventArgs(keyFiled, dataField, ascending, typeName));
        }
        #endregion 排序
    }
}
