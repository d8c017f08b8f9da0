/*
 * Selector helper that either opens SearchMultiItemBtype.gaml or resolves typed text directly
 * through ReportTypeSeletorServiceProxy. A button click passes the typed text to the page as
 * params and Filter only when the dialog was opened by Enter, and it then sets the page name.
 * Enter looks up a type id for the edit's column and queries the service. On a match it writes
 * fullname and typeid into the edit and cancels the default handling. A selection from the dialog
 * writes the saved form's fullname to the display field and its typeid to Value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaClient.Vch;

namespace CarpaClient.Selector
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class MultiItemBtypeSelector : XWSelector
    {
        protected PageAction action;
        public AfterDataSelected AfterRunner { get; set; }
        public DataGrid grid { get; set; }
        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        public MultiItemBtypeSelector()
            : this(null, null)
        {
        }
        public MultiItemBtypeSelector(DataGrid grid, AfterDataSelected AfterRunner)
        {
            this.grid = grid;
            this.AfterRunner = AfterRunner;
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit edit = this.OwningEdit;
            // Only an Enter-triggered open carries the typed text. A plain button click opens the
            // page unfiltered.
            if (edit.IsEnterPressed)
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["params"] = edit.Text;
                (edit.SelectorPageParams as IDictionary<string, object>)["Filter"] = edit.Text;
            }
            else
            {
                (edit.SelectorPageParams as IDictionary<string, object>)["params"] = "";
                (edit.SelectorPageParams as IDictionary<string, object>)["Filter"] = "";
            }
            // RequirePageName is virtual, so a subclass can open a different page.
            edit.SelectorPage = RequirePageName();
        }

        public virtual string RequirePageName()
        {
            return "~/Base/SearchMultiItemBtype.gaml";

        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit edit = this.OwningEdit;
            string columnName = ExactMatch.substringMethod(edit.TypeName.ToString().ToLower());
            // The key check uses the result of initialDic(), while the value is read from
            // ExactMatch.dic. An unknown column sends 99999999.
            string typeId = ExactMatch.initialDic().ContainsKey(columnName) ? ExactMatch.dic[columnName].ToString() : "99999999";
            // Empty text skips the server call.
            IHashObject row = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfo(typeId, edit.Text);
            if (row != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, row["fullname"].ToString());
                edit.Value = row["typeid"].ToString();
                edit.Text = row["fullname"].ToString();
                // Cancel is set only on a match. Otherwise the base Enter handling stands.
                e.Cancel = true;
            }
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            IHashObject row = e.Form.SaveData();
            XWSelectorEdit selectorEdit = this.OwningEdit;
            // The saved row must contain fullname. A missing typeid gives an empty Value.
            e.Form.DataController.SetValue(selectorEdit.DisplayField, row["fullname"].ToString());
            selectorEdit.Value = row.GetValue<string>("typeid", "");
            Form form = selectorEdit.Form;
            selectorEdit.Text = (row["fullname"].ToString());
            return row;
        }
    }
}
