/*
 * Shows a report that combines accounting items, with one leading text column for each assist
 * check item. The count and the comma-separated names come from PageParams. Export, print and
 * subsidiary-ledger access follow Limit flags. The filter reopens the input page modally and
 * refreshes the grid with its QueryData. The subsidiary-ledger drill-down maps each item column of
 * the selected row to query keys by the item's name and opens a detail page. Rows flagged by
 * orderid4 or orderid1 are coloured and can't be drilled into.
 */
namespace CarpaClient.AC
{
    using CarpaClient;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;

    public class AcSubjectAccountingItemCombinationReportAction : ReportBasePager<AcSubjectAccountingItemCombinationReportForm, CarpaServer.AC.Proxy.AcSubjectAccountingItemCombinationReportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // SFullname is shown only when produceName equals "A8".
            base.Form.SFullname.IsVisible = AppUtilsClient.produceName == "A8";
            this.setGridColumn(base.PageParams);
            base.Form.Print.AllowExport = new bool?(Limit.LIMIT_PROJECT_ACITEMCOMBINATION_EXPORT);
            base.Form.grid.AllowExport = Limit.LIMIT_PROJECT_ACITEMCOMBINATION_EXPORT;
            base.Form.Print.AllowPrint = new bool?(Limit.LIMIT_PROJECT_ACITEMCOMBINATION_PRINT);
            base.Form.SubsidiaryLedger.IsEnabled = Limit.LIMIT_AC_AUXILIARYDETAILS_QUERY;
        }

        internal void doFilter(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            // The input page gets only notre=1 as its parameters.
            pageParams["notre"] = 1;
            Galbenia.Windows.Controls.PageAction action = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AcSubjectAccountingItemCombinationReportInputAction), new object[0]);
            action.PageParams = pageParams;
            action.ExecuteModal();
            // The grid is refreshed only after the input page confirms with OK, at the form's
            // current Url with the input page's QueryData.
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                IHashObject queryData = ((AcSubjectAccountingItemCombinationReportInputAction) action).QueryData;
                this.Form.Refresh(this.Form.Url, queryData);
            };
        }

        private void setGridColumn(IHashObject data)
        {
            // A missing count defaults to 0, so no columns are added.
            int assistCheckItemCount = data.GetValue<int>("assistcheckitemcount", 0);
            string str = data.GetValue<string>("assistcheckitemsfullname", "");
            // Column i takes its caption from names[i-1], binds to assistcheckitemsfullname{i} and
            // is inserted at position i-1. Example: count 2 with names "X,Y" puts X (field ...1)
            // and Y (field ...2) ahead of the existing columns.
            string[] names = str.Split(new char[] { ',' });
            for (int i = 1; i <= assistCheckItemCount; i++)
            {
                Galbenia.Windows.Controls.Column column = new TextColumn {
                    IsVisible = true,
                    AllowReorder = false,
                    Caption = names[i - 1],
                    DataField = "assistcheckitemsfullname" + i
                };
                ((Collection<Galbenia.Windows.Controls.Column>) base.Form.grid.Columns).Insert(i - 1, column);
            }
        }

        internal void doSubsidiaryLedger(object sender, EventArgs e)
        {
            IHashObject rowData = base.Form.grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            // Rows flagged by orderid1 or orderid4, the same flags doCellRendering colours, open
            // no detail page.
            if (rowData.GetValue<int>("orderid1", 0) == 1)
            {
                return;
            }
            if (rowData.GetValue<int>("orderid4", 0) == 1)
            {
                return;
            }
            Galbenia.Windows.Controls.PageAction mc = CarpaClient.Plug.ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(AcSubjectAccountingItemCombinationReportDetailAction), new object[0]);
            IHashObject queryData = new HashObject();
            // PageParams is copied into a new object, so the keys added below go only to the
            // detail page's parameters.
            base.PageParams.CopyTo(queryData);
            int assistCheckItemCount = queryData.GetValue<int>("assistcheckitemcount", 0);
            string str = queryData.GetValue<string>("assistcheckitemsfullname", "");
            string[] names = str.Split(new char[] { ',' });
            // j counts only items that match none of the four fixed names, so generic items are
            // numbered without gaps: "部门,X,Y" maps 部门 to dtypeid/dfullname, X to checkitemsdetail1
            // and Y to checkitemsdetail2.
            int j = 1;
            for (int i = 1; i <= assistCheckItemCount; i++)
            {
                string name = names[i - 1].ToString();
                // Branch (分支机构), department (部门), employee (职员) and trading partner (往来单位) columns
                // go to their own id and name keys. Every other item becomes a numbered
                // checkitemsdetail pair.
                if (name == "分支机构")
                {
                    queryData["stypeid1"] = rowData.GetValue<string>("assistcheckitems" + i);
                    queryData["sfullname1"] = rowData.GetValue<string>("assistcheckitemsfullname" + i);
                    continue;
                }
                if (name == "部门")
                {
                    queryData["dtypeid"] = rowData.GetValue<string>("assistcheckitems" + i);
                    queryData["dfullname"] = rowData.GetValue<string>("assistcheckitemsfullname" + i);
                    continue;
                }
                if (name == "职员")
                {
                    queryData["etypeid"] = rowData.GetValue<string>("assistcheckitems" + i);
                    queryData["efullname"] = rowData.GetValue<string>("assistcheckitemsfullname" + i);
                    continue;
                }
                if (name == "往来单位")
                {
                    queryData["btypeid"] = rowData.GetValue<string>("assistcheckitems" + i);
                    queryData["bfullname"] = rowData.GetValue<string>("assistcheckitemsfullname" + i);
                    continue;
                }
                queryData["checkitemsdetail" + j] = rowData.GetValue<string>("assistcheckitems" + i);
                queryData["checkitemsdetailfullname" + j] = rowData.GetValue<string>("assistcheckitemsfullname" + i);
                j++;
            }
            mc.PageParams = queryData;
            mc.ExecuteMDI();
        }

        public void doCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            IHashObject data = e.RowData as HashObject;
            int orderid1 = data.GetValue<int>("orderid1", 0);
            int orderid4 = data.GetValue<int>("orderid4", 0);
            // orderid4 is checked first, so a row with both flags shows blue. An unflagged row's
            // colour is set back to null.
            if (orderid4 == 1)
            {
                e.TextColor = "blue";
            }
            else if (orderid1 == 1)
            {
                e.TextColor = "red";
            }
            else
            {
                e.TextColor = null;
            }
        }

        public AcSubjectAccountingItemCombinationReportAction(AcSubjectAccountingItemCombinationReportForm form) : base(form)
        {
        }

        public AcSubjectAccountingItemCombinationReportAction()
        {
        }

        protected override AcSubjectAccountingItemCombinationReportForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<AcSubjectAccountingItemCombinationReportForm>("AC/AcSubjectAccountingItemCombinationReport.gaml");
        }
    }
}
