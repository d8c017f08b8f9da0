/*
 * Line report of collections per trading unit, with export and print gated by the bank-money
 * limits. The header label shows the date range from PageParams. Rows open DwHkFxDetailAction
 * without a date range, or DwHkFxFbAction for the collection breakdown. Sort and filter choices
 * are written into named query fields of the grid's pager.
 */
namespace CarpaClient.Account
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient;
    using CarpaClient.Plug;
    using CarpaServer.Account;
    using CarpaServer.Account.Proxy;
    
    public class DwHkFxLineAction : ReportBasePager<DwHkFxLineForm, DwHkFxLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // With startdate A and enddate B the label reads "(A至B)"; both values are read
            // directly from PageParams.
            this.Form.repLabel.Text = "(" + PageParams["startdate"].ToString() + "至" + PageParams["enddate"].ToString() + ")";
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
            new DetailTwoTraveler("btypeid", "typeid").ShowDetailNoDateRange(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(DwHkFxDetailAction)));
        }
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }
        public void doSort(object sender, EventArgs e)
        {
            string txt = "按回款金额排序,按发货金额排序,按本期应收余额排序";
            string val = "hk,xs,ar";
            string def = "0,1,2";
            // The labels line up with hk, xs and ar by position, and the chosen field goes into
            // the szOrderBy query field.
            new SortNormalSmallTraveler(txt, val, def).SortReplaceField(this.Form.grid, "szOrderBy");
        }
        public void doFilter(object sender, EventArgs e)
        {
            // The btype filter writes its code and name into the BTypeCode and BTypeName query
            // fields.
            new FilterTraveler("btype").FilterReplaceField(this.Form.grid, "BTypeCode", "BTypeName");
        }
        public void doShowHk(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null)
                return;
            PageAction Action = (PageAction)ObjectFactory.Create<PageAction>(typeof(DwHkFxFbAction));
            // The breakdown page receives the grid's current query conditions plus btypeid from
            // the selected row's typeid; with no row selected nothing opens.
            this.Form.grid.Pager.QueryParams.CopyTo(Action.PageParams);
            Action.PageParams["btypeid"] = rowData["typeid"];
            Action.ExecuteMDI();
        }
        public DwHkFxLineAction(DwHkFxLineForm form)
            : base(form)
        {
        }
        public DwHkFxLineAction()
            : base()
        {
        }
        protected override DwHkFxLineForm CreateForm()
        {
            return GamlReader.LoadForm<DwHkFxLineForm>("Account/DwHkFxLine.gaml");
        }
    }
}
