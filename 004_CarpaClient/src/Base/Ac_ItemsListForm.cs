/*
 * Wires a list form, made up of a main grid, a details grid and a row of command buttons, to an
 * Ac_ItemsListAction. InitializeAction first resolves each named control into its field, including
 * four hidden fields and a report action. It then casts the form's Action and subscribes handlers.
 * The main grid's events cover hover, cell rendering, double-click, layer changes and selection,
 * and each button maps to exactly one action method. The form itself only holds references and
 * connects events; what each event does lives in the action.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    /// <summary>
    /// 财务款项-Form
    /// 预设内容：检索、方案
    /// </summary>
    public class Ac_ItemsListForm : Form
    {
        /// <summary>
        /// Hidden fields are resolved like the visible controls, but nothing in this form reads
        /// them after lookup.
        /// </summary>
        internal HiddenField typename;
        internal HiddenField parid;
        internal HiddenField isCheck;
        internal HiddenField isUseAcSystem;
        internal Label lblTitle;
        internal TextLabel typePath;
        internal XWGrid grid;
        internal XWGrid gridDetails;
        /// <summary>
        /// The ReportAction is fetched through the same named lookup as the visual controls.
        /// </summary>
        internal ReportAction Ac_Items;
        internal XWNextLayerButton layername;
        internal HSpacer printPannel;
        internal Button btnAddNew;
        internal Button btnCopy;
        internal Button btnEdit;
        internal Button btnCatetory;
        internal Button btnLine;
        internal Button btnSearch;
        internal Button btnShowStopped;
        internal Button btnStart;
        internal Button btnStop;
        internal Button btnDelete;

        #region Component Initialization

        /// <summary>
        /// The lookups come before the subscriptions because each += below dereferences a field set
        /// here. The cast throws if the paired action is not an Ac_ItemsListAction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.typename = GetControl<HiddenField>("typename");
            this.parid = GetControl<HiddenField>("parid");
            this.isCheck = GetControl<HiddenField>("isCheck");
            this.isUseAcSystem = GetControl<HiddenField>("isUseAcSystem");
            this.lblTitle = GetControl<Label>("lblTitle");
            this.typePath = GetControl<TextLabel>("typePath");
            this.grid = GetControl<XWGrid>("grid");
            this.gridDetails = GetControl<XWGrid>("gridDetails");
            this.Ac_Items = GetControl<ReportAction>("Ac_Items");
            this.layername = GetControl<XWNextLayerButton>("layername");
            this.printPannel = GetControl<HSpacer>("printPannel");
            this.btnAddNew = GetControl<Button>("btnAddNew");
            this.btnCopy = GetControl<Button>("btnCopy");
            this.btnEdit = GetControl<Button>("btnEdit");
            this.btnCatetory = GetControl<Button>("btnCatetory");
            this.btnLine = GetControl<Button>("btnLine");
            this.btnSearch = GetControl<Button>("btnSearch");
            this.btnShowStopped = GetControl<Button>("btnShowStopped");
            this.btnStart = GetControl<Button>("btnStart");
            this.btnStop = GetControl<Button>("btnStop");
            this.btnDelete = GetControl<Button>("btnDelete");
            Ac_ItemsListAction action = (Ac_ItemsListAction)this.Action;

            // Loaded is a form event, not a grid event, so doLoaded is tied to the form's own
            // load.
            this.Loaded += new EventHandler(action.doLoaded);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // This is CellRendering, not RowRendering, so doRending receives per-cell arguments.
            this.grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(action.doRending);
            this.grid.RowDoubleClick += new EventHandler(action.RowDoubleClick);
            // Layer changes carry XWGridLayerChangeEventArgs to doLayerChanged.
            this.grid.LayerChange += new EventHandler<XWGridLayerChangeEventArgs>(action.doLayerChanged);
            this.grid.SelectionChanged += new EventHandler(action.doSelectionChanged);
            this.btnAddNew.Click += new EventHandler(action.doAdd);
            // btnCopy is wired to doReplicate, not to a method named after the button.
            this.btnCopy.Click += new EventHandler(action.doReplicate);
            this.btnEdit.Click += new EventHandler(action.doEdit);
            this.btnCatetory.Click += new EventHandler(action.doCategory);
            this.btnLine.Click += new EventHandler(action.doLine);
            this.btnSearch.Click += new EventHandler(action.doSearch);
            this.btnShowStopped.Click += new EventHandler(action.doShowStopped);
            this.btnStart.Click += new EventHandler(action.doStart);
            this.btnStop.Click += new EventHandler(action.doStop);
            this.btnDelete.Click += new EventHandler(action.doDelete);
        }
        #endregion
    }
}
