/*
 * Binds an asset category edit form to AssetsCategoryEditAction. Three hidden fields and the
 * visible editors are fetched into internal fields. The form's Loaded event runs doLoaded and
 * btnOk runs doOk. None of the editors is subscribed to here, so they are exposed only as fields.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Controls;
using System.Windows;


namespace CarpaClient.Base
{
	public class AssetsCategoryEditForm : Form
	{
		internal HiddenField Id;
		internal HiddenField type;
		internal HiddenField hddepreciationmean;
		internal XWSelectorEdit Stype;
		internal TextEdit usercode;
		internal TextEdit fullname;
		internal XWSelectorEdit UnitsId;
		internal DropDownEdit DepreciationMean;
		internal NumberEdit remainsrate;
		internal NumberEdit duryear;
		internal XWSelectorEdit AssertATypeId;
		internal XWSelectorEdit DepATypeId;
		internal XWSelectorEdit ExpenseATypeId;
		internal MemoEdit Comment;
		internal Button btnOk;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			//指定部件
			Id = GetControl<HiddenField>("Id");
			type = GetControl<HiddenField>("type");
			hddepreciationmean = GetControl<HiddenField>("hddepreciationmean");
			Stype = GetControl<XWSelectorEdit>("Stype");
			usercode = GetControl<TextEdit>("usercode");
			fullname = GetControl<TextEdit>("fullname");
			UnitsId = GetControl<XWSelectorEdit>("UnitsId");
			DepreciationMean = GetControl<DropDownEdit>("DepreciationMean");
			remainsrate = GetControl<NumberEdit>("remainsrate");
			duryear = GetControl<NumberEdit>("duryear");
			AssertATypeId = GetControl<XWSelectorEdit>("AssertATypeId");
			DepATypeId = GetControl<XWSelectorEdit>("DepATypeId");
			ExpenseATypeId = GetControl<XWSelectorEdit>("ExpenseATypeId");
			Comment = GetControl<MemoEdit>("Comment");
			btnOk = GetControl<Button>("btnOk");

			//定义行为（设置事件处理函数）
			AssetsCategoryEditAction action=(AssetsCategoryEditAction)this.Action;
			this.Loaded += new EventHandler(action.doLoaded);
			// btnOk is the only control subscribed in this method; doLoaded and doOk are the
			// action's only entry points wired here.
			this.btnOk.Click += new EventHandler(action.doOk);
		}
	}
}
