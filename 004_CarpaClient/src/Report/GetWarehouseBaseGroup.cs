/*
 * Report page for warehouse information. InitPage sets both titles, shows the tree view and hooks
 * the grid's row double-click. A double-click refreshes the same grid through its pager in mode
 * "P", using the row's ptypeid and the current user id.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Report;

namespace CarpaClient.Report
{
    public class GetWarehouseBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Returns an empty list, so the page adds no grid columns of its own.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            var columns = new List<Column>();
            return columns;
        }

        /// <summary>
        /// The double-clicked row's ptypeid becomes sztypeid, so the grid reloads for that entry in
        /// mode "P".
        /// </summary>
        internal void ChangeView(Object sender,EventArgs e)
        {
            IHashObject objPageParams = new HashObject();
            IHashObject rowData = ((DataGrid) MainForm.Grid).SelectedRowData;
            objPageParams["cmode"] = "P";
            objPageParams["sztypeid"] = rowData["ptypeid"];
            objPageParams["operatorid"] = CarpaClient.UserInfo.UserID ;
            (((Form)MainForm).FindControl<XWGrid>("Grid")).Pager.Refresh(objPageParams);
        }
        protected override void InitPage()
        {
            Form.Title = "仓库信息";
            MainForm.BaseInfoTreeView.IsVisible = true;
            MainForm.PageTitle.Text = "仓库信息";
            ((DataGrid)MainForm.Grid).RowDoubleClick += new EventHandler(ChangeView);
        }
        public GetWarehouseBaseGroup()
        {
        }
    }
}
