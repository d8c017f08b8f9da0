/*
 * Drives a pop-up selector for bank cards. A button click points the owning edit at the selector
 * page, with an optional filter. A pick on that page reads the chosen row from the page's action
 * and writes its nid and fullname into the edit and its bound data fields. It then notifies any
 * AfterSelected handler. DoSelectorSelected must store the page action before RequireData reads
 * it.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CarpaClient.Common
{
	/// <summary>
	/// 银行卡选择器
	/// </summary>
	public class BankCardSelector: XWSelector
	{
		/// <summary>
		/// 编辑器
		/// </summary>
		protected XWSelectorEdit edit;
		/// <summary>
		/// 当前执行动作
		/// </summary>
		protected PageAction action;
		public delegate void AfterSelectorSelected(System.Object sender, SelectorSelectedEventArgs e, IHashObject data);
		private AfterSelectorSelected afterSelected;
		public AfterSelectorSelected AfterSelected { get { return afterSelected; } set { afterSelected = value; } }

		public virtual IHashObject RequireData()
		{
			// Reads the row the selector page returned, using the action that DoSelectorSelected
			// stored just before.
			return (action as BankCardSelectorAction).ReturnRowData;
		}
		public virtual string RequirePageName()
		{
			return "~/Common/BankCardSelector.gaml";
		}

		protected override void DoButtonClick()
		{
			edit = OwningEdit;
			base.DoButtonClick();
			string showText;
			// Typed text becomes the filter only when Enter opened the selector after the text was
			// edited; otherwise the page opens unfiltered.
			if (((ButtonEdit)edit).IsEnterPressed && ((SelectorEdit)edit).IsTextChanged)
			{
				showText = ((EditBase)edit).Text;
			}
			else
			{
				showText = "";
			}
			((SelectorEdit)edit).SelectorPageParams["FilterStr"] = showText;
			string page = RequirePageName();
			((SelectorEdit)edit).SelectorPage = page;
		}
		protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
		{
			XWSelectorEdit edit = OwningEdit;
			action = e.Form.Action;
			IHashObject data = RequireData();
			SetSelectorEdit(edit, data["nid"], (string)data["fullname"]);
			if (AfterSelected != null)
			{
				AfterSelected(action, e, data);
			}
			return data;
		}

		public void SetSelectorEdit(SelectorEdit edit, object value, string text)
		{
			if (edit == null)
			{
				return;
			}
			// Values are compared as strings, so 5 and "5" count as equal, as do null and an empty
			// string, and in that case nothing is rewritten.
			if (Convert.ToString(edit.Value) == Convert.ToString(value)) 
			{ 
				return; 
			}
			
			edit.Value = value;
			edit.Text = text;
			if (edit.DisplayField != null)
				edit.Form.DataController.SetValue(edit.DisplayField, text);
			if (edit.DataField != null)
				edit.Form.DataController.SetValue(edit.DataField, value);
		}
	}
}
