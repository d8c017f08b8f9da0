/*
 * Backs a multi-select branch (stype) selector edit. After data binding, an empty field stays
 * blank inside a panel tagged "scheme" and is otherwise set to the current user's branch. The
 * button opens VerifyStypeSelector.gaml with search, operator, parid and type parameters. Enter
 * instead queries VerifyStypeSelectorServiceProxy directly and fills the edit from the single
 * result. A page selection joins every chosen id and name into one value and caption pair.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Windows;
using System.Text;

namespace CarpaClient.Common
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class VerifyStypeSelector : BaseTypeSelector
    {
        private DataGrid gpv;
        public DataGrid Grid
        {
            get { return gpv; }
            set { gpv = value; }
        }
        private string pageUrl
        {
            get
            {
                return "~/Common/VerifyStypeSelector.gaml";
            }

        }
        CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        public VerifyStypeSelector()
        {

        }
        protected override void DoAfterDataBind()
        {
           
            base.DoAfterDataBind();
            // Without a DataField there is nothing to fill, so the edit is left as bound.
            if (OwningEdit.DataField == null)
                return;
            // Appending "" turns a null value into an empty string, so null and empty both count
            // as unset.
            if (string.IsNullOrEmpty(OwningEdit.Form.DataController.GetValue(OwningEdit.DataField) + ""))
            {
                // When no schemePanel control is found, a new VPanel is tested in its place.
                if (Convert.ToString((this.OwningEdit.Form.FindControl<VPanel>("schemePanel") ?? new VPanel()).Tag) == "scheme")
                {
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, "");
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, "");
                    OwningEdit.Value = "";
                }
                else
                {
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, UserInfo.StypeID);
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, UserInfo.SFullName);
                    OwningEdit.Value = UserInfo.StypeID;
                }
            }
        }
        protected override void Initialize()
        {
            base.Initialize();
        }
        protected override void DoButtonClick()
        {
            XWSelectorEdit baseEdit = this.OwningEdit;
            string search=string.Empty;
            // Search text is sent only after Enter with changed text; otherwise the page opens
            // with an empty search.
            if (!baseEdit.IsEnterPressed || !baseEdit.IsTextChanged)
                search =  "";
            else
                search = baseEdit.Text;
            baseEdit.SelectorPageParams["search"] = search;
            baseEdit.SelectorPageParams["operatorid"] = UserInfo.UserID;
            baseEdit.SelectorPageParams["parid"] = "00000";
            // The page request uses type 0, while the Enter lookup sends type 1 with the same
            // parid and operator keys.
            baseEdit.SelectorPageParams["type"] = 0; 
            baseEdit.SelectorPage = pageUrl;
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            XWSelectorEdit baseEdit = this.OwningEdit;
            IHashObject parms1 = new HashObject();
            parms1["search"] = baseEdit.Text;
            parms1["operatorid"] = UserInfo.UserID;
            parms1["type"] = 1;
            parms1["parid"] = "00000"; 
            // A non-null result fills the display field, the value and the text, and cancels
            // Enter. A null result leaves Enter uncancelled and the edit untouched.
            IHashObject result = new VerifyStypeSelectorServiceProxy().QueryInfo(parms1);
            if (result != null)
            {
                baseEdit.Form.DataController.SetValue(baseEdit.DisplayField, result["fullname"].ToString());
                baseEdit.Value = result["typeid"].ToString();
                baseEdit.Text = result["fullname"].ToString();
                e.Cancel = true;
            }
            else
                e.Cancel = false;
           
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            VerifyStypeSelectorAction action = ((e).Form.Action as VerifyStypeSelectorAction);
            StringBuilder name=new StringBuilder();
            StringBuilder caption = new StringBuilder();
            IHashObject pvalue = action.retData;
            // retData is joined in its enumeration order and the trailing separators are trimmed.
            // For example, {"01":"North","02":"South"} gives the value "01,02" and the caption
            // "North；South" with a full-width semicolon.
            foreach (var item in pvalue)
            {
                name.Append(item.Key + ",");
                caption.Append(item.Value + "；");
            }
            SetSelectorEdit(this.OwningEdit, name.ToString().TrimEnd(','), caption.ToString().TrimEnd('；'));
            return null;
        }
    }
}
