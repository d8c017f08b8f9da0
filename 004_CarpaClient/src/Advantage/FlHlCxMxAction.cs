/*
 * A report page with a grid. Initialize shows the accounting unit control and its stypeid column
 * only when SysData.IfSType is set. The "ntype" page parameter, defaulting to 148, chooses which
 * export and print permissions apply and sets the grid's starting ConfigID. doChangeSort reloads
 * the grid with a new sort and ConfigID, and doShowBill and doRowMouseEnter hand the grid to
 * travelers.
 */
using System;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Advantage.Proxy;
using CarpaClient.Report;
using Galbenia.Windows.Common;
using System.Windows;
using Carpa.Collections;

namespace CarpaClient.Advantage
{
    public class FlHlCxMxAction : ReportBasePager<FlHlCxMxForm, FlHlCxMxServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // 判断核算单位显示与否
            Form.stype.IsVisible = SysData.IfSType;
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            // A missing "ntype" or 148 picks the SEARCH permission; any other value picks
            // GET_SEARCH.
            if (PageParams.GetValue<int>("ntype", 148) == 148)
                return Limit.LIMIT_ADVANTAGE_SEARCH_EXPORT;
            else return Limit.LIMIT_ADVANTAGE_GET_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            // Uses the same rule as ExportLimit, so the print and export permissions always come
            // from the same group.
            if (PageParams.GetValue<int>("ntype", 148) == 148)
                return Limit.LIMIT_ADVANTAGE_SEARCH_PRINT;
            else return Limit.LIMIT_ADVANTAGE_GET_SEARCH_PRINT;
        }

        /// <summary>
        /// 绑定信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary>
        /// 连查单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // The selected grid row is opened in AuditBill mode, with 0 passed to ShowBill.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }
        /// <summary>
        /// 排序
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doChangeSort(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            // The value of Form.dw is sent as the "sort" parameter and, after the refresh, becomes
            // the grid's ConfigID, e.g. a value of 3 gives sort "3" and ConfigID 3. It must
            // therefore convert to an int.
            pageParams["sort"] = Form.dw.Value.ToString();
            Form.grid.Pager.Refresh(pageParams);
            Form.grid.ConfigID = Convert.ToInt32(Form.dw.Value);
        }
        /// <summary>
        /// 记录配置ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoading(object sender, EventArgs e)
        {
            // Uses the same "ntype" default as the permission checks, so the ConfigID matches the
            // chosen permission group.
            Form.grid.ConfigID = PageParams.GetValue<int>("ntype", 148);
        }
        public FlHlCxMxAction() : base() { }

        public FlHlCxMxAction(FlHlCxMxForm form)
            : base(form)
        {
        }

        protected override FlHlCxMxForm CreateForm()
        {
            FlHlCxMxForm form = GamlReader.LoadForm<FlHlCxMxForm>("Advantage/FlHlCxMx.gaml");
            return form;
        }
    }
}
