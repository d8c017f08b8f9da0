/*
 * Backs a tree-shaped KPI report for loaded goods. On start it shows the date range from its page
 * params, and export and print are gated by two permission flags. Row tooltips and the detail and
 * line drill-downs are wired to the grid. Re-querying opens the condition input page modally with
 * a copy of the current params flagged as a re-query; once that page is confirmed, the chosen
 * dates are shown and the grid reloads from the root of the tree.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Logistics.Proxy;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using System.Windows;
using CarpaClient.Base;
using CarpaClient.Utils;
using SelneFen.Logistics;

namespace CarpaClient.Logistics
{    
    /// <summary>
/// 列表动作
/// </summary>
    public class loadedGoodsKPI_TreeAction : ReportBasePager<loadedGoodsKPI_TreeForm, loadedGoodsKPI_TreeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The date labels show the range the report was opened with; doQueryClick later
            // overwrites them with the re-query range.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
        }

        /// <summary>
        /// Export and print are each allowed only when the matching employee KPI permission flag in
        /// Limit is set.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCK_EMPLOYEE_ZC_KPI_PRINT;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }

        internal void doQueryClick(object sender, EventArgs e)
        {
            IHashObject oldParams = new HashObject();  //上次单号查询的参数
            // Copying into a fresh object leaves this report's own PageParams unchanged while the
            // input page receives the previous conditions.
            PageParams.CopyTo(oldParams);  //复制PageParams
            oldParams["notre"] = 1;  //标记为从报表中重新查询
            PageAction action = ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_InputAction));
            action.PageParams = oldParams;
            action.ExecuteModal();
            // The handler is attached after ExecuteModal is called and reads the input form's
            // saved data when its Ok event is raised.
            action.Form.Ok += (sender1, e1) =>
            {
                // The dates shown in the header and the dates used for the refresh both come from
                // this one snapshot, so they stay in step.
                IHashObject selectedData = action.Form.SaveData();
                Form.startdate.Text = selectedData["startdate"].ToString();
                Form.enddate.Text = selectedData["enddate"].ToString();
                selectedData["parid"] = "";  //表示为树的根节点
                //执行查询
                GridPagerRefresh.doGridPagerRefresh(selectedData, null, null, Form.grid);
            };
        }

        internal void doShowDetail(object sender, EventArgs e)
        {
            // Both field names given to the traveler are etypeid, and the bill page opens from the
            // current grid with this form's action passed along.
            new DetailTwoTraveler("etypeid", "etypeid").ShowDetail(
               Form.grid, ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_BillAction)), Form.Action);
        }

        internal void doShowLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("employee", "etypeid", "etypeid", "00001").ShowLine(
                Form.grid, ObjectFactory.Create<PageAction>(typeof(loadedGoodsKPI_LineAction)));
        }
        public loadedGoodsKPI_TreeAction(loadedGoodsKPI_TreeForm form)
            : base(form)
        {
        }
            
        public loadedGoodsKPI_TreeAction()
        {
        }

        protected override loadedGoodsKPI_TreeForm CreateForm()
        {
            return GamlReader.LoadForm<loadedGoodsKPI_TreeForm>("Logistics/loadedGoodsKPI_Tree.gaml");
        }
    }
}
