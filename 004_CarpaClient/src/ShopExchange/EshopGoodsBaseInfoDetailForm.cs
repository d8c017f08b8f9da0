/*
 * Binds the editable grid of an online store goods information detail form, together with two
 * selector columns and the query and update buttons, to EshopGoodsBaseInfoDetailAction. Cell
 * edits, the selectors and the two buttons each send their events to the action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;
using Carpa.Silverlight;

namespace CarpaClient.ShopExchange
{
	///<remarks>
	///窗体：修改电子商城货品信息详细
	///</remarks>
	public class EshopGoodsBaseInfoDetailForm : Form
	{
		internal XWGrid grid;

		protected override void InitializeAction()
		{ 
			grid = GetControl<XWGrid>( "grid" );
			// Both selector columns belong to the grid and are looked up by names that include the
			// grid's name.
			XWSelectorColumn xwSelectorColumn1 = GetControl<XWSelectorColumn>( "__卍grid卍xWSelectorColumn1" );
			XWSelectorColumn xWSelectorColumn2 = GetControl<XWSelectorColumn>( "__卍grid卍xWSelectorColumn2" );
			Button __clickQuery = GetControl<Button>( "__button1" );
			Button __clickUpdate = GetControl<Button>( "__button2" );
			EshopGoodsBaseInfoDetailAction action = (EshopGoodsBaseInfoDetailAction)Action;
			grid.CellBeginEdit+=new EventHandler<DataGridCellBeginEditEventArgs>( action.OnCellBeginEdit );
			xwSelectorColumn1.SelectorSelected+=new EventHandler<SelectorSelectedEventArgs>( action.SelectorSelected );
            // The first selector column raises both SelectorSelected and Change, and its Change
            // goes to rowdelete.
            xwSelectorColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.rowdelete);
            // The second selector column's changes go to ChangeUserCode.
            xWSelectorColumn2.Change += new EventHandler<ColumnChangeEventArgs>(action.ChangeUserCode);
			__clickQuery.Click+=new EventHandler( action.DoQuery );
			__clickUpdate.Click+=new EventHandler( action.DoUpdate );
		}

	}
}
