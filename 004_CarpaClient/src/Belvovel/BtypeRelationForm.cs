/*
 * Connects a business-type relation screen to its BtypeRelationAction. It fetches a grid and three
 * buttons by name and keeps them in internal fields, then subscribes the grid's row double-click
 * and each button's click to handlers on the action.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;
using System.Diagnostics;

namespace CarpaClient.Belvovel
{
	public class BtypeRelationForm : Form
	{
	    [DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
		    this.grid = base.GetControl<XWGrid>("grid");
		    this.btnSearch = base.GetControl<Button>("btnSearch");
		    this.LoadBtype = base.GetControl<Button>("LoadBtype");
		    this.RelationBtype = base.GetControl<Button>("RelationBtype");
		
			BtypeRelationAction action = (BtypeRelationAction)base.Action;
		
		    // Row double-click and the RelationBtype button both go to doRelationBtype, so the two
		    // ways of starting that action run the same handler.
		    this.grid.RowDoubleClick += new EventHandler(action.doRelationBtype);
		    
		    this.btnSearch.Click += new EventHandler(action.DoSearch);
		    
		    this.LoadBtype.Click += new EventHandler(action.doLoadBtype);
		    
		    this.RelationBtype.Click += new EventHandler(action.doRelationBtype);
		}
		
        internal XWGrid grid;

        internal Button btnSearch;

        internal Button LoadBtype;

        internal Button RelationBtype;
	}
}
