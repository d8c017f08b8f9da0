/*
 * Lets a user pick a bill type on a selector page and writes it into the owning grid's selected
 * row or into the owning edit and its form data. DoButtonClick fills the page parameters and names
 * the page, DoEnterPress decides whether Enter opens the page, and DoSelectorSelected reads back
 * the row the page returned.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// carpa配置型xwselector初始化类
    /// </summary>
    public class BilltypeSelectorInit : XWSelector
    {
        /// <summary>
        /// Default value sent as billflag; a BillType hidden field on the form, when it has a
        /// value, takes its place.
        /// </summary>
        private int _bill;
        public int bill
        {
            get { return _bill; }
            set { _bill = value; }
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = OwningEdit;
            // Typed text filters the page only when Enter was pressed after editing; a plain
            // button click opens it unfiltered.
            string text = (edit.IsEnterPressed && edit.IsTextChanged) ? edit.Text : "";
            edit.SelectorPageParams["billtype"] = text;
            edit.SelectorPageParams["billflag"] = bill == 0 ? 0 : bill;
            HiddenField field = edit.Form.FindControl<HiddenField>("BillType");
            // When the BillType hidden field exists and its value is not null, that value replaces
            // billflag, e.g. bill=3 with the field holding "5" sends "5".
            edit.SelectorPageParams["billflag"] = field != null && field.Value != null ? field.Value : edit.SelectorPageParams["billflag"];
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Common/BillTypeSelector.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit edit = OwningEdit;
            // Unchanged non-empty text cancels the key so the current choice stays; empty text
            // opens the page; edited text leaves e untouched.
            if (edit.Text != "" && !edit.IsTextChanged)
            {
                e.Cancel = true;
            }
            else if (edit.Text == "")
            {
                DoButtonClick();
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            if (OwningGrid == null && OwningEdit == null) return null;
            IHashObject bean = (e.Form.Action as BillTypeSelectorAction).ReturnRowData;
            // A grid, when present, takes precedence over the edit: only the selected row receives
            // frombilltype and frombillname.
            if (OwningGrid != null)
            {
                IHashObject md = OwningGrid.SelectedRowData ?? new HashObject();
                md["frombilltype"] = bean["billtype"];
                md["frombillname"] = bean["billname"];
                OwningGrid.ModifySelectedRowData(md);
                return md;
            }
            else
            {
                HashObject md = new HashObject();
                md["frombilltype"] = bean["billtype"];
                md["frombillname"] = bean["billname"];
                // Value holds the bill type code and Text its name, and both are also stored in
                // the form's data controller.
                OwningEdit.Value = md.GetValue<string>("frombilltype", "");
                OwningEdit.Text = md.GetValue<string>("frombillname", "");
                OwningEdit.Form.DataController.SetValue("frombillname", md.GetValue<string>("frombillname", ""));
                OwningEdit.Form.DataController.SetValue("frombilltype", md.GetValue<string>("frombilltype", ""));
                return md;
            }
        }
    }
}
