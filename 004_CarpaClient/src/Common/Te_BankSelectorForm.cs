/*
 * Wires the bank selector. Enter in the search box and the first generated button run doFilter.
 * Enter or double-click on a row and the second generated button run doConfirm, and btnAdd runs
 * doAdd to return the typed search.
 */
using System;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;


namespace CarpaClient.Common
{
    public class Te_BankSelectorForm : global::Galbenia.Windows.Controls.Form
    {
		internal TextEdit search;

		internal XWGrid grid;

        internal Button btnAdd;

        protected override void InitializeAction()
        {
			 this.search = GetControl<TextEdit>("search");
			 this.grid = GetControl<XWGrid>("grid");
			 this.btnAdd = GetControl<Button>("btnAdd");
	         Te_BankSelectorAction action =
	  			(Te_BankSelectorAction)Action;
            this.search.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doFilter);            
			// The two unnamed buttons are found by generated layout names and kept only as locals.
			Button button1 = GetControl<Button>("__button1");
			button1.Click += new System.EventHandler(action.doFilter);
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doConfirm);
			this.grid.RowDoubleClick += new System.EventHandler(action.doConfirm);
			this.btnAdd.Click += new System.EventHandler(action.doAdd);
			Button button2 = GetControl<Button>("__button2");
			button2.Click += new System.EventHandler(action.doConfirm);
        }
    }
} 
