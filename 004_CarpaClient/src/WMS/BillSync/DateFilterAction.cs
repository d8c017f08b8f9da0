/*
 * Collects a date range and a bill-type choice. Both dates start at today. The bill selector is
 * configured each time it opens, with a fixed list of four bill types, and OK closes through the
 * form's DoOk.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WMS.BaseSync.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaServer.WMS.BillSync.Proxy;

namespace CarpaClient.WMS.BillSync
{
    public class DateFilterAction : PageAction<DateFilterForm, DateFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // ToShortDateString uses the current culture's short date format.
            this.Form.startDate.Text = DateTime.Now.ToShortDateString();
            this.Form.endDate.Text = DateTime.Now.ToShortDateString();
        }
        
        internal void doBillSelect(object sender, EventArgs e)
        {
            string selectBillType = string.Empty;
            string selectBillName = string.Empty;
            SelectorEdit selectedit = (SelectorEdit)sender;

            // The code list and the name list pair by position, so both must keep the same order
            // and count.
            selectBillType = "11,45,36,4";
            selectBillName = "销售出库单,销售退货单,费用单,收款单";
            selectedit.SelectorPageParams["billType"] = selectBillType;
            selectedit.SelectorPageParams["billName"] = selectBillName;
            // The current sbillType value is passed as selectBillType; Convert.ToString turns a
            // null value into "".
            selectedit.SelectorPageParams["selectBillType"] = Convert.ToString(this.Form.sbillType.Value);
            selectedit.SelectorPage = "~/Common/BillConfig.gaml";    
        }
        internal void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Handling of the selection is passed to a shared helper.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        internal void doOk(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        
        #region IPageAction 成员

        public DateFilterAction(DateFilterForm form) : base(form) { }
        public DateFilterAction() { }

        protected override DateFilterForm CreateForm()
        {
            return GamlReader.LoadForm<DateFilterForm>(@"WMS/BillSync/DateFilter.gaml");
        }

        #endregion
    }

}
