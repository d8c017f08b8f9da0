/*
 * Binds a price-record search form's filter editors, grid and confirm button by name. __button1
 * runs doSearch on SearchPriceBaseDataAction. A grid row double-click and btnConfirm both run
 * doOK. The text, selector and state editors are only stored, so doSearch has to read them through
 * these fields.
 */
#pragma warning disable 109 //去除因为automation带来的warning
using System;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base 
{
public class SearchPriceBaseDataForm : Galbenia.Windows.Controls.Form
{
	internal TextEdit priceusercode;
	internal TextEdit pricefullname;
	internal TextEdit explain;
	internal TextEdit comment;
	internal XWSelectorEdit Cy;
	internal XWSelectorEdit Subsite;
	internal DropDownEdit State;
	internal XWGrid grid;
	internal Button btnConfirm;
	[System.Diagnostics.DebuggerNonUserCode]
	protected override void InitializeAction() {
		priceusercode = GetControl<TextEdit>("priceusercode");
		pricefullname = GetControl<TextEdit>("pricefullname");
		explain = GetControl<TextEdit>("explain");
		comment = GetControl<TextEdit>("comment");
		Cy = GetControl<XWSelectorEdit>("Cy");
		Subsite = GetControl<XWSelectorEdit>("Subsite");
		State = GetControl<DropDownEdit>("State");
		Button __button1 = GetControl<Button>("__button1");
		grid = GetControl<XWGrid>("grid");
		btnConfirm = GetControl<Button>("btnConfirm");
		//wire action
		SearchPriceBaseDataAction action = (SearchPriceBaseDataAction)(this.Action);
		// The search button is kept only in a local, so this subscription is its only link to the
		// form.
		__button1.Click += new EventHandler(action.doSearch);
		// Double-clicking a row and pressing btnConfirm both end in doOK, so each path confirms in
		// the same way.
		grid.RowDoubleClick += new EventHandler(action.doOK);
		btnConfirm.Click += new EventHandler(action.doOK);
	}
	public SearchPriceBaseDataForm() {
	}
}
}
