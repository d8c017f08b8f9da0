/*
 * Runs a debt check report: doStat refreshes the grid with the form data, a checkbox controls
 * whether the CQDate field can be edited, and a selected row opens its source bill.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaClient.vch;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using System.Windows.Browser;
using Carpa.Net;
using Galbenia.Windows.Gaml;
using CarpaServer.Report;
using Carpa.Collections;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace CarpaClient.SaleSystem
{
    public class ZalbenixMarketCheckDebtAction : PageAction<ZalbenixMarketCheckDebtForm, ZalbenixMarketCheckDebtServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        internal void doStat(object sender, EventArgs e)
        {
            // Unlike the other report pages, no dates or branch are validated before the form data
            // goes to the pager.
            var queryParams = Form.SaveData();
            Form.grid.Pager.Refresh(queryParams);
        }

        internal void doShowVeiw(object sender, EventArgs e)
        {
            IHashObject rowData = Form.grid.SelectedRowData;
            if (rowData == null) return;
            var vchtype = rowData["vchtype"].ToString();
            // vchcode must be stored as a boxed int for this cast to succeed. vchtype is passed to
            // ShowBill as text.
            int vchcode = (int)rowData["vchcode"];
            VchUtils_OperateBill.ShowBill(vchtype, vchcode);
        }

        internal void DoChange(object sender, EventArgs e)
        {
            // The cast requires IsChecked to hold a bool. The date field is enabled exactly when
            // the checkbox is checked.
            Form.CQDate.IsEnabled = (bool)Form.IsDateEnable.IsChecked;
        }

        public ZalbenixMarketCheckDebtAction(ZalbenixMarketCheckDebtForm form)
            : base(form)
        {
        }

        public ZalbenixMarketCheckDebtAction() { }

        protected override ZalbenixMarketCheckDebtForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixMarketCheckDebtForm>("SaleSystem/ZalbenixMarketCheckDebt.gaml");
        }
      
    }

}
