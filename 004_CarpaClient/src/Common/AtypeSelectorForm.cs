/*
 * Sets up a selector form with a filter box, a layered grid, and add and select buttons, routing
 * each user action to AtypeSelectorAction. InitializeAction resolves the controls by name, keeps
 * the two unnamed buttons as locals, and subscribes handlers once the Action has been cast.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;           
using Carpa.Silverlight.Framework;    
using System.Windows.Controls;
using System.Windows.Browser;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Common
{
    public class AtypeSelectorForm :Form
    {        
        internal  HiddenField mAty;
        internal  TextEdit filter;
        internal  XWGrid grid;
        internal  XWPrevLayerButton btnPre;
        internal  XWNextLayerButton btnNext;
        internal  Button btnAdd;
        internal  HSpacer HSpacerAdd;
 
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        protected override void InitializeAction()
        {
            this.mAty = base.GetControl<HiddenField>("mAty");
            this.filter = base.GetControl<TextEdit>("filter");
            Button filterButton = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<XWGrid>("grid");
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.HSpacerAdd = base.GetControl<HSpacer>("HSpacerAdd");
            Button selectButton = base.GetControl<Button>("__button2");
            AtypeSelectorAction action=(AtypeSelectorAction)this.Action;
        
            // Pressing Enter in the filter box and clicking the filter button both call doFilter;
            // the same method group is bound to both an EventHandler<EnterPressEventArgs> and a
            // plain EventHandler.
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            filterButton.Click += new EventHandler(action.doFilter);
            // Only the grid's NonNextLayerDoubleClick event is subscribed; btnPre, btnNext and
            // HSpacerAdd get no handlers here.
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDblClick);
            this.btnAdd.Click += new EventHandler(action.doAddAtype);
            selectButton.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}
