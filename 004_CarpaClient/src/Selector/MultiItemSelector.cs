/*
 * Implements a selector edit that picks several items at once. A button click opens the multi-item
 * page, passing filter text only when Enter was pressed after editing. On selection, the chosen
 * rows are joined into comma-separated names and ids that become the edit's text and value. On
 * Enter, the typed text is looked up through the service by a type code derived from the edit's
 * TypeName.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using System.Windows;
using Carpa.Net;
using CarpaServer.Common.Proxy;

using Carpa.Silverlight;
namespace CarpaClient.Selector
{
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class MultiItemSelector : XWSelector 
    {
        ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();
        /// <summary>
        /// filterstr holds the filter text sent on the last button click.
        /// </summary>
        string filterstr=string.Empty;
        protected override void DoButtonClick()
        {
                var self = OwningEdit;
                IHashObject savedParams = XWSelectorEdit.ParseParams(self.Params);
                
                // The text is sent as a filter only if Enter was pressed and the text changed;
                // otherwise the page gets an empty filter.
                filterstr = self.IsEnterPressed && self.IsTextChanged ? self.Text : "";
                self.SelectorPageParams["filterstr"] = filterstr;
                self.SelectorPage = this.RequirePageName();
        }


        /// <summary>
        /// Subclasses can override this to open a different selector page.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/MultiItemSelector.gaml";
        }
		protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			// 先执行父类处理
			base.DoSelectorSelected(e);

			IHashObject data = e.Form.SaveData();

            // For example, rows ("Pen", 7) and ("Ink", 9) give fullname "Pen,Ink" and itemid
            // "7,9"; an empty list gives two empty strings, because Trim removes the trailing
            // comma.
            IList list = (IList)data["list"];
            string fullName = string.Empty;
            string itemid = string.Empty;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (HashObject)list[i];
                fullName = fullName +item["fullname"].ToString()+",";
                itemid = itemid + item["itemid"].ToString()+",";
            }

            // The raw list is dropped, so the returned data carries only the joined fields.
            data.Remove("list");
            
            data["fullname"] = fullName.Trim(',');
            data["itemid"] = itemid.Trim(',');
			var selector = OwningEdit;
			e.Form.DataController.SetValue(selector.DisplayField, data["fullname"].ToString());
			selector.Value = data["itemid"];
            var self = selector.Form;
			selector.Text = data["fullname"].ToString();
			return data;
		}
		protected override void DoEnterPress(EnterPressEventArgs e)
		{
			// 先执行父类处理
			base.DoEnterPress(e);
			var self = OwningEdit;

            // The lowercased TypeName is mapped through ExactMatch, and a code not found in the
            // dictionary falls back to "99999999".
            string type_code = ExactMatch.substringMethod(((object)self.TypeName).ToString().ToLower());
            string typecode = ExactMatch.initialDic().ContainsKey(type_code) ? ExactMatch.dic[type_code].ToString() : "99999999";

            // Empty text skips the service call; a match fills the display field, value and text
            // and sets e.Cancel.
            IHashObject data = string.IsNullOrEmpty(self.Text) ? null : this.Service.QueryBaseInfo(typecode,self.Text);
            
			if (data != null)
			{
				self.Form.DataController.SetValue(self.DisplayField, data["fullname"].ToString());
				self.Value = data["itemid"].ToString();
				self.Text = data["fullname"].ToString();
				e.Cancel = true;
			}
		}
    }
}
