/*
 * Drives a paged report view whose header shows the start date, end date and a cfullname label
 * taken from the parameters the page was opened with. The drill-down handlers either stamp the
 * selected grid row with this page's filter keys and open a modal detail view, or hand the grid to
 * a line traveler. The input handler opens a modal input page, and on that page's Ok event it
 * reloads the grid with the values the page saves. Export and print rights come from two Limit
 * flags.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class ArApAuditAccountTreeAction : ReportBasePager<ArApAuditAccountTreeForm, CarpaServer.Account.Proxy.ArApAuditAccountTreeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // ToString is called on each value without a null check, so startdate, enddate and
            // cfullname need non-null values before Initialize runs.
            base.Form.startdate.Text = base.PageParams["startdate"].ToString();
            base.Form.enddate.Text = base.PageParams["enddate"].ToString();
            base.Form.cLable.Text = base.PageParams["cfullname"].ToString();
            // The cfullname label is filled either way, but it is shown only in foreign-currency
            // mode.
            if (SysData.IsForeignCurrency)
            {
                base.Form.cLable.IsVisible = true;
            }
            else
            {
                base.Form.cLable.IsVisible = false;
            }
        }


        public override bool ExportLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BTYPERECONCILIATION_PRINT;
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipListTraveler trav = new SetTipListTraveler();
            trav.Set(sender, e);
        }

        public void doShowDetail(object sender, System.EventArgs e)
        {
            IHashObject dataRow = base.Form.grid.SelectedRowData;
            // With no selected row there is nothing to drill into, so the handler returns quietly.
            if (dataRow == null) return;
            // Six filter keys from this page's parameters are added to the selected row data,
            // which then becomes the detail page's parameters.
            dataRow["startdate"] = base.PageParams["startdate"];
            dataRow["enddate"] = base.PageParams["enddate"];
            dataRow["stypeid"] = base.PageParams["stypeid"];
            dataRow["btypeid"] = base.PageParams["btypeid"];
            dataRow["cid"] = base.PageParams["cid"];
            dataRow["queryinvoice"] = base.PageParams["queryinvoice"];

            PageAction action = ObjectFactory.Create<PageAction>(typeof(ShowDetailConditionAction));
            action.PageParams = dataRow;
            action.ExecuteModal();
        }


        public void doShowLine(object sender, System.EventArgs e)
        {
            var travel = new LineTwoTraveler("btype", "btypeid", "typeid", "00000");
            travel.ShowLine(base.Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountLineAction)));
        }

        public void doInput(object sender, System.EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(ArApAuditAccountInputAction));
            action.PageParams = base.PageParams;
            action.ExecuteModal();
            // When the input page confirms, its saved values replace the date texts and drive the
            // grid reload through GridPagerRefresh.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject queryParams;
                queryParams = action.Form.SaveData();
                base.Form.startdate.Text = queryParams["startdate"].ToString();
                base.Form.enddate.Text = queryParams["enddate"].ToString();
                base.Form.cLable.Text = base.PageParams["cfullname"].ToString();

                GridPagerRefresh.doGridPagerRefresh(queryParams, null, null, base.Form.grid);
            };
        }

        public ArApAuditAccountTreeAction(ArApAuditAccountTreeForm form) : base(form)
        {
        }

        public ArApAuditAccountTreeAction()
        {
        }

        protected override ArApAuditAccountTreeForm CreateForm()
        {
            // The layout is read from the gaml resource at this path, so the string must match
            // where that resource lives.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ArApAuditAccountTreeForm>("Account/ArApAuditAccountTree.gaml");
        }
    }	

}
