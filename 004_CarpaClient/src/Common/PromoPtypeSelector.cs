/*
 * Drives a pop-up selector for promotional goods inside a grid. Enter with changed text asks the
 * server to resolve that text to a product. A button click opens the selector page, filtered by
 * the text. Both a resolved product and a pick on the page write the product's typeid, usercode
 * and fullname into the grid's selected row as its bind fields. Only a selector pick also notifies
 * any AfterSelected handler.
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
	/// 优惠商品选择器
	/// </summary>
	public class PromoPtypeSelector: XWSelector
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
			return (action as PromoPtypeSelectorAction).ReturnRowData;
		}
		public virtual string RequirePageName()
		{
			return "~/Common/PromoPtypeSelector.gaml";
		}

		protected override void DoEnterPress(EnterPressEventArgs e)
		{
			if (string.IsNullOrEmpty(OwningEdit.Text))
			{
				return;
			}
			// Unchanged, non-empty text keeps the current value: the key press is cancelled and no
			// server call is made.
			if (OwningEdit.Text != "" && !OwningEdit.IsTextChanged)
			{
				e.Cancel = true;  
				return;
			}
			IHashObject param = new HashObject();
			param["filter"] = OwningEdit.Text;
			IHashObject result = new CarpaServer.Vch.Proxy.BillPublicServiceProxy().GetPtypeIdentity(param);
			if (result == null)
			{
				// When nothing matches, an alert is shown and focus stays in the edit so the text
				// can be corrected.
				UIUtils.CheckAlert(true, "系统没有该商品或者该商品不在您权限范围内！");
				e.FocusNext = false;
				e.Cancel = true;
			}
			else
			{
				// A result holding an identity key returns without touching the row or the event
				// flags.
				if (result.ContainsKey("identity"))
				{
					return;
				}
				SetSelectorEdit(OwningEdit, result);
				e.Cancel = true;
				e.FocusNext = true;
			}
		}
		protected override void DoButtonClick()
		{
			edit = OwningEdit;
			base.DoButtonClick();
			string showText;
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
			SetSelectorEdit(edit, data);
			if (AfterSelected != null)
			{
				AfterSelected(action, e, data);
			}
			return data;
		}

		public void SetSelectorEdit(SelectorEdit edit, IHashObject data)
		{
			if (edit == null)
			{
				return;
			}
			// Writes through the grid rather than the edit; with no selected row, a fresh row
			// object is passed to ModifySelectedRowData.
			IHashObject row = OwningGrid.SelectedRowData;
			if (row == null)
			{
				row = new HashObject();
			}
			row["bindptypeid"] = data.GetValue<string>("typeid");
			row["bindusercode"] = data.GetValue<string>("usercode");
			row["bindfullname"] = data.GetValue<string>("fullname");
			OwningGrid.ModifySelectedRowData(row);
		}
	}
}
