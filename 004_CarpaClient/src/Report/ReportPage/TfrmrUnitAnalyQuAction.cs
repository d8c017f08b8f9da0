/*
 * Runs a filter dialog for receivable and payable amount ranges, loaded from a gaml layout and
 * bound to PageParams. The four amount inputs are set to precision 22 and scale 8 during
 * Initialize. On confirm, each minimum must not exceed its maximum before DoOk is called.
 */
using System;
using CarpaClient.Selector;
using Galbenia.Windows.Controls;
using CarpaClient;
using GraspControls;
using CarpaClient.Report.ReportPage;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    /// <summary>
    /// 往来单位应收应付
    /// </summary>
    public class TfrmrUnitAnalyQuAction : PageAction<TfrmrUnitAnalyQuForm, TfrmrUnitAnalyQuServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.DataSource = PageParams;
            //开始
            Form.MinGet.DecimalPrecision = 22;
            Form.MinGet.DecimalScale = 8;
            //结束
            Form.MaxGet.DecimalPrecision = 22;
            Form.MaxGet.DecimalScale = 8;
            //开始
            Form.MinPay.DecimalPrecision = 22;
            Form.MinPay.DecimalScale = 8;
            //结束
            Form.MaxPay.DecimalPrecision = 22;
            Form.MaxPay.DecimalScale = 8;
        }
        internal void DoConfirm(object sender, EventArgs e)
        {
            // Both bounds are rounded by FormatTotal before comparing. A minimum of 500 against a
            // maximum of 100 shows the message, refocuses the minimum field and skips DoOk.
            if (FormatData.FormatTotal(decimal.Parse(Form.MinGet.Value.ToString())) > FormatData.FormatTotal(decimal.Parse(Form.MaxGet.Value.ToString())))
            {
                GraspMessageBox.Show("应收款输入出错,前面值不能大于后面值!", () => Form.MinGet.Focus());
                return;
            }
            if(FormatData.FormatTotal(decimal.Parse(Form.MinPay.Value.ToString())) > FormatData.FormatTotal(decimal.Parse(Form.MaxPay.Value.ToString()))) {
                GraspMessageBox.Show("应付款输入出错,前面值不能大于后面值!", () => Form.MinPay.Focus());
                return;
            }
            Form.DoOk();
        }

        /// <summary>
        /// When the field loses focus, a receivable minimum below -999999999 is raised to that
        /// value, e.g. -1500000000 becomes -999999999. Only the minimum fields are clamped.
        /// </summary>
        internal void DoLostFocus1(object sender, EventArgs e)
        {
            if (decimal.Parse(Form.MinGet.Value.ToString()) < -999999999)
                Form.MinGet.Text = "-999999999";
        }
        /// <summary>
        /// Same clamp, applied to the payable minimum.
        /// </summary>
        internal void DoLostFocus2(object sender, EventArgs e)
        {
            if (decimal.Parse(Form.MinPay.Value.ToString()) < -999999999)
                Form.MinPay.Text = "-999999999";
        }
        protected override TfrmrUnitAnalyQuForm CreateForm()
        {
            return GamlReader.LoadForm<TfrmrUnitAnalyQuForm>("Report/ReportPage/TfrmrUnitAnalyQu.gaml");
        }

        public TfrmrUnitAnalyQuAction(TfrmrUnitAnalyQuForm form)
            : base(form)
        {
        }

        public TfrmrUnitAnalyQuAction()
        {
        }

    }
}
