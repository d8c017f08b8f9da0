/*
 * Drives a per-department summary report grid and branches from a row to two other pages. The
 * first is the detail page, which reuses this report's dates. The second is
 * DepartmentHkFxFbAction, which gets the grid's current query parameters plus the row's department
 * id. Sorting and filtering go to traveler helpers that work directly on the grid. Export and
 * print use the same bank-money limits as the detail page.
 */
namespace CarpaClient.Account
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaServer.Account.Proxy;
    using System;

    public class DepartmentHkLineAction : ReportBasePager<DepartmentHkLineForm, DepartmentHkLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The caption wraps the date range in parentheses with 至 between the two dates. Both
            // parameters must be non-null because ToString is called on each.
            base.Form.repLable.Text = "(" + base.PageParams["startdate"].ToString() + "至" + base.PageParams["enddate"].ToString() + ")";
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
            // The traveler gets the grid, the field names dtypeid and typeid, and a new
            // DepartmentHkDetailAction. That page then reads startdate and enddate from its own
            // parameters in Initialize.
            new DetailTwoTraveler("dtypeid", "typeid").ShowDetailNoDateRange(base.Form.grid, ObjectFactory.Create<PageAction>(typeof(DepartmentHkDetailAction), new object[0]));
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        public void doSort(object sender, EventArgs e)
        {
            // The three lists are comma-separated and matched by position. The first label goes
            // with b.hk and value 0, the second with b.xs and 1, and the third with b.ar and 2.
            // The default value 0 picks the first entry.
            string SortStr = "按回款金额排序,按发货金额排序,按本期应收余额排序";
            string SortDataField = "b.hk,b.xs,b.ar";
            string SortValue = "0,1,2";
            string QueryMsg = "选中即按升序排列（缺省按降序排列）";
            string defaultSortValue = "0";
            new SortNormalTraveler(SortStr, SortDataField, SortValue, QueryMsg, defaultSortValue).Sort(base.Form.grid);
        }

        public void doFilter(object sender, EventArgs e)
        {
            new FilterTraveler("department").FilterReplaceField(base.Form.grid, "DTypeCode", "DTypeName");
        }

        public void doShowHk(object sender, EventArgs e)
        {
            IHashObject rowData = (base.Form.grid as DataGrid).SelectedRowData;
            // Nothing opens when no row is selected.
            if (rowData != null)
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(DepartmentHkFxFbAction), new object[0]);
                (base.Form.grid as DataGrid).Pager.QueryParams.CopyTo(action.PageParams);
                // The bill type is also stored under the key billtypeId, so it is present under
                // both spellings.
                if (action.PageParams.ContainsKey("billtypeid"))
                {
                    action.PageParams["billtypeId"] = action.PageParams.GetValue<string>("billtypeid");
                }
                // The row's typeid becomes dtypeid for the opened page and replaces any dtypeid
                // copied from the query parameters.
                action.PageParams["dtypeid"] = rowData["typeid"];
                action.ExecuteMDI();
            }
        }

        public DepartmentHkLineAction(DepartmentHkLineForm form) : base(form)
        {
        }

        public DepartmentHkLineAction()
        {
        }

        protected override DepartmentHkLineForm CreateForm()
        {
            return GamlReader.LoadForm<DepartmentHkLineForm>("Account/DepartmentHkLine.gaml");
        }
    }
}
