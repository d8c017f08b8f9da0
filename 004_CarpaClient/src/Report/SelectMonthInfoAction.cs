/*
 * Confirms the month picked in the month-selection grid: the row's period is written into the page
 * parameters, a report page matching the "cmode" parameter is created with a copy of them, and the
 * form closes through DoOk. CreateForm loads the form from a GAML file.
 */
using System;
using System.Windows.Controls;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using SelneFen.Report;

namespace CarpaClient.Report
{
    public class SelectMonthInfoAction : PageAction<SelectMonthInfoForm, CarpaServer.Report.Proxy.SelectMonthInfoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            this.Form.Grid.AllowHideColumn = false;
        }

        internal void DoSelectMonthOk(object sender, System.EventArgs e)
        {
            int period = this.Form.Grid.GetRowData(this.Form.Grid.SelectedRowIndex).GetValue<int>("period");
            // A row period of 0 or 13 is not used; the server context's period is parsed and taken
            // instead.
            if (period == 0 || period == 13)
            {
                period = int.Parse(this.ServerContext["period"].ToString());
            }
            this.PageParams["period"] = period;

            // Modes c, o, g, e and t share one page type, z has another, and a falls through to b;
            // any other mode creates no page but still reaches DoOk.
            switch (this.PageParams.GetValue<string>("cmode"))
            {
                case "c":
                case "o":
                case "g":
                case "e":
                case "t":
                    AccountCashBank p1 = new AccountCashBank();
                    this.PageParams.CopyTo(p1.PageParams);
                    break;

                case "z":
                    AccountBusiness p2 = new AccountBusiness();
                    this.PageParams.CopyTo(p2.PageParams);
                    break;

                case "a":

                case "b":
                    BalanceSheet sheet = new BalanceSheet();
                    this.PageParams.CopyTo(sheet.PageParams);
                    break;
            }

            this.Form.DoOk();
        }
        
        public SelectMonthInfoAction(SelectMonthInfoForm form)
            : base(form)
        {
        }

        public SelectMonthInfoAction()
        {
        }

        protected override SelectMonthInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SelectMonthInfoForm>("Report/SelectMonthInfo.gaml");
        }
    }
}
