/*
 * Lets a grid cell pick an SMS template. A button click or Enter opens the search page, passing a
 * copy of the selected row's data as parameters. When the user picks a template, the result hash
 * from the search action is merged into the selected grid row, with its id key renamed to
 * templateid.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;



namespace CarpaClient.Selector
{
    /// <summary>
    /// 短信模板选择器
    /// </summary>
    public class SMSTemplateSelector : XWSelector
    {
        /// <summary>
        /// Starts from a fresh parameter hash on every click so values from an earlier row do not
        /// carry over; with no selected row the page opens with empty parameters.
        /// </summary>
        protected override void DoButtonClick()
        {
            var edit = this.OwningEdit;
            var rowHash = this.OwningGrid.SelectedRowData;
            edit.SelectorPageParams = new Carpa.Collections.HashObject();
            if (rowHash != null)
                rowHash.CopyTo(edit.SelectorPageParams);
            edit.SelectorPage = RequirePageName();
        }
        /// <summary>
        /// Virtual so a subclass can open a different search page through the same click and Enter
        /// path.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Service/SearchSmsTemplate.gaml";
        }

        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            DoButtonClick();
        }
        /// <summary>
        /// The picked values come from the search action's res hash; the form's saved data is only
        /// what this method returns.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            base.DoSelectorSelected(e);
            var info = e.Form.SaveData();
            var hash = (e.Form.Action as CarpaClient.Service.SearchSmsTemplateAction).res;
            var edit = this.OwningEdit;
            var rowHash = this.OwningGrid.SelectedRowData;
            // Renames id to templateid, so the row never receives the template's id under the
            // plain id key.
            if (hash.ContainsKey("id"))
            {
                hash.Add("templateid", hash.GetValue<string>("id"));
                hash.Remove("id");
            }
            // With a selected row, the template values overwrite matching keys and the row keeps
            // its other fields; with none, the result hash alone becomes the selected row data.
            if(rowHash!=null)
            {
                hash.CopyTo(rowHash);
                this.OwningGrid.ModifySelectedRowData(rowHash);
            }
            else
                this.OwningGrid.ModifySelectedRowData(hash);
            return info;
        }
    }
}
