/*
 * Picks a bank account for a grid column on a fund transfer form, reading the out branch
 * (Subsite), the in branch (SubsiteIn), currency and transfer type controls from the grid's form.
 * A button click checks that a currency and this column's branch are chosen, then loads the picker
 * parameters. Enter looks the typed text up through CapitalTransferBillServiceProxy and then
 * either fills the row at once or leaves parameters for the picker. A pick from the page writes
 * the full name and type id into the selected grid row.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Common
{
    public class BankAccountSelector : BaseTypeSelector
    {
        /// <summary>The bill whose grid holds the account columns (set by the bill, as BankSelector's).</summary>
        public CarpaClient.Vch.GoodsBillUI Pack { get; set; }

        /// <summary>The bill's action that the picker serves (the fund transfer bill sets itself).</summary>
        public PageAction Service { get; set; }

        /// <summary>
        /// The column from the latest button click or Enter press; DoSelectorSelected reads it, so
        /// one of those must run first.
        /// </summary>
        private XWSelectorColumn edit;

        protected override void DoButtonClick()
        {
            edit = OwningColumn;

            XWSelectorEdit outSelecotr = (XWSelectorEdit)edit.OwningGrid.Form.FindControl("Subsite");
            XWSelectorEdit inSelecotr = (XWSelectorEdit)edit.OwningGrid.Form.FindControl("SubsiteIn");
            DropDownEdit currencyEdit = (DropDownEdit)edit.OwningGrid.Form.FindControl("Currency");

            object inStypeid = inSelecotr.Value;
            object outStypeid = outSelecotr.Value;
            object currencyid = currencyEdit.Value;


            // A null currency stops here with an alert and focus on the currency control; the
            // later empty-string check catches a value that is set but blank.
            if (UIUtils.CheckAlert(currencyid == null, "请选择币种!"))
            {
                currencyEdit.Focus();
                return;
            }

            // The column's DataField sets the direction: "bankaccountout", in any case, needs the
            // out branch, and every other field needs the in branch.
            if (edit.DataField.ToString().ToLower().Equals("bankaccountout"))
            {
                edit.SelectorPageParams["capitaltype"] = "accountout";
                // An empty Subsite or SubsiteIn control may hold null or an empty string; both
                // count as no branch chosen.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(outStypeid)), "请选择调出分支机构"))
                {
                    outSelecotr.Focus();
                    return;
                }
            }
            else
            {
                edit.SelectorPageParams["capitaltype"] = "accountin";
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(Convert.ToString(inStypeid)), "请选择调入分支机构"))
                {
                    inSelecotr.Focus();
                    return;
                }

            }

            if (UIUtils.CheckAlert(string.IsNullOrEmpty(currencyid.ToString()), "请选择币种"))
            {
                currencyEdit.Focus();
                return;
            }

            // After the base call, the picker gets the transfer type, the branch id, an empty
            // filter, the currency and the page name.
            base.DoButtonClick();

            var transfertype = ((EditControl)((DropDownEdit)edit.OwningGrid.Form.FindControl("TransferType"))).Value;
            edit.SelectorPageParams["transfertype"] = transfertype;
            // Here the branch id follows the column's Params, not its DataField: "accountin", in
            // any case, sends SubsiteIn's value, and anything else sends Subsite's.
            if (edit.Params.ToString().ToLower().Equals("accountin"))
            {
                ((SelectorColumn)edit).SelectorPageParams["stypeid"] = inStypeid;
            }
            else ((SelectorColumn)edit).SelectorPageParams["stypeid"] = outStypeid;

            ((SelectorColumn)edit).SelectorPageParams["filter"] = "";
            ((SelectorColumn)edit).SelectorPageParams["cid"] = currencyid;

            ((SelectorColumn)edit).SelectorPage = RequirePageName();

        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {

            edit = OwningColumn;
            XWSelectorEdit outSelecotr = (XWSelectorEdit)edit.OwningGrid.Form.FindControl("Subsite");
            XWSelectorEdit inSelecotr = (XWSelectorEdit)edit.OwningGrid.Form.FindControl("SubsiteIn");
            DropDownEdit currencyEdit = (DropDownEdit)edit.OwningGrid.Form.FindControl("Currency");

            object inStypeid = inSelecotr.Value;
            object outStypeid = outSelecotr.Value;
            object currencyid = currencyEdit.Value;

            // Empty text returns without cancelling; text the user has not changed cancels the
            // Enter, so the current value stays and no lookup is made.
            if (OwningEdit.Text == "") return;

            if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
            {
                e.Cancel = true;
                return;
            }
            // The lookup request carries the same keys the picker page gets: transfertype, filter
            // (the typed text), capitaltype, stypeid and cid.
            IHashObject hash = new HashObject();


            var transfertype = ((EditControl)(DropDownEdit)edit.OwningGrid.Form.FindControl("TransferType")).Value;
            hash["transfertype"] = transfertype;

            hash["filter"] = OwningEdit.Text;
            if (edit.Params.ToString().ToLower().Equals("accountin"))
            {
                hash["capitaltype"] = "accountin";
                hash["stypeid"] = inStypeid;
            }
            else
            {
                hash["capitaltype"] = "accountout";
                hash["stypeid"] = outStypeid;
            }
            hash["cid"] = currencyid;

            var result = new CapitalTransferBillServiceProxy().GetBankAccountIdentity(hash);

            // Three outcomes follow. Null means nothing matched, so an alert shows and focus
            // stays. A resultcount of exactly 1 fills the row directly. Any other result copies
            // the request into the picker parameters.
            if (result == null)
            {
                UIUtils.CheckAlert(true, "系统没有该项目！");
                e.FocusNext = false;
                e.Cancel = true;
            }
            else if (result.ContainsKey("resultcount") && result.GetValue<int>("resultcount") == 1)
            {
                // The match goes into the selected row: fullname into the column's display field
                // and typeid, or an empty string when missing, into its data field. A missing row
                // starts as a new HashObject.
                var rowData = ((DataGrid)edit.Selector.OwningGrid).SelectedRowData;
                if (rowData == null)
                {
                    rowData = new HashObject();
                }
                IHashObject obj = rowData;
                var index = ((DataGrid)edit.Selector.OwningGrid).SelectedRowIndex;
                obj[((SelectorColumn)edit.Selector.OwningColumn).DisplayField] = result["fullname"];
                obj[((Column)edit.Selector.OwningColumn).DataField] = result.GetValue<string>("typeid", string.Empty);
                var grid = (DataGrid)edit.Selector.OwningGrid;
                // With no selected row, or one holding no values, the row is appended after
                // CheckCanAppend; otherwise the row at the selected index is modified.
                if (grid.SelectedRowData == null || grid.SelectedRowData.Count <= 0)
                {
                    grid.CheckCanAppend();
                    grid.AppendRowData(obj);
                }
                else
                {
                    grid.ModifyRowData(index, obj, true);
                }
                e.FocusNext = true;
                e.Cancel = true;
            }
            else
            {
                ((SelectorColumn)edit).SelectorPageParams.Clear();
                ((SelectorColumn)edit).SelectorPageParams.Add("cid", hash["cid"]);
                ((SelectorColumn)edit).SelectorPageParams.Add("stypeid", hash["stypeid"]);
                ((SelectorColumn)edit).SelectorPageParams.Add("transfertype", hash["transfertype"]);
                ((SelectorColumn)edit).SelectorPageParams.Add("filter", hash["filter"]);
                ((SelectorColumn)edit).SelectorPageParams.Add("capitaltype", hash["capitaltype"]);
                // Parameters are cleared first so only these five keys remain; e.Cancel is left
                // unset and FocusNext is false.
                e.FocusNext = false;
                return;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {

            // The picked row comes from the picker form's action, which RequireData casts to
            // BankAccountSelectorAction.
            action = ((SelectorEventArgs)e).Form.Action;
            var data = RequireData();


            IHashObject rowData = ((DataGrid)edit.Selector.OwningGrid).SelectedRowData;

            if (rowData == null)
            {
                rowData = new HashObject();
            }
            var index = ((DataGrid)edit.Selector.OwningGrid).SelectedRowIndex;
            rowData[((SelectorColumn)edit.Selector.OwningColumn).DisplayField] = data["fullname"];
            rowData[((Column)edit.Selector.OwningColumn).DataField] = data.GetValue<string>("typeid", string.Empty);

            // Same append-or-modify rule as the single-match path of DoEnterPress; an exception
            // from CheckCanAppend is rethrown unchanged and the row is not appended.
            if (((DataGrid)edit.Selector.OwningGrid).SelectedRowData == null || ((DataGrid)edit.Selector.OwningGrid).SelectedRowData.Count <= 0)
            {
                try
                {
                    ((DataGrid)edit.Selector.OwningGrid).CheckCanAppend();
                }
                catch (Exception)
                {
                    throw;
                }

                ((DataGrid)edit.Selector.OwningGrid).AppendRowData(rowData);

            }
            else
            {
                ((DataGrid)edit.Selector.OwningGrid).ModifyRowData(index, rowData, true);
            }

            return data;
        }
        public override IHashObject RequireData()
        {
            return (action as BankAccountSelectorAction).ReturnRowData;
        }

        public override string RequirePageName()
        {
            return "~/Common/BankAccountSelector.gaml";
        }
    }
}
