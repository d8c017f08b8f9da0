/*
 * Sets up a form with a check-box tree, a data grid, four image buttons and two text buttons,
 * routing their events to oftenUsingFuncTopAction. Tree check changes go to DoNodeChanged. The
 * image buttons go to add, remove and move handlers, and the text buttons go to submit and close
 * handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
	public class oftenUsingFuncTopForm:Form
	{
		internal HiddenField sourceData;
		internal TreeView tree;
		internal DataGrid gridData;
		internal Label NoticesSet;
		internal Button btnSub;
		internal Button btnClose;

		protected override void InitializeAction()
		{
			this.sourceData = this.GetControl<HiddenField>("sourceData");
			this.tree = this.GetControl<TreeView>("tree");
			ImageButton __imageButton1 = this.GetControl<ImageButton>("__imageButton1");
			ImageButton __imageButton2 = this.GetControl<ImageButton>("__imageButton2");
			ImageButton __imageButton3 = this.GetControl<ImageButton>("__imageButton3");
			ImageButton __imageButton4 = this.GetControl<ImageButton>("__imageButton4");
			this.gridData = this.GetControl<DataGrid>("gridData");
			this.NoticesSet = this.GetControl<Label>("NoticesSet");
			this.btnSub = this.GetControl<Button>("btnSub");
			this.btnClose = this.GetControl<Button>("btnClose");
			// A wrong Action type makes this cast throw before any handler is attached.
			oftenUsingFuncTopAction action = (oftenUsingFuncTopAction)this.Action;
            this.tree.TreeNodeIsCheckedChanged += new System.EventHandler<Galbenia.Windows.Controls.TreeNodeIsCheckedChangedEventArgs>(action.DoNodeChanged);
            __imageButton1.Click += new System.EventHandler(action.DoAddMenu);
            __imageButton2.Click += new System.EventHandler(action.DoRemoveMenu);
            // The third and fourth image buttons share DoMoveMenu, so anything that tells the two
            // moves apart has to come from the sender argument.
            __imageButton3.Click += new System.EventHandler(action.DoMoveMenu);
            __imageButton4.Click += new System.EventHandler(action.DoMoveMenu);
            this.btnSub.Click += new System.EventHandler(action.DoBtnClick);
            this.btnClose.Click += new System.EventHandler(action.DoCloseClick);
		}
	}
}
