/*
 * Binds an initial batch state selection form that has three hidden fields, nine checkboxes and
 * two buttons. InitializeAction fetches each control by layout name. Only the select-all and
 * confirm buttons get handlers, which go to InitSerialDealSelStateAction's doSelAll and doConfirm.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Serial
{
	///<remarks>
	///窗体：初始化批次居请状态选择
	///</remarks>
	public class InitSerialDealSelStateForm : Form
	{
		/// <summary>
		/// The three hidden fields have no handlers in this form; any reading or writing of them is
		/// left to the action.
		/// </summary>
		internal HiddenField stateChoseIndex;
		internal HiddenField statevalues;
		internal HiddenField state;
		internal CheckBox c1;
		internal CheckBox c2;
		internal CheckBox c3;
		internal CheckBox c4;
		internal CheckBox c5;
		internal CheckBox c6;
		internal CheckBox c7;
		internal CheckBox c8;
		internal CheckBox c9;
		internal Button selAll;
		internal Button btnConfirm;

		protected override void InitializeAction()
		{
			stateChoseIndex = GetControl<HiddenField>("stateChoseIndex");
			statevalues = GetControl<HiddenField>("statevalues");
			state = GetControl<HiddenField>("state");
			// The checkboxes c1 to c9 are bound by name and get no handlers of their own.
			c1 = GetControl<CheckBox>("c1");
			c2 = GetControl<CheckBox>("c2");
			c3 = GetControl<CheckBox>("c3");
			c4 = GetControl<CheckBox>("c4");
			c5 = GetControl<CheckBox>("c5");
			c6 = GetControl<CheckBox>("c6");
			c7 = GetControl<CheckBox>("c7");
			c8 = GetControl<CheckBox>("c8");
			c9 = GetControl<CheckBox>("c9");
			selAll = GetControl<Button>("selAll");
			btnConfirm = GetControl<Button>("btnConfirm");
			InitSerialDealSelStateAction action = (InitSerialDealSelStateAction)Action;
			// The select-all and confirm buttons are the only controls in this form that have
			// handlers.
			selAll.Click += new EventHandler(action.doSelAll);
			btnConfirm.Click += new EventHandler(action.doConfirm);
		}
	}
}
