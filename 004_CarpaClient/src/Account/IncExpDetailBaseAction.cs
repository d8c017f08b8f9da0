/*
 * A paged income or expense detail report. The type page parameter selects which permission set
 * guards export and print. A row can be opened as a bill in audit mode, hovering a row shows a
 * detail tip, and the grid's layout configuration comes from the configid parameter.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Common;
namespace CarpaClient.Account
{
    public class IncExpDetailBaseAction : ReportBasePager<IncExpDetailBaseForm, IncExpDetailBaseServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            
            // The stypeid column is visible only when SysData.IfSType is set.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
        }

        public override bool ExportLimit()
        {
            string type = PageParams.GetValue<string>("type");
            // Only a type equal to expense picks the expense permissions; every other value,
            // missing included, is treated as income.
            if(type=="expense") return Limit.LIMIT_EXPENSE_SEARCH_EXPORT;
            else return Limit.LIMIT_INCOME_SEARCH_EXPORT;
        }

        public override bool PrintLimit()
        {
            string type = PageParams.GetValue<string>("type");
            if (type == "expense") return Limit.LIMIT_EXPENSE_SEARCH_PRINT;
            else return Limit.LIMIT_INCOME_SEARCH_PRINT;
        }


        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the selected grid row's bill through ShowBillTraveler in AuditBill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender, e);
        }
        

        public void DoLoading(object sender, EventArgs e)
        {
            // ConfigID is assigned during loading, so the grid uses the configuration named by
            // configid.
            Form.grid.ConfigID = PageParams.GetValue<int>("configid");
        }

        public IncExpDetailBaseAction(IncExpDetailBaseForm form) : base(form) { }
        public IncExpDetailBaseAction() { }
        protected override IncExpDetailBaseForm CreateForm()
        {
            IncExpDetailBaseForm form = GamlReader.LoadForm<IncExpDetailBaseForm>("Account/IncExpDetailBase.gaml");
            return form;
        }
    }
}
