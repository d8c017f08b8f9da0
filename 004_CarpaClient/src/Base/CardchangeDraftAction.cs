/*
 * Lists rows in a grid, filtered by date range, subsite, currency, department, employee and bill
 * code, and can hand one selected row back to the caller. SelectData builds a filter hash from the
 * form controls and refreshes the grid pager with it. ShowDetail opens the selected row in a modal
 * CardChangeAction. OkFill stores the selected row in ReturnRowData and ends the dialog with OK,
 * so the caller reads ReturnRowData after the form closes.
 */
using System;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base {
    public class CardchangeDraftAction : PageAction<CardchangeDraftForm, CardchangeDraftServiceProxy> {
      
        /// <summary>
        /// Stays null unless OkFill has run with a non-empty selected row.
        /// </summary>
        public IHashObject ReturnRowData { get; set; }
        public override void Initialize() {

            base.Initialize();
            // Only the display text is set. Currency.Value, which SelectData sends as cid, is left
            // unchanged.
            Form.Currency.Text = "人民币";
        }
        internal void SelectData(object sender, EventArgs e) {
            IHashObject paras = new HashObject();
            // A date that converts to null is sent as "", so both date keys always carry a string.
            paras["startdate"] = DateUtils.DateToStr(Form.startDate.Value) == null ? "" : DateUtils.DateToStr(Form.startDate.Value);
            paras["enddate"] = DateUtils.DateToStr(Form.endDate.Value) == null ? "" : DateUtils.DateToStr(Form.endDate.Value);
            paras["stypeid"] = Form.Subsite.Value;
            paras["cid"] = Form.Currency.Value;
            paras["dtypeid"] = Form.Department.Value;
            paras["etypeid"] = Form.Employee.Value;
            paras["billcode"] = Form.BillCode.Value;
            Form.Grid.Pager.Refresh(paras);
        }

        internal void doload(object sender, EventArgs e) {
            // Setting both the value and the text shows the default subsite, and SelectData will
            // send "00001" as stypeid.
            Form.Subsite.Value = "00001";
            Form.Subsite.Text = "默认分支机构";
        }

        internal void ShowDetail(object sender, EventArgs e) {
            IHashObject rowData = Form.Grid.SelectedRowData;
            // A null or empty selection leaves the grid and the dialog unchanged.
            if (rowData == null || rowData.Count == 0) return;

            PageAction pageAct = ObjectFactory.Create<PageAction>(typeof(CardChangeAction));
            // The row's fields become the page parameters of the detail action before it runs
            // modally.
            rowData.CopyTo(pageAct.PageParams);
            pageAct.ExecuteModal();

        }

        internal void OkFill(object sender, EventArgs e) {
            IHashObject rowData = Form.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0) return;
            ReturnRowData = rowData;
            Form.DoOk();
        }


        public CardchangeDraftAction(CardchangeDraftForm form)
            : base(form) {

        }

        public CardchangeDraftAction() {

        }

        protected override CardchangeDraftForm CreateForm() {
            return GamlReader.LoadForm<CardchangeDraftForm>("Base/CardchangeDraft.gaml");

        }
    }
}
