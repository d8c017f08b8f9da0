/*
 * Drives a paged share-fee bill report. Initialize fills the header labels from page parameters,
 * and the handlers re-query the grid through its pager or Form.Refresh. The isbuy page parameter,
 * which defaults to true, chooses between the buy and sale permission flags for export and print,
 * and it is passed on to the input dialog and to each new query. The isredword query parameter
 * switches whether red-reversal bills are included, and the button caption always names the
 * opposite choice. Rows are coloured by their redword value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Vch
{
    public class ShareFeeBillReportAction : ReportBasePager<ShareFeeBillReportForm,ShareFeeBillReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // These keys are read without a default, so startdate, enddate and sfullname are
            // expected in PageParams.
            Form.startdate.Text = PageParams["startdate"].ToString();
            Form.enddate.Text = PageParams["enddate"].ToString();
            // An empty sfullname falls back to the generic branch-scope label.
            Form.stype.Text =  PageParams["sfullname"].ToString() =="" ? "所辖分支机构" : PageParams["sfullname"].ToString();
            Form.stype.IsVisible = SysData.IfSType;
            // The caption names what a click will do: isredword 0 (the default) hides reversals,
            // so the button offers to show them.
            Form.btnShowRedWord.Text = PageParams.GetValue<int>("isredword", 0) == 0 ? "显示红冲单据" : "不显示红冲单据";
        }

        //执行导出操作前的权限判定
        public override bool ExportLimit()
        {
            // A missing isbuy counts as true, so the buy export permission is checked.
            bool result = PageParams.GetValue<bool>("isbuy", true) ? Limit.LIMIT_BUYSHAREFEEBILL_QUERY_EXPORT : Limit.LIMIT_SALESHAREFEEBILL_QUERY_EXPORT;
            return result;
        }

        //执行打印操作前的权限判定
        public override bool PrintLimit()
        {
            // Same isbuy rule as export: true or missing selects the buy print permission.
            bool result = PageParams.GetValue<bool>("isbuy", true) ? Limit.LIMIT_BUYSHAREFEEBILL_QUERY_PRINT : Limit.LIMIT_SALESHAREFEEBILL_QUERY_PRINT;
            return result;
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }

        internal void doShowBill(object sender, EventArgs e)
        {
            // Opens a bill from Form.grid through ShowBillTraveler in AuditBill mode.
            ShowBillTraveler billTraveler = new ShowBillTraveler(EShowBillModel.AuditBill);
            billTraveler.ShowBill(Form.grid, 0);
        }

        internal void doInput(object sender, EventArgs e)
        {
            ShareFeeBillReport_InputAction action = ObjectFactory.Create<ShareFeeBillReport_InputAction>(typeof(ShareFeeBillReport_InputAction));
            action.PageParams["notre"] = 1;
            action.PageParams["isbuy"] = PageParams["isbuy"];
            action.ExecuteModal();
            // On OK, the dialog's saved data becomes the new query, with isbuy carried over and
            // isredword reset to 0 so reversals start hidden.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = action.Form.SaveData(false,true);
                param["isbuy"] = PageParams["isbuy"];
                param["isredword"] = 0;
                IList items = action.Form.billstate.SelectedItems;
                // Selected states are joined with commas. For example, items 1 and 3 build "1,3,"
                // and TrimEnd gives "1,3". With no selection, billstate is an empty string.
                StringBuilder sb = new StringBuilder();
                if (items != null && items.Count > 0)
                {
                    foreach (object item in items)
                    {
                        sb.Append(item.ToString());
                        sb.Append(",");
                    }
                }

                param["billstate"] = sb.ToString().TrimEnd(',');
                Form.Refresh(Form.Url,param);
            };
        }

        /// <summary>
        /// 切换是否显示红冲
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doRedWordChange(object sender, EventArgs e)
        {
            Int32 redWord = 0;
            // The current state is read from the pager's last query parameters, but the refresh is
            // sent a new object holding only isredword.
            IHashObject param = Form.grid.Pager.QueryParams;
            IHashObject paramQuery = new HashObject();
            redWord = param.GetValue<Int32>("isredword");
            // A value of 1 means reversals are shown now, so the query flips to 0 and the button
            // again offers to show them.
            if (redWord == 1)
            {
                Form.btnShowRedWord.Text = "显示红冲单据";
                paramQuery["isredword"] = 0;
                Form.grid.Pager.Refresh(paramQuery);
            }
            else
            {
                Form.btnShowRedWord.Text = "不显示红冲单据";
                paramQuery["isredword"] = 1;
                Form.grid.Pager.Refresh(paramQuery);
            }
        }

        internal void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject row = Form.grid.GetRowData(e.RowIndex);

            // Rows with redword 2 draw red and rows with redword 1 draw blue. Any other value
            // keeps the default colour.
            if (row.GetValue<Int32>("redword") == 2)
                e.TextColor = "red";
            if (row.GetValue<Int32>("redword") == 1)
                e.TextColor = "blue";
        }

        public ShareFeeBillReportAction(ShareFeeBillReportForm form) : base(form)
        {

        }

        public ShareFeeBillReportAction()
        {

        }

        protected override ShareFeeBillReportForm CreateForm()
        {
            // The form layout is loaded from the gaml resource at this path.
            return GamlReader.LoadForm<ShareFeeBillReportForm>("Vch/ShareFeeBillReport.gaml");
        }
    }
}
