/*
 * Drives a paged expense allocation report whose export and print follow the expense allocation
 * permissions. The stype button appears only when SysData.IfSType is set. Drilling into a row
 * writes a limit value into the pager's query parameters and then opens a sales list page keyed by
 * the row's atypeid and typeid. Choosing an stype in a modal input page stores its id in
 * PageParams and refreshes the form.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaServer.Proxy;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Common;
using System.ComponentModel;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account
{
    public class Js_ExpAllocateReportAction : ReportBasePager<Js_ExpAllocateReportForm, Js_ExpAllocateReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnStype.IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_EXPENSE_ALLOCATE_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_EXPENSE_ALLOCATE_SEARCH_PRINT;
        }
        public void doShowDetail(object sender, EventArgs e)
        {
            // The limit key goes into this grid's own pager query parameters before the detail
            // page opens, so it stays set on that pager for any later queries as well.
            Form.grid.Pager.QueryParams["limit"] = "EXPENSE_ALLOCATE_SEARCH";
            new DetailTwoTraveler("atypeid", "typeid").ShowDetail(Form.grid, ObjectFactory.Create<PageAction>(typeof(Js_SaleListReportBASEAction)));
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        public void doShowStypeSelect(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountStypeInputAction));
            // The Ok handler is attached before ExecuteModal so it is in place when the input is
            // confirmed. It reads the chosen stypeid, stores it in this page's parameters and then
            // calls Form.Refresh.
            action.Form.Ok += delegate(object obj, CancelEventArgs cancel)
            {
                IHashObject inputData = action.Form.SaveData();
                PageParams["stypeid"] = inputData.GetValue<string>("stypeid");
                Form.Refresh();
            };
            action.ExecuteModal();
        }

        public Js_ExpAllocateReportAction(Js_ExpAllocateReportForm form)
            :
            base(form)
        {
        }
        public Js_ExpAllocateReportAction() { }
        protected override Js_ExpAllocateReportForm CreateForm()
        {
            return GamlReader.LoadForm<Js_ExpAllocateReportForm>("Account/Js_ExpAllocateReport.gaml");
        }
    }
}
