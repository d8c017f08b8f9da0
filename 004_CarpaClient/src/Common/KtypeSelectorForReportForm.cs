/*
 * Wires a selector form with a filterable grid that has layers to its
 * KtypeSelectorForReportAction. InitializeAction first resolves every named control. Some go into
 * internal fields, while the filter button, the multi-select column and the confirm and select-all
 * buttons are kept only as locals. It then casts Action and subscribes action methods to control
 * events. Filtering can start either from Enter in the filter box or from the filter button, and
 * the grid reports double-clicks, Enter on a row, data binding and layer changes.
 */
using System.Windows;
using System.ComponentModel;
using Carpa;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using System;
using System.Windows.Browser;
using System.Windows.Controls;

namespace CarpaClient.Common
{
    public class KtypeSelectorForReportForm : Galbenia.Windows.Controls.Form
    {
        /// <summary>
        /// durl, etypeid and sysInputCount are hidden fields with no handler in this method;
        /// because they are internal, other types in the assembly can read or set them.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField durl;
        internal Galbenia.Windows.Controls.HiddenField etypeid;
        internal Galbenia.Windows.Controls.HiddenField sysInputCount;
        /// <summary>
        /// Of the three check boxes, only showstop gets a handler (onchange); showkcinfo and
        /// showptypeinfo are fetched here and not subscribed.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox showkcinfo;
        internal Galbenia.Windows.Controls.CheckBox showstop;
        internal Galbenia.Windows.Controls.CheckBox showptypeinfo;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void InitializeAction()
        {
            this.durl = base.GetControl<Galbenia.Windows.Controls.HiddenField>("durl");
            this.etypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("etypeid");
            this.sysInputCount = base.GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
            this.showkcinfo = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showkcinfo");
            this.showstop = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showstop");
            this.showptypeinfo = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showptypeinfo");
            this.filter = base.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            // The filter button is found by its layout name rather than by a field name, so
            // renaming it in the layout means changing this string. It is held only as a local
            // because it is needed just for the subscription below, where its Click and the filter
            // box's EnterPress both reach doFilter.
            Galbenia.Windows.Controls.Button btnFilter = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched as a local so that its Change event, carrying
            // ColumnChangeEventArgs, can go to doCheckBox; its lookup string must match the layout
            // exactly.
            Galbenia.Windows.Controls.MultiSelectColumn selCheck = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            this.btnPre = base.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button btnEnsure = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Galbenia.Windows.Controls.Button btnAll = base.GetControl<Galbenia.Windows.Controls.Button>("__button3");
            // The explicit cast throws InvalidCastException if Action is of another type, so every
            // subscription below depends on this form being paired with this action class.
            KtypeSelectorForReportAction action = ((KtypeSelectorForReportAction)(this.Action));
            // 
            // showstop
            // 
            this.showstop.Change += new System.EventHandler(action.onchange);
            // 
            // filter
            // 
            this.filter.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(action.doFilter);
            // 
            // btnFilter
            // 
            btnFilter.Click += new System.EventHandler(action.doFilter);
            // 
            // grid
            // 
            this.grid.NonNextLayerDoubleClick += new System.EventHandler(action.doRowDoubleClick);
            // doBeforeDataBind is attached to the grid's BeforeDataBind event, so it runs before
            // each binding rather than after the rows are shown.
            this.grid.BeforeDataBind += new System.EventHandler(action.doBeforeDataBind);
            // RowEnterPress passes CancelEventArgs, so doRowEnterPress receives a Cancel flag it
            // can set; what the grid does with that flag is decided by XWGrid.
            this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(action.doRowEnterPress);
            // LayerChanging passes XWGridLayerChangingEventArgs to DoLayerChanging; btnPre and
            // btnNext, the layer buttons, are fetched as fields but get no handler in this method.
            this.grid.LayerChanging += new System.EventHandler<Galbenia.Windows.Controls.XWGridLayerChangingEventArgs>(action.DoLayerChanging);
            // 
            // selCheck
            // 
            selCheck.Change += new System.EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            // 
            // btnEnsure
            // 
            btnEnsure.Click += new System.EventHandler(action.doConfirm);
            // 
            // btnAll
            // 
            btnAll.Click += new System.EventHandler(action.doSelAll);
        }
    }
}
