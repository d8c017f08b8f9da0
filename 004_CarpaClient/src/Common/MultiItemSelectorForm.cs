/*
 * Wires a multi-item selector form: a filter box, a grid, previous and next layer buttons and a
 * save button are stored in fields, and four events are sent to a MultiItemSelectorAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Common
{
	public class MultiItemSelectorForm : Form
	{
		internal HiddenField  list;
		internal TextEdit  filter;
		internal XWGrid  grid;
		internal XWPrevLayerButton  btnPre;
		internal XWNextLayerButton  btnNext;
		internal Button  btnSave;
		internal HSpacer  hsCustom;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.list = this.GetControl<HiddenField>("list");
			this.filter = this.GetControl<TextEdit>("filter");
			Button  filter_image = this.GetControl<Button>("__button1");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnPre = this.GetControl<XWPrevLayerButton>("btnPre");
			this.btnNext = this.GetControl<XWNextLayerButton>("btnNext");
			this.btnSave = this.GetControl<Button>("btnSave");
			this.hsCustom = this.GetControl<HSpacer>("hsCustom");

			MultiItemSelectorAction act = (MultiItemSelectorAction)this.Action;
			// Enter in the filter box and a click on __button1 both run doFilter; Enter on a grid
			// row runs doEnterPress, and btnSave runs doAdd. btnPre, btnNext and hsCustom get no
			// handlers here.
			this.filter.EnterPress		+= act.doFilter;
			filter_image.Click			+= act.doFilter;
			this.grid.RowEnterPress		+= act.doEnterPress;
			this.btnSave.Click			+= act.doAdd;
		}

	}

}
