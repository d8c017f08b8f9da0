/*
 * Grid that shows rows as a tree and asks its pager for child rows when a row is toggled. Unless
 * IsBaseInfoExpand is set, each data bind marks the ExpandTextField column of every row with its
 * rowlevel and isexpand values. A toggle packs the row's key value, the new expand state and the
 * selected row's level into a TreeExpand command for Pager.RefreshState. For base-info trees the
 * type and field names come from the toggled column's name.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Controls
{
    public class TreeGrid : XWGrid
    {
        /// <summary>
        /// Turning it on disables collapse, grouping and distributing and names the level and
        /// expand fields; turning it off only clears the flag.
        /// </summary>
        public bool IsShowTreeExpand
        {
            set
            {
                if (value)
                {
                    this.AllowCollapse = false;
                    this.AllowGrouping = false;
                    this.AllowDistributing = false;
                    RowLevelField = "rowlevel";
                    IsExpandField = "isexpand";//可以为空 为空时将不显示
                }
                isShowTreeExpand = value;
            }
            get { return isShowTreeExpand; }
        }

        public bool IsBaseInfoExpand
        {
            get { return this.isBaseInfoExpand; }
            set { this.isBaseInfoExpand = value; }
        }

        /// <summary>
        /// 获取展开行的依据 TypeID
        /// </summary>
        public string ExpandDataField
        {
            get { return expandDataField; }
            set { expandDataField = value; }
        }

        /// <summary>
        /// 获取展开行的依据 fullname
        /// </summary>
        public string ExpandTextField
        {
            set
            {
                expandTextField = value;
            }
            get { return expandTextField; }
        }

        private bool isShowTreeExpand = false;
        private bool isBaseInfoExpand = false;
        private string expandDataField = "typeid";
        private string expandTextField = "fullname";

        public TreeGrid()
            : base()
        {
        }
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
            if (isBaseInfoExpand)
                return;
            // A missing ExpandTextField column skips the marking.
            var column = base.Columns[this.ExpandTextField];
            if (column == null) return;
            for (int i = 0; i < base.RecordCount; i++)
            {
                var dataItem = base.GetRowData(i);
                base.SetRowColumnExpandInfo(i, column, dataItem.GetValue<int>("rowlevel"), dataItem.GetValue<bool?>("isexpand"));
            }
        }
        protected override void DoRowToggleExpanded(DataGridRowToggleExpandedEventArgs e)
        {
            // The level sent in either branch is that of the selected row, not of e.RowData.
            if (!this.IsShowTreeExpand)
                return;

            if (IsBaseInfoExpand)//基础资料的树形
            {
                string tempColumnName = e.Column.ColumnName;
                // Base-info names carry '$'-separated parts: "x$T$f" gives TypeName "T", DataField
                // "f" and the column "x$T"; a name without '$' is ignored.
                if (tempColumnName.IndexOf('$') == -1)
                    return;
                string TypeName = tempColumnName.Split('$')[1];
                string DataField = tempColumnName.Split('$')[2];
                IHashObject ctx = new HashObject();
                XWBaseInfoColumn column = (XWBaseInfoColumn)(base.FindColumn(tempColumnName.Substring(0, tempColumnName.LastIndexOf('$'))));
                // The column's own ExpandDataField, when set, overrides the field taken from the
                // name.
                string expandDataField = string.IsNullOrEmpty(column.ExpandDataField) ? DataField : column.ExpandDataField;
                int level = base.SelectedRowData.GetValue<int>(this.RowLevelField);
                object selectfildvalue = e.RowData[expandDataField] as object;
                ctx["selectfildvalue"] = selectfildvalue;
                ctx["isExpand"] = e.NewValue;
                ctx["TypeName"] = TypeName;
                ctx["ExpandDataField"] = expandDataField;
                ctx["DataField"] = DataField;
                ctx["level"] = level;
                IHashObject treeExpend = new HashObject();
                treeExpend["Command"] = "TreeExpand";
                treeExpend["Data"] = ctx;
                base.Pager.RefreshState(treeExpend);
            }
            else
            {
                IHashObject ctx = new HashObject();
                int level = base.SelectedRowData.GetValue<int>(this.RowLevelField);
                object selectfildvalue = e.RowData[ExpandDataField] as object;
                // Here the key value is sent as a string, and the field is the grid's
                // ExpandDataField.
                ctx["selectfildvalue"] = selectfildvalue.ToString();
                ctx["isExpand"] = e.NewValue;
                ctx["ExpandDataField"] = this.ExpandDataField;
                ctx["level"] = level;
                IHashObject treeExpend = new HashObject();
                treeExpend["Command"] = "TreeExpand";
                treeExpend["Data"] = ctx;
                base.Pager.RefreshState(treeExpend);
            }        
        }

    }

}
