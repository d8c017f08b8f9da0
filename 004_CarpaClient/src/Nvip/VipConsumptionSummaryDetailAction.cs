/*
 * Drives a paged report of VIP consumption detail rows whose form is built from a GAML layout,
 * with export and print gated by fixed permission flags. Grid events call doShowBill to open the
 * bill behind the selected row. Consumption and score adjustment bills open in their own modal
 * pages. Every other bill opens through ShowBillTraveler. doScreen opens a filter dialog, and its
 * confirmed values re-query the grid pager.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaServer.Nvip.Proxy;
using System.Windows;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows;

namespace CarpaClient.Nvip
{
    public class VipConsumptionSummaryDetailAction : ReportBasePager<VipConsumptionSummaryDetailForm, VipConsumptionSummaryDetailServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            #region 代码封装过程触发的事件方法
            base.Initialize();
            #endregion
        }

        public override bool ExportLimit()
        {
            // Export permission is the fixed flag for this query, not a per-row or per-form check.
            return Limit.LIMIT_NVIP_HYXFJE_QUERY_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_NVIP_HYXFJE_QUERY_PRINT;
        }

        #region 事件的实现方法

        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // Nothing opens when there is no selection, no bill name, or the row is a subtotal row
            // ("小计"), since such rows carry no bill.
            if (row == null || row["billname"] == null || row["billname"].ToString() == "小计") return;

            // The two adjustment bill types open dedicated pages, while every other bill type
            // falls through to ShowBillTraveler in audit mode.
            if (row["billname"].ToString() == "消费调整单")
            {
                PageAction action1 = ObjectFactory.Create<PageAction>(typeof(VipXftzBillAction));

                // All row columns are copied first, so the nid, view and ntype set next overwrite
                // any same-named columns; nid comes from billnumberid.
                row.CopyTo(action1.PageParams);
                action1.PageParams["nid"] = row["billnumberid"].ToString();
                action1.PageParams["view"] = "v";
                // ntype "1" here versus "2" in the score adjustment branch is the only parameter
                // that differs between the two pages.
                action1.PageParams["ntype"] = "1";

                action1.ExecuteModal();
            }
            else if (row["billname"].ToString() == "积分调整单")
            {
                PageAction action1 = ObjectFactory.Create<PageAction>(typeof(VipJftzBillAction));

                row.CopyTo(action1.PageParams);
                action1.PageParams["nid"] = row["billnumberid"].ToString();
                action1.PageParams["view"] = "v";
                action1.PageParams["ntype"] = "2";

                action1.ExecuteModal();
            }
            else
            {
                ShowBillTraveler visitor = new ShowBillTraveler(EShowBillModel.AuditBill);
                // The traveler reads the bill from the grid itself rather than from the row
                // fetched above.
                visitor.ShowBill(Form.grid, 0);
            }
        }

        internal void doScreen(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(VipConsumeMxFilterAction));

            action.ExecuteModal();

            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                // A billtype of "9" is sent as an empty billtypes value, and any other billtype is
                // passed through as is.
                data["billtypes"] = data["billtype"].ToString() == "9" ? "" : data["billtype"];

                // The whole saved filter object becomes the pager's query parameters.
                Form.grid.Pager.Refresh(data);
            };
        }

        #endregion

        public VipConsumptionSummaryDetailAction(VipConsumptionSummaryDetailForm form)
            : base(form)
        {
        }

        public VipConsumptionSummaryDetailAction()
            : base()
        {
        }

        protected override VipConsumptionSummaryDetailForm CreateForm()
        {
            // Relative resource path of the layout that defines this report's grid and controls.
            return GamlReader.LoadForm<VipConsumptionSummaryDetailForm>("Nvip/VipConsumptionSummaryDetail.gaml");
        }
    }
}
