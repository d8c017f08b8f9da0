/*
 * Saves a grid column's calculation formula to the design service and changes the grid to match. A
 * numeric column already marked as a formula column keeps its type, and its Expression is set only
 * in the service callback. Any other column is replaced at once by a read-only expression text
 * column that copies its caption, name, data field, parent and width. That new column starts
 * taking cell values from the grid once the service replies. Both paths compute the class id sent
 * with the formula in the same way.
 */
using CarpaServer.Custom.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Controls.XiWa.UI;
using GraspControls;


namespace CarpaClient.Custom
{
    /// <summary>
    /// 设置列计算公式ACTION
    /// 当列公式不含当前列外的其他数据列并且不包含“或”、“非”、“大于”、“等于”等逻辑运算符时则以XWNumberColumn列的形式存储在界面中，
    /// 否则以XWExpressionTextColumn列的形式保存在界面中，XWExpressionTextColumn是只读列。
    /// </summary>
    public class CalmebexColumnExpressionAction : ColumnExpressionAction,ISelfColumnExpression
    {
        /// <summary>
        /// Passed to SetExpression as its first argument and defaults to 0.
        /// </summary>
        public int vchtype=0;
        public string columnName;
        /// <summary>
        /// A nonzero value becomes the class id unless the grid's name overrides it.
        /// </summary>
        public int billType = 0;
        public GraspGrid xwGrid = new GraspGrid();

        /// <param name="xwGrid">XWGrid类型的datagrid控件对象</param>
        /// <param name="dataFieldName">数据库名称，对应于column.DataField属性</param>
        /// <param name="columnName">column的name值</param>
        /// <param name="express">节点的中文描述</param>
        /// <param name="digits">小数位数</param>
        public CalmebexColumnExpressionAction(XWGrid xwGrid,string dataFieldName,string columnName,string express, Int32 digits)
            : base(xwGrid, dataFieldName, columnName, express,  digits)
        { 

        }       

       public void SaveSelfColumnExpression(string expression) 
       {
            // 首先要判定表达式是否超出长度
            UIUtils.CheckError(expression.Length > 8000, "输入公式过长，请重新输入");

            // 首先获取当前编辑的列对象
            Column col = this.xwGrid.FindColumn(this.columnName);
            // If no column matches columnName, the grid's selected column is used instead.
            if (col ==null)
            {
                 col = this.xwGrid.SelectedColumn;
            }
            XWNumberColumn numcol = col as XWNumberColumn;
            // Only this branch keeps the existing column object; the other one builds a
            // replacement.
            if (numcol!=null && numcol.IsFormulaColumn ) // 若当前列是数值列并且已经是计算公式列
            {
                this.xwGrid.HasExpressionTextColumn = true;
                DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();

                Int32 classid = 0;
                if (this.billType != 0)
                {
                    classid = this.billType;
                }
                // The grid name decides last: a grid named "Grid" with billType 5 sends 5, a grid
                // named "detailGrid" sends 1 whatever billType is, and "grid" with billType 0
                // sends 0.
                if (this.xwGrid.Name.ToLower() != "grid")
                {
                    classid = 1;
                }

                service.SetExpression(this.vchtype, this.columnName, expression, classid, delegate
                {
                    numcol.Expression = expression;
                });
            }
            else  //若开始时就为计算公式文本列：Column
            {
                // 要把列类型变成计算公式文本列：XWExpressionTextColumn
                XWExpressionTextColumn numberColumn = new XWExpressionTextColumn();
                numberColumn.Caption = col.Caption;
                numberColumn.Name = col.Name;
                numberColumn.DataField = col.DataField;
                numberColumn.Parent = col.Parent;
                numberColumn.Expression = expression;
                numberColumn.Width = col.Width;
                // Inserting after the selected column and then removing it keeps the replacement
                // in the same position.
                this.xwGrid.AddColumnAfter(numberColumn, this.xwGrid.SelectedColumn);
                this.xwGrid.Columns.Remove(this.xwGrid.SelectedColumn);
                this.xwGrid.HasExpressionTextColumn = true;

                DSFDesignfmServiceProxy service = new DSFDesignfmServiceProxy();
                Int32 classid = 0;
                if (this.billType != 0)
                {
                    classid = this.billType;
                }
                if (this.xwGrid.Name.ToLower() != "grid")
                {
                    classid = 1;
                }
                // The column swap has already happened; only the cell-value hookup waits for the
                // server's reply.
                service.SetExpression(this.vchtype, this.columnName, expression, classid, delegate 
                {
                    ((TextColumnBase)numberColumn).GetCellValue += this.xwGrid.DoGetCellValue;
                });
               
            }       
       }
    
    }
}
