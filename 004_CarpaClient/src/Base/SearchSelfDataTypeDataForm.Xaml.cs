/*
 * Holds the hidden field hhIsMultiple, a search panel with its text box, a grid and two buttons.
 * The first button goes to doSearch, and both a grid double-click and the second button go to
 * doOK.
 */
using System;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class SearchSelfDataTypeDataForm : Form
    {
        protected override void InitializeAction()
        {
            this.hhIsMultiple = base.GetControl<Galbenia.Windows.Controls.HiddenField>("hhIsMultiple");
            this.SearchPnl = base.GetControl<Galbenia.Windows.Controls.HPanel>("SearchPnl");
            this.txtSearch = base.GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.Button __button2 = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            SearchSelfDataTypeDataAction _action_local = (SearchSelfDataTypeDataAction)this.Action;
            // Only this button starts a search; txtSearch has no EnterPress hook here, unlike the
            // search box in the currency selector.
            __button1.Click += _action_local.doSearch;
            // Double-clicking a row and clicking the second button both run doOK, giving one
            // confirm path for mouse and button.
            this.grid.RowDoubleClick += _action_local.doOK;
            __button2.Click += _action_local.doOK;
        }
        
        internal Galbenia.Windows.Controls.HiddenField hhIsMultiple;
        
        internal Galbenia.Windows.Controls.HPanel SearchPnl;
        
        internal Galbenia.Windows.Controls.TextEdit txtSearch;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
    }
}
