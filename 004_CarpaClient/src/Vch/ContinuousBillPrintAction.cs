using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 单据连续打印(ContinuousPrintAction 的单据版)：RetailRun 中的单据页按 billnumberids 依次载入各单据，
    /// 连续打印；打印、导出按该单据类型的权限。
    /// </summary>
    public class ContinuousBillPrintAction : BillPrintPageAction<ContinuousBillPrintForm, ContinuousBillPrintServiceProxy>
    {
        public ContinuousBillPrintAction(ContinuousBillPrintForm form)
            : base(form)
        {
        }

        public ContinuousBillPrintAction()
        {
        }

        protected override ContinuousBillPrintForm CreateForm()
        {
            return GamlReader.LoadForm<ContinuousBillPrintForm>("Vch/ContinuousBillPrint.gaml");
        }

        protected override HiddenField BillTypeField { get { return Form.billtype; } }

        protected override HiddenField BillNumberIdsField { get { return Form.billnumberids; } }

        protected override Run RetailRun { get { return Form.RetailRun; } }
    }

    /// <summary>
    /// 单据打印页(连续打印页与订单打印页共用)：两页的控件同名(billtype、billnumberids、RetailRun)，
    /// 各自的页给出这些控件。
    /// </summary>
    public abstract class BillPrintPageAction<TForm, TService> : ReportBasePager<TForm, TService>
        where TForm : Form
        where TService : Carpa.Net.PageServiceProxy, new()
    {
        protected BillPrintPageAction(TForm form)
            : base(form)
        {
        }

        protected BillPrintPageAction()
        {
        }

        protected abstract HiddenField BillTypeField { get; }

        protected abstract HiddenField BillNumberIdsField { get; }

        protected abstract Run RetailRun { get; }

        private BillType BillType
        {
            get { return (BillType)Convert.ToInt32(BillTypeField.Value ?? 0); }
        }

        /// <summary>
        /// 是否允许导出
        /// </summary>
        public override bool ExportLimit()
        {
            return BillPrintLimitUtils.GetReportLimit(BillType);
        }

        /// <summary>
        /// 是否允许打印
        /// </summary>
        public override bool PrintLimit()
        {
            return BillPrintLimitUtils.GetPrintLimit(BillType);
        }

        /// <summary>
        /// 单据页载入后交给它要连续打印的单据，单据页按 ids 逐张载入打印(GoodsBillAction 的连续打印)。
        /// </summary>
        public void doIni(object sender, EventArgs e)
        {
            Form child = RetailRun.ChildForm;
            if (child == null) return;
            child.PageParams["ids"] = BillNumberIdsField.Value;
            child.PageParams["isContinuousPrint"] = 1;
            child.Refresh();
        }

        /// <summary>
        /// GRID工具栏调出查询录查询主体数据域
        /// </summary>
        public void DoMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
        }

        /// <summary>
        /// 打开联查明细表、汇总表
        /// </summary>
        public void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
        }

        /// <summary>
        /// 查看单据连续打印说明
        /// </summary>
        public void showexplain(object sender, EventArgs e)
        {
            ContinuousPrintAction.ShowExplain();
        }
    }
}
