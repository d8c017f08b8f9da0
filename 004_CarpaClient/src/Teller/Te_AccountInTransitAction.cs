/*
 * Backs a page for adding or modifying in-transit account entries. Initialize reads the page
 * parameters and sets the isModify flag from whether a row id was passed. While the user edits,
 * the grid edit handler limits which cells can be changed. Save collects the form data, validates
 * every detail row and sends it to the service. Picking a bank account asks the service for that
 * account's name, type and currency list. After a save, isModify decides between closing the form
 * and refreshing it.
 */
using System.Windows.Browser;
using CarpaClient.Plug;
using CarpaServer.Teller.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Teller
{
    public class Te_AccountInTransitAction : PageAction<Te_AccountInTransitForm, Te_AccountInTransitServiceProxy>
    {
        /// <summary>
        /// Set only in Initialize: 1 when a "rowid" page parameter exists, otherwise 0. Save reads
        /// it after the service call to choose the follow-up.
        /// </summary>
        private int isModify = 0;//0新增  1修改
        public Te_AccountInTransitAction(Te_AccountInTransitForm form) : base(form)
        {

        }
        public Te_AccountInTransitAction()
            : base()
        {
           
        }
        protected override Te_AccountInTransitForm CreateForm()
        {
            return GamlReader.LoadForm<Te_AccountInTransitForm>("Teller/Te_AccountInTransit.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // The presence of "rowid" is the only sign of modify mode. The button then reads
            // "modify" instead of "save".
            this.Form.okbtn.Text = PageParams.ContainsKey("rowid") ? "修 改" : "保 存";

            isModify = PageParams.ContainsKey("rowid") ? 1 : 0;
            this.Form.grid.AllowExport = Limit.LIMIT_TELLER_PENDING_EXPORT;

            // The passed "cid" is used as a list position, not as a value. The list is made
            // read-only in modify mode so the currency stays fixed.
            this.Form.scid.SelectedIndex = PageParams.GetValue<int>("cid");
            this.Form.scid.IsReadOnly = isModify == 1;

            if (PageParams.ContainsKey("rowid"))
            {
                // In modify mode the grid starts with a single row, for the record being edited.
                this.Form.grid.DefaultRowCount = 1;
            }
        }

        //OnCellBeginEdit
        internal void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string fieldname = e.Column.DataField;//列头部名称
            var row = ((HashObject)e.RowData);
            // Without a row under the cell only the business date may be entered, so a new row
            // always begins with its date.
            if (row == null && !fieldname.Equals("createdate")) { e.Cancel = true; return; }
            if (row != null)
            {
                // The settlement number can be edited only once the row carries a settlement id.
                if (string.IsNullOrEmpty(row.GetValue<string>("fsettleid")) && fieldname.Equals("fsettleno")) { e.Cancel = true; return; }
            }
            // Debit and credit exclude each other. For example, with fcredit = 100 an edit of
            // fdebit is cancelled, while a row with both at zero allows either. The field-name
            // test comes first, so a null row (possible here only for createdate) is never read.
            if ((fieldname.Equals("fdebit") && row.GetValue<decimal>("fcredit") != 0) ||
                (fieldname.Equals("fcredit") && row.GetValue<decimal>("fdebit") != 0)) { e.Cancel = true; return; }
        }
        //保存
        internal void Save(object sender, EventArgs e)
        {
            // The bank account is not part of the collected form data, so it is added as "bid"
            // before validation.
            var data = Form.SaveData(false, true);
            data["bid"] = Form.bankaccount.Value;
            // When validation fails nothing is sent; ValidateData has already shown the alert and
            // moved the focus.
            if (!ValidateData(data)) return;
            // After a successful modify the form closes once the message is dismissed. After an
            // add the form is refreshed so another entry can be made.
            Service.Save(data, () => { if (isModify == 1)MessageBox.Show("修改成功", () => { Form.Close(); }); else MessageBox.Show("保存成功", () => { Form.Refresh(); }); });
        }
        private bool ValidateData(IHashObject bill)
        {
            // Only the first gap is reported. Rows are checked in order, and within a row the
            // order is date, handler (typeid), then debit/credit. For example, if row 2 lacks a
            // date, the message names row 2. The debit/credit check fails only when both are
            // empty, so one filled side is enough.
            var detail = bill["details"] as System.Collections.IList;
            int i = 0; string msg = "单据明细第{0}行没有填写{1}!";
            foreach (IHashObject row in detail)
            {
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>("createdate", "")), string.Format(msg, i + 1, "业务日期"))) { Form.grid.FocusSelectedRowColumn("createdate"); return false; }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>("typeid", "")), string.Format(msg, i + 1, "经手人"))) { Form.grid.FocusSelectedRowColumn("typeid"); return false; }
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>("fdebit", "")) && string.IsNullOrEmpty(row.GetValue<string>("fcredit", "")), string.Format(msg, i + 1, "借方或贷方"))) { Form.grid.FocusSelectedRowColumn("fdebit"); return false; }
                i++;
            }
            return true;
        }

        //选择银行账号
        internal void BankChange(object sender, EventArgs e)
        {
            // With no account selected the method returns before the int cast below.
            if (string.IsNullOrEmpty(Convert.ToString(Form.bankaccount.Value))) return;
            var bankid = (int)Form.bankaccount.Value;
            // The current stype value is passed with the lookup. If stype is empty, it is then
            // filled from the account's stypeid.
            var bankdata = Service.GetBankAccountData(bankid, Convert.ToString(Form.stype.Value));
            this.Form.bankname.Text = bankdata.GetValue<string>("fullname");
            this.Form.bankatypeid.Text = bankdata.GetValue<string>("afullname");
            if (string.IsNullOrEmpty(Convert.ToString(Form.stype.Value))) Form.stype.Value = bankdata.GetValue<string>("stypeid");
            // The currency list is reloaded for the account's usercode and its first entry is
            // selected. This replaces the index Initialize took from "cid".
            this.Form.scid.DataSource = Service.GetAC_CURRENCY(bankdata.GetValue<int>("usercode"));
            Form.scid.SelectedIndex = 0;
        }
    }
}
