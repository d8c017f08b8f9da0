/*
 * Wires a selector form with a search box and a grid to a D_AssetBusinessTypeSelectorAction,
 * giving each action two or three ways to be triggered.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Common
{
	public class D_AssetBusinessTypeSelectorForm : Form
	{
		internal TextEdit  search;
		internal XWGrid  grid;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction()
		{
			this.search = this.GetControl<TextEdit>("search");
			Button  search_image = this.GetControl<Button>("__button1");
			this.grid = this.GetControl<XWGrid>("grid");
			Button  button2 = this.GetControl<Button>("__button2");

			D_AssetBusinessTypeSelectorAction act = (D_AssetBusinessTypeSelectorAction)this.Action;
			// Enter in the search box and a click on __button1 both run doFilter; Enter on a row,
			// a row double-click and a click on __button2 all run doConfirm.
			this.search.EnterPress		+= act.doFilter;
			search_image.Click			+= act.doFilter;
			this.grid.RowEnterPress		+= act.doConfirm;
			this.grid.RowDoubleClick	+= act.doConfirm;
			button2.Click				+= act.doConfirm;
		}

	}

}
