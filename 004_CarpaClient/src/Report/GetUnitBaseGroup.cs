/*
 * Shows a unit information report page. InitPage sets the titles, shows the base-info tree and
 * subscribes ChangeView to row double-clicks. Each double-click refreshes the grid's pager with
 * the clicked row's ptypeid and the current user's ID, so the page is re-queried for that row.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaServer.Report.Proxy;

namespace CarpaClient.Report
{
    public class GetUnitBaseGroup : ReportPage<GetBaseGroupServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Returns an empty list, so the page adds no columns beyond those the base report
            // defines.
            IList<Galbenia.Windows.Controls.Column> columns = new List<Column>();
            return columns;
        }
        internal void ChangeView(object sender, EventArgs e)
        {
            IHashObject parms = new HashObject();
            // This is the row the user just double-clicked; its ptypeid becomes the sztypeid
            // filter sent to the pager below.
            IHashObject _Value = ((DataGrid)MainForm.Grid).SelectedRowData;
            parms["cmode"] = "P";
            parms["sztypeid"] = _Value["ptypeid"];
            parms["operatorid"] = CarpaClient.UserInfo.UserID;
            ((DataGrid)MainForm.FindControl<XWGrid>("Grid")).Pager.Refresh(parms);
        }
        protected override void InitPage()
        {
            Form.Title = "单位信息";
            MainForm.BaseInfoTreeView.IsVisible = true;
            MainForm.PageTitle.Text = "单位信息";
            MainForm.Grid.RowDoubleClick += new EventHandler(ChangeView);
        }
    }
}
