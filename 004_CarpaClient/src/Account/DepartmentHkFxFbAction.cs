/*
 * Shows a paged per-department report for the date range passed in through PageParams, with export
 * and print allowed only by the bank-money permissions. Selecting a row and asking for detail
 * first opens a modal date-range dialog, preset to the report's own range. When that dialog's Ok
 * fires, a detail page opens in MDI. Its params are built from the grid's current query params,
 * then the chosen dates, then the row's typeid passed on as dtypeid.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class DepartmentHkFxFbAction : ReportBasePager<DepartmentHkFxFbForm, DepartmentHkFxFbServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Both startdate and enddate are expected in PageParams before Initialize runs, and
            // the label puts them in parentheses with 至 between them.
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

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDirectDetailTraveler().Set(sender, e);
        }

        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject row = this.Form.grid.SelectedRowData;
            // With no row selected there is no department to drill into, so the dialog never
            // opens.
            if (row == null)
            {
                return;
            }

            // The dialog is preset with this report's range, so confirming it unchanged keeps the
            // same period for the detail page.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetDateRangeAction));
            action.PageParams["startdate"] = this.PageParams["startdate"];
            action.PageParams["enddate"] = this.PageParams["enddate"];
            action.ExecuteModal();
            // The row is captured when the click happens, so the dtypeid sent later comes from
            // that row even if the selection changes while the dialog is open.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject hashWhere = action.Form.SaveData();
                // The dialog returns date values, and they are turned into strings before being
                // placed in the detail page's params.
                hashWhere["startdate"] = Galbenia.Common.DateUtils.DateToStr(hashWhere["startdate"]);
                hashWhere["enddate"] = Galbenia.Common.DateUtils.DateToStr(hashWhere["enddate"]);

                PageAction pAction = ObjectFactory.Create<PageAction>(typeof(DepartmentHkDetailAction));
                // The copy order matters: the grid's query params go in first and hashWhere
                // second, so the dialog's startdate and enddate overwrite any that the query
                // params carried.
                this.Form.grid.Pager.QueryParams.CopyTo(pAction.PageParams);
                hashWhere.CopyTo(pAction.PageParams);

                // The detail page receives the department id under the key dtypeid, not typeid.
                pAction.PageParams["dtypeid"] = row["typeid"];
                pAction.ExecuteMDI();
            };
        }

        public DepartmentHkFxFbAction(DepartmentHkFxFbForm form)
            : base(form)
        {
        }

        public DepartmentHkFxFbAction()
        {
        }

        protected override DepartmentHkFxFbForm CreateForm()
        {
            return GamlReader.LoadForm<DepartmentHkFxFbForm>("Account/DepartmentHkFxFb.gaml");
        }
    }
}
