/*
 * Fetches a tree grid and seven buttons by string key into internal fields, then routes six grid
 * events and each button's Click to LanvatoCommodityListAction methods. InitializeAction has to
 * assign the fields before subscribing, because the += lines dereference them. The grid exposes
 * both RowDoubleClick and NonNextLayerDoubleClick, and each is bound to a different handler. Its
 * RowEnterPress handler receives a CancelEventArgs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Controls;
using Galbenia.Windows.Controls;
using CarpaClient.Lanvato;

namespace CarpaClient.Lanvato
{
    public partial class LanvatoCommodityListForm : Form 
    {
        #region Form 조쌘넥땍屢

        internal CarpaClient.Controls.TreeGrid grid;
        internal Galbenia.Windows.Controls.Button btnView;
        internal Galbenia.Windows.Controls.Button btnNew;
        internal Galbenia.Windows.Controls.Button btnModify;
        internal Galbenia.Windows.Controls.Button btnDel;
        internal Galbenia.Windows.Controls.Button btnshowCurrent;
        internal Galbenia.Windows.Controls.Button btnshowAll;
        internal Galbenia.Windows.Controls.Button Import;

        #endregion

        #region Action錦뒈

        protected override void InitializeAction()
        {
            // All lookups come before any subscription, because a += on a field that is still null
            // would throw NullReferenceException.
            grid = GetControl<CarpaClient.Controls.TreeGrid>("grid");
            btnView = GetControl<Galbenia.Windows.Controls.Button>("btnView");
            btnNew = GetControl<Galbenia.Windows.Controls.Button>("btnNew");
            btnModify = GetControl<Galbenia.Windows.Controls.Button>("btnModify");
            btnDel = GetControl<Galbenia.Windows.Controls.Button>("btnDel");
            btnshowCurrent = GetControl<Galbenia.Windows.Controls.Button>("btnshowCurrent");
            btnshowAll = GetControl<Galbenia.Windows.Controls.Button>("btnshowAll");
            Import = GetControl<Galbenia.Windows.Controls.Button>("Import");
            // The cast fails at run time unless the bound action is a LanvatoCommodityListAction.
            LanvatoCommodityListAction action = (LanvatoCommodityListAction)Action;
            // Handlers are appended with +=, so calling InitializeAction a second time would make
            // each grid and button event invoke its handler twice.
            this.grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            this.grid.NonNextLayerDoubleClick += new EventHandler(action.doRowDbClick);
            this.grid.BeforeDataBind += new EventHandler(action.doBindHistoryData);
            this.grid.RowDoubleClick += new EventHandler(action.doRowDoubleClick);
            // RowMouseEnter passes the grid library's DataGridRowMouseEnterEventArgs, so
            // doRowMouseEnter must accept that type or a base of it.
            this.grid.RowMouseEnter += new EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            this.grid.SelectionChanged += new EventHandler(action.doGridRowSelectChanged);
            // Each of the seven buttons has exactly one Click handler, and none is shared;
            // btnshowCurrent and btnshowAll call separate methods.
            btnView.Click += new EventHandler(action.doView);
            btnNew.Click += new EventHandler(action.doAddNew);
            btnModify.Click += new EventHandler(action.doModify);
            btnDel.Click += new EventHandler(action.doDel);
            btnshowCurrent.Click += new EventHandler(action.doOpenCurLeveal);
            btnshowAll.Click += new EventHandler(action.doOpenAllLeveal);
            Import.Click += new EventHandler(action.doImport);

        }

        #endregion
    }
}
