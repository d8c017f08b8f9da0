/*
 * Lets a selector edit choose a voucher type, either from the voucher type page or by resolving
 * typed text on Enter. The button path sends only the Tag-based type and the search text before
 * setting SelectorPage. The Enter path maps the edit's TypeName through ExactMatch to a query code
 * and asks the service for a match. A hit fills the form's display field, value and text and
 * cancels the event. Page selection writes ReturnValue "id" and "fullname" back through
 * SetSelectorEdit.
 */
using System;
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class VoucherTypeSelector : BaseTypeSelector
    {
        public DataGrid Grid { get; set; }
        private string pageUrl
        {
            get { return "~/Common/VoucherTypeSelector.gaml"; }
        }

        private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();

        public VoucherTypeSelector()
            : base()
        {
        }

        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void DoButtonClick()
        {
            XWSelectorEdit selectorEdit = this.OwningEdit;
            string strText = string.Empty;
            if (!(selectorEdit.IsEnterPressed && selectorEdit.IsTextChanged))
                strText = "";
            else
                strText = selectorEdit.Text;

            // Unlike the asset selectors, no form data is read here. Only the Tag, defaulting to
            // "0", and the search text go to the page.
            selectorEdit.SelectorPageParams["type"] = selectorEdit.Tag != null && selectorEdit.Tag.ToString() != "" ? selectorEdit.Tag.ToString() : "0";
            selectorEdit.SelectorPageParams["search"] = strText;
            selectorEdit.SelectorPage = pageUrl;
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit selectorEdit = this.OwningEdit;
            // TypeName is lower-cased before ExactMatch.substringMethod derives the lookup key.
            string value = ExactMatch.substringMethod(selectorEdit.TypeName.ToString().ToLower());
            // The condition calls initialDic() before dic is read. A key missing from the
            // dictionary falls back to the fixed code "99999999".
            string num = ExactMatch.initialDic().ContainsKey(value) ? ExactMatch.dic[value].ToString() : "99999999";
            // Empty text skips the service call. Result stays null, so the event is left
            // uncancelled.
            IHashObject Result = string.IsNullOrEmpty(selectorEdit.Text) ? null : Service.QueryBaseInfo(num, selectorEdit.Text);
            if (Result != null)
            {
                // The display field in the form's data controller gets the matched full name as
                // well as the edit, and the edit's value is the row's "typeid".
                this.OwningEdit.Form.DataController.SetValue(selectorEdit.DisplayField, Result["fullname"].ToString());
                selectorEdit.Value = Result["typeid"].ToString();
                selectorEdit.Text = Result["fullname"].ToString();
                e.Cancel = true;
            }
            else
            {
                e.Cancel = false;
            }
            return;
        }

        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            VoucherTypeSelectorAction values = e.Form.Action as VoucherTypeSelectorAction;
            IHashObject hasObj = new HashObject();

            // Expects a VoucherTypeSelectorAction from the page. Its ReturnValue "id" and
            // "fullname" set the edit's value and text.
            SetSelectorEdit(this.OwningEdit, values.ReturnValue["id"], values.ReturnValue["fullname"].ToString());
            return null;

        }

    }
}
