/*
 * Opens a detail page for the grid's selected row. The condition lookup decides whether the detail
 * covers all items or just the row's own one. The constructor stores four keys. dbname and the
 * row's typeid value go to the lookup. fieldtypeid is the parameter key to set, and defaulttypeid
 * is the value used when the lookup answers "select all".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Common;
using CarpaClient.Common;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient
{
    /// <summary>
    /// 实现应用程序明细
    /// </summary>
    internal class LineMoreTraveler
    {
        string dbname = string.Empty;
        string fieldtypeid =string.Empty;
        string typeid = string.Empty;
        string defaulttypeid = string.Empty;
        /// <summary>
        /// 初始化LineMoreTraveler类的新实例
        /// </summary>
        public LineMoreTraveler(string dbname,string fieldtypeid,string typeid,string defaulttypeid)
        {
            this.dbname = dbname;
            this.fieldtypeid = fieldtypeid;
            this.typeid = typeid;
            this.defaulttypeid = defaulttypeid;
        }

        /// <summary>
        /// 显示应用明细
        /// </summary>
        /// <param name="grid">表格对象</param>
        /// <param name="LineAction">动作对象</param>
        public void ShowLineMore(DataGrid grid, PageAction LineAction)
        {
            IHashObject row = grid.SelectedRowData;

            // 判断是否有选择数据
            if (null == row) return;
            // The page opens only from inside the lookup's callback. The grid's current query
            // parameters are cloned, so the grid's own parameters are not changed.
            CommonHelper.GetLineMoreCondition(dbname,row[typeid].ToString(), delegate(bool IsSelectAll)
            {
                IHashObject pageParams = grid.Pager.QueryParams.Clone();
                // If the lookup returns true, the key gets defaulttypeid. Otherwise it gets the
                // selected row's typeid value.
                pageParams[fieldtypeid] = IsSelectAll ? defaulttypeid : row[typeid];
                pageParams.CopyTo(LineAction.PageParams);
                LineAction.ExecuteMDI();
            });
        }
    }
}
