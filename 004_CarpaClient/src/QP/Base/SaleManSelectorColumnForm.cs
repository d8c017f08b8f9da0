/*
 * Wires a multi-select picker. The form fetches a filter box, a layered grid with a multi-select
 * column, layer buttons and a select button, then binds their events to
 * SaleManSelectorColumnAction. Filtering, row double-click, Enter on a row, changes in the
 * multi-select column and the select button each reach the action.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.QP.Base
{
    public class SaleManSelectorColumnForm :Form
    {        
        internal  TextEdit filter;
        internal  XWGrid grid;
        internal  XWPrevLayerButton btnPre;
        internal  XWNextLayerButton btnNext;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.filter = base.GetControl<TextEdit>("filter");
            Button filterButton = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            // The multi-select column is looked up by its composite name and kept only as a local,
            // so its Change subscription is the only reference this class holds.
            MultiSelectColumn multiSelectColumn = base.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            Button selectButton = base.GetControl<Button>("__button2");
            SaleManSelectorColumnAction action=(SaleManSelectorColumnAction)this.Action;
        
            // Enter in the filter box and the unnamed filter button both call doFilter, bound once
            // as EventHandler<EnterPressEventArgs> and once as EventHandler.
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            filterButton.Click += new EventHandler(action.doFilter);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDblClick);
            // RowEnterPress supplies CancelEventArgs, so doRowEnterPress receives a Cancel flag
            // along with the key press.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            multiSelectColumn.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckSelect);
            selectButton.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}
