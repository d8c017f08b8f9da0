/*
 * Provides a currency selector editor. On Enter it looks up the typed text through the service and
 * fills the edit directly on a hit. Otherwise it opens the search page with the text as filter.
 * The flag field tells the button handler whether the filter came from such an Enter. A selection
 * from the page joins the chosen rows' names and cids with commas.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using System.Windows;
using Carpa.Net;
using CarpaClient.Plug;
using Carpa.Collections;
using CarpaClient.Base;

namespace CarpaClient.Selector
{
	[Carpa.Net.WebServiceProxyTypeAttribute(typeof(CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy))]
	public class CurrencySelectorByAll : XWSelector
	{
		private ReportTypeSeletorServiceProxy Service = new ReportTypeSeletorServiceProxy();

		private int flag = 0;
		
		protected override void DoEnterPress(EnterPressEventArgs e)
		{
			XWSelectorEdit ed = base.OwningEdit;
			string paterner = ExactMatch.substringMethod((ed.TypeName).ToString().ToLower());
			// A type name that is not in the ExactMatch map gets a fixed fallback id.
			string queryid = ExactMatch.initialDic().ContainsKey(paterner) ? ExactMatch.dic[paterner].ToString() : "99999999";
			
			// Empty text skips the service query and goes straight to the search page.
			IHashObject queryresult = string.IsNullOrEmpty(ed.Text) ? null : Service.QueryBaseInfo(queryid,this.OwningEdit.Text);
			if (queryresult != null)
			{
				ed.Form.DataController.SetValue(ed.DisplayField, queryresult["fullname"].ToString());
				ed.Value = queryresult["typeid"].ToString();
				ed.Text = queryresult["fullname"].ToString();
				e.Cancel = true;
			}else {
				IHashObject SelectorPageParams = new HashObject();
		
				if(!SelectorPageParams.ContainsKey("filter"))
				{
					SelectorPageParams.Add("filter","");
				}
				if(ed.Text.Trim() != "")
				{
					SelectorPageParams["filter"] = ed.Text.Trim();
				}

				// With flag set to 1, the next button click keeps this filter. DoButtonClick
				// clears the filter only when the flag is 0, and always resets the flag.
				flag = 1;
				SelectorPageParams.CopyTo(ed.SelectorPageParams);
				ed.SelectorPage = RequirePageName();
			}
		}
		
		public virtual string RequirePageName()
		{
			return "~/Base/SearchCurrencyData.gaml";
		}

		protected override void DoButtonClick()
		{
			//清空键盘输入框
			XWSelectorEdit ed = base.OwningEdit;
			IHashObject SelectorPageParams = new HashObject();
			if(flag == 0)
				if(ed.SelectorPageParams.ContainsKey("filter"))
				{
					ed.SelectorPageParams["filter"] = "";
				}
			flag = 0;
			SelectorPageParams.CopyTo(ed.SelectorPageParams);
			ed.SelectorPage = RequirePageName();
		}
		
		
		protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			base.DoSelectorSelected(e);
			XWSelectorEdit ed = base.OwningEdit;
			IHashObject value = e.Form.SaveData();
			System.Collections.IList selectedData=( (CarpaClient.Base.SearchCurrencyDataAction)e.Form.Action).selectedData;
			
			string name=String.Empty;
			string cid=String.Empty;
			foreach (IHashObject row in selectedData){
				name=name+row["fullname"].ToString()+",";
				cid=cid+row["cid"].ToString()+",";
			}
			// Removes the trailing comma. For example, rows "A" and "B" give the name "A,B". With
			// no rows, both strings stay empty.
			if(name.Length>0){
				name= name.Remove(name.Length-1);
				cid = cid.Remove(cid.Length-1);
			}
			e.Form.DataController.SetValue(ed.DisplayField, name);
			ed.Value = cid;
			ed.Text = name;
			return value;
		}
	}
}
