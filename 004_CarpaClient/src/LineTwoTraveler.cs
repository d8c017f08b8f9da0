/*
 * Opens a line query page for the selected grid row, where the row column (rowtypeid) and the
 * parameter key (fieldtypeid) differ. CommonHelper.GetLineTwoCondition receives dbname,
 * fieldtypeid and the row value, and its callback reports only IsSelectAll. The grid's query is
 * then cloned, the id is set, the result is copied into the action and the page is opened.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Plug;

namespace CarpaClient
{
    /// <summary>
    /// 实现线性查询的类
    /// </summary>
    public class LineTwoTraveler
    {
        string dbname = string.Empty;
        string fieldtypeid = string.Empty;
        string rowtypeid = string.Empty;
        string defaulttypeid = string.Empty;
        public LineTwoTraveler(string dbname, string fieldtypeid,string rowtypeid, string defaulttypeid)
        {
            this.dbname = dbname;
            this.fieldtypeid = fieldtypeid;
            this.rowtypeid = rowtypeid;
            this.defaulttypeid = defaulttypeid;
        }
        /// <summary>
        /// 显示线性
        /// </summary>
        /// <param name="grid">线性查询线性的表</param>
        public void ShowLine(DataGrid grid, PageAction LineAction)
        {
            // A null showMode fails the "Modaless" test, so this overload always opens the page in
            // the MDI area.
            ShowLine(grid, LineAction, null);
        }

        /// <summary>
        /// 显示线性: showMode "Modaless" opens the line page as a modeless window, any other
        /// value in the page area.
        /// </summary>
        public void ShowLine(DataGrid grid, PageAction LineAction, string showMode)
        {
            IHashObject row = grid.SelectedRowData;
            if (null == row) return;

            CommonHelper.GetLineTwoCondition(dbname, fieldtypeid, row[rowtypeid].ToString(), delegate(bool IsSelectAll)
            {
                IHashObject queryParams = grid.Pager.QueryParams.Clone();

                // Select-all sends defaulttypeid; otherwise the raw row value is sent, not the
                // string form that was passed to the dialog.
                if (IsSelectAll) queryParams[fieldtypeid] = defaulttypeid; else queryParams[fieldtypeid] = row[rowtypeid];
                queryParams.CopyTo(LineAction.PageParams);
                if (showMode == "Modaless") LineAction.ExecuteModaless(); else LineAction.ExecuteMDI();
            });
        }
    }


}
