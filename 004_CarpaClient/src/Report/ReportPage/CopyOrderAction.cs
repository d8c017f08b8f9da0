/*
 * Small modal chooser: DoConfirm turns the OrderType selection into a voucher type number in
 * vchtype and closes through DoOk, while DoAltC closes without setting it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaServer.Common;
using CarpaServer.Proxy;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class CopyOrderAction : PageAction<CopyOrderForm, CopyOrderServiceProxy>
    {
        /// <summary>
        /// Stays 0 unless DoConfirm ran, so a caller reading it after the form closes can tell a
        /// confirm from a plain close.
        /// </summary>
        public int vchtype = 0;
        public CopyOrderAction(CopyOrderForm form)
            : base(form)
        {

        }
        public CopyOrderAction()
        {

        }
        protected override CopyOrderForm CreateForm()
        {
            return GamlReader.LoadForm<CopyOrderForm>("Report/ReportPage/CopyOrder.gaml");
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        internal void DoConfirm(object sender, EventArgs e)
        {
            // Only index 0 gives 7; every other index, including no selection, gives 8.
            vchtype = Form.OrderType.SelectedIndex == 0 ? 7 : 8;//采购订单7，销售订单8
            Form.DoOk();
        }
        internal void DoAltC(object sender, EventArgs e)
        {
            Form.Close();
        }
    }
}
