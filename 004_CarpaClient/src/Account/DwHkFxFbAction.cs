/*
 * Runs a paged report whose header shows the startdate-to-enddate span from the page parameters,
 * with export and print gated by the bank-money limits. doShowDetail asks for a date range and
 * opens a detail page for the selected row. That page combines the grid's current query with the
 * newly chosen dates.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class DwHkFxFbAction : ReportBasePager<DwHkFxFbForm, CarpaServer.Account.Proxy.DwHkFxFbServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The two dates are shown as they arrive in PageParams, joined by "至" inside
            // parentheses.
            Form.hint.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BANKMONEY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_BANKMONEY_PRINT;
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            // With no selected row, the handler returns before the date dialog is created.
            if (row == null) return;

            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetDateRangeAction));
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                var pageParams = action.Form.SaveData();

                // Both dates are turned into strings with DateUtils.DateToStr before being passed
                // on.
                pageParams["startdate"] = DateUtils.DateToStr(pageParams["startdate"]);
                pageParams["enddate"] = DateUtils.DateToStr(pageParams["enddate"]);

                var detailAction = ObjectFactory.Create<PageAction>(typeof(DwHkFxFbDetailAction));
                // The grid's query parameters are copied first and the dialog's parameters second,
                // so the chosen dates are applied last. etypeid is then set from the row's btypeno
                // column.
                this.Form.grid.Pager.QueryParams.CopyTo(detailAction.PageParams);
                pageParams.CopyTo(detailAction.PageParams);
                
                detailAction.PageParams["etypeid"] = row["btypeno"];
                detailAction.ExecuteMDI();
            };
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public DwHkFxFbAction(DwHkFxFbForm form)
            : base(form)
        {
        }

        public DwHkFxFbAction()
        {
        }

        protected override DwHkFxFbForm CreateForm()
        {
            return GamlReader.LoadForm<DwHkFxFbForm>("Account/DwHkFxFb.gaml");
        }
    }
}
