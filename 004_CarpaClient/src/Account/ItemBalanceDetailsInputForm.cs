/*
 * Binds an item balance input form to an ItemBalanceDetailsInputAction: controls are looked up by
 * name into fields, then the item selector and the confirm button get the action's handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.Account
{
    public class ItemBalanceDetailsInputForm : Form
    {
		internal VPanel schemePanel;
		internal DataGrid SchemeGrid;
		internal Button saveAsScheme;
		internal Button delectScheme;
		internal SpeedButton showScheme;
		internal XWSelectorEdit Stype;
		internal SelectorEdit item;
		internal Button defaultScheme;

		public ItemBalanceDetailsInputForm()
		{
		}

		protected override void InitializeAction()
		{
			schemePanel = GetControl<VPanel>("schemePanel");
			SchemeGrid = GetControl<DataGrid>("SchemeGrid");
			saveAsScheme = GetControl<Button>("saveAsScheme");
			delectScheme = GetControl<Button>("delectScheme");
			showScheme = GetControl<SpeedButton>("showScheme");
			Stype = GetControl<XWSelectorEdit>("Stype");
			item = GetControl<SelectorEdit>("item");
			defaultScheme = GetControl<Button>("defaultScheme");
			// The confirm button has no field and is kept as a local for wiring doConfirm.
			Button confirmButton = GetControl<Button>("__button1");

			var action = (ItemBalanceDetailsInputAction)base.Action;
			// The item selector has three separate hooks, Enter, its button click and data
			// binding, each bound to a different method.
			item.EnterPress += action.doEnter;
			item.ButtonClick += action.doSelect;
			item.DataBind += action.doBind;
			confirmButton.Click += action.doConfirm;
		}
    }
}
