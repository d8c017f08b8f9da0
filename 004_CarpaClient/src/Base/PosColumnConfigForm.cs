/*
 * Connects a column-configuration form to PosColumnConfigAction. It fetches the set-type
 * drop-down, the grid and two buttons by name. It then routes the grid's AfterDataBind and the
 * Default and btnOk clicks to the action.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
	public class PosColumnConfigForm:Form
	{
		internal DropDownEdit SetType;
		internal XWGrid gridColumnConfig;
		internal Button Default;
		internal Button btnOk;

		protected override void InitializeAction()
		{
			this.SetType = this.GetControl<DropDownEdit>("SetType");
			this.gridColumnConfig = this.GetControl<XWGrid>("gridColumnConfig");
			this.Default = this.GetControl<Button>("Default");
			this.btnOk = this.GetControl<Button>("btnOk");
			// The cast throws InvalidCastException unless Action is a PosColumnConfigAction.
			PosColumnConfigAction action = (PosColumnConfigAction)this.Action;
            this.gridColumnConfig.AfterDataBind += new System.EventHandler(action.doAfterDataBind);
            this.Default.Click += new System.EventHandler(action.doDefault);
            this.btnOk.Click += new System.EventHandler(action.doOk);
		}
	}
}
