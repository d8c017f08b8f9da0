/*
 * Fetches a radio list, a tree view and thirteen buttons from the layout and routes their events
 * to a BBS_ColMainAction. Four of the buttons are unnamed locals and the rest are fields. The
 * tree's node double-click and btnModify share DoMenuEdit, so both run the same code.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA {
  public class BBS_ColMainForm: Form {
    internal RadioButtonList radioMenuList;
    internal TreeView tree;
    internal Button singelBtn;
    internal Button architectureBtn;
    internal Button btnNew;
    internal Button btnMoveOrder;
    internal Button btnMove;
    internal Button btnTemplate;
    internal Button btnModify;
    internal Button btnDel;
    internal Button btnPurview;

    protected override void InitializeAction() {
      radioMenuList = GetControl<RadioButtonList>("radioMenuList");
  		tree = GetControl<TreeView>("tree");
  		singelBtn = GetControl<Button>("singelBtn");
  		architectureBtn = GetControl<Button>("architectureBtn");
  		// Four buttons are held only in locals. Their handlers DoMessageView, DoMsgMove_Click,
  		// DoPasswordCheck and DoLoginCheck are attached below, and no field lets other code reach
  		// these buttons through the form.
  		Button __button1 = GetControl<Button>("__button1");
  		Button __button2 = GetControl<Button>("__button2");
  		Button __button3 = GetControl<Button>("__button3");
  		Button __button4 = GetControl<Button>("__button4");
  		btnNew = GetControl<Button>("btnNew");
  		btnMoveOrder = GetControl<Button>("btnMoveOrder");
  		btnMove = GetControl<Button>("btnMove");
  		btnTemplate = GetControl<Button>("btnTemplate");
  		btnModify = GetControl<Button>("btnModify");
  		btnDel = GetControl<Button>("btnDel");
  		btnPurview = GetControl<Button>("btnPurview");



  		BBS_ColMainAction _action = (BBS_ColMainAction)Action;
  		radioMenuList.Change += new EventHandler(_action.DoChange);
			// DoMenuEdit is reached both from here and from btnModify further down, so a change to
			// it affects both paths.
			tree.TreeNodeDoubleClick += new EventHandler(_action.DoMenuEdit);
			// This is the only subscription here with typed event arguments: DoTreeNodeRendering
			// receives TreeNodeRenderingEventArgs, while every other handler takes a plain
			// EventHandler.
			tree.TreeNodeRendering += new EventHandler<TreeNodeRenderingEventArgs>(_action.DoTreeNodeRendering);
			singelBtn.Click += new EventHandler(_action.DoSingle);
			architectureBtn.Click += new EventHandler(_action.DoArchitecture);
			__button1.Click += new EventHandler(_action.DoMessageView);
			__button2.Click += new EventHandler(_action.DoMsgMove_Click);
			__button3.Click += new EventHandler(_action.DoPasswordCheck);
			__button4.Click += new EventHandler(_action.DoLoginCheck);
			btnNew.Click += new EventHandler(_action.DoAdd_Click);
			btnMoveOrder.Click += new EventHandler(_action.DoMoveOrder_Click);
			btnMove.Click += new EventHandler(_action.DoMove_Click);
			btnTemplate.Click += new EventHandler(_action.DoTemplate);
			// btnDel and btnPurview, wired after this line, are the last two handlers attached in
			// this method.
			btnModify.Click += new EventHandler(_action.DoMenuEdit);
			btnDel.Click += new EventHandler(_action.DoMenuDel);
			btnPurview.Click += new EventHandler(_action.DoPurview);
  	}
  }
}
