/*
 * Fetches the goods-type edit form's hidden fields, tab page, text inputs, category selector, memo
 * and save button by their layout names, then wires the save button to the action. The internal
 * fields stay null until InitializeAction has run.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using SelneFen.Base;

namespace CarpaClient.Base
{
	public class GoodsTypeEditForm : Form
	{
		internal HiddenField Unitsid;
		internal HiddenField optype;
		internal HiddenField OldName;
		internal TabPage infoName;
		internal TextEdit UserCode;
		internal TextEdit FullName;
		internal XWSelectorEdit selectptypecategory;
		internal MemoEdit Comment;
		internal Button SaveBtn;

		#region ctor & load event

		protected override void InitializeAction()
		{
			this.Unitsid = this.GetControl<HiddenField>("Unitsid");
			this.optype = this.GetControl<HiddenField>("optype");
			this.OldName = this.GetControl<HiddenField>("OldName");
			this.infoName = this.GetControl<TabPage>("infoName");
			this.UserCode = this.GetControl<TextEdit>("UserCode");
			this.FullName = this.GetControl<TextEdit>("FullName");
			this.selectptypecategory = this.GetControl<XWSelectorEdit>("selectptypecategory");
			this.Comment = this.GetControl<MemoEdit>("Comment");
			this.SaveBtn = this.GetControl<Button>("SaveBtn");

			// Only the save button gets a handler, so edits in the other controls raise nothing
			// here. Clicks reach GoodsTypeEditAction.doSave through the cast Action.
			this.SaveBtn.Click += new EventHandler(((GoodsTypeEditAction)this.Action).doSave);
		}
		#endregion

	}
}
