/*
 * Wires a form built from six hidden fields, a search bar, a grid with a row of action buttons, a
 * tree and a second grid with a multi-select column. InitializeAction first looks every control up
 * by its layout name, then attaches grid, tree, column and button events to handlers on a
 * PowerAction. The form itself holds no state beyond the control references. Several controls,
 * including the search bar parts, the hotkey and the allPower panel, get no events here and are
 * exposed only as internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaServer.Proxy;

namespace CarpaClient.Service
{
    public class PowerForm : Form
    {
        /// <summary>
        /// The six hidden fields get no handlers in this class; as internal fields they can be
        /// reached by other types in this assembly.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField operatorid;
        internal Galbenia.Windows.Controls.HiddenField copyid;
        internal Galbenia.Windows.Controls.HiddenField copyname;
        internal Galbenia.Windows.Controls.HiddenField copybranchid;
        internal Galbenia.Windows.Controls.HiddenField moduleid;
        internal Galbenia.Windows.Controls.HiddenField EditPower;
        /// <summary>
        /// hpSearch and the search controls declared after it are bound in InitializeAction, but
        /// none of them is subscribed there.
        /// </summary>
        internal Galbenia.Windows.Controls.HPanel hpSearch;
        internal Galbenia.Windows.Controls.Button btnSearchClose;
        internal Galbenia.Windows.Controls.TextEdit txtSearch;
        internal Galbenia.Windows.Controls.Button btnSearchUp;
        internal Galbenia.Windows.Controls.Button btnSearchDown;
        internal Galbenia.Windows.Controls.Label lblResult;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// Each of these buttons and the four IP buttons below is tied to exactly one PowerAction
        /// handler in InitializeAction.
        /// </summary>
        internal Galbenia.Windows.Controls.Button CP;
        internal Galbenia.Windows.Controls.Button copy;
        internal Galbenia.Windows.Controls.Button vv;
        internal Galbenia.Windows.Controls.Button Bin;
        internal Galbenia.Windows.Controls.Button CanBin;
        internal Galbenia.Windows.Controls.Button dj;
        internal Galbenia.Windows.Controls.Button SETIP;
        internal Galbenia.Windows.Controls.Button ClearIP;
        internal Galbenia.Windows.Controls.Button batchSetIPAddr;
        internal Galbenia.Windows.Controls.Button batchClearIP;
        /// <summary>
        /// tree has the most subscriptions of any control here: rendering, checked changes and
        /// clicks each go to a separate PowerAction handler.
        /// </summary>
        internal Galbenia.Windows.Controls.TreeView tree;
        internal Galbenia.Windows.Controls.XWGrid grid1;
        internal Galbenia.Windows.Controls.HPanel allPower;
        internal Galbenia.Windows.Controls.Button btnAll;
        internal Galbenia.Windows.Controls.Button btnClear;
        internal Galbenia.Windows.Controls.Hotkey hkSearch;

        public PowerForm()
        {
        }

        /// <summary>
        /// All lookups come before the cast and the subscriptions, so every control reference is
        /// assigned before any handler is attached. The unnamed buttons and the selection column
        /// stay local.
        /// </summary>
        protected override void InitializeAction()
        {
            operatorid = GetControl<Galbenia.Windows.Controls.HiddenField>("operatorid");
            copyid = GetControl<Galbenia.Windows.Controls.HiddenField>("copyid");
            copyname = GetControl<Galbenia.Windows.Controls.HiddenField>("copyname");
            copybranchid = GetControl<Galbenia.Windows.Controls.HiddenField>("copybranchid");
            moduleid = GetControl<Galbenia.Windows.Controls.HiddenField>("moduleid");
            EditPower = GetControl<Galbenia.Windows.Controls.HiddenField>("EditPower");
            hpSearch = GetControl<Galbenia.Windows.Controls.HPanel>("hpSearch");
            btnSearchClose = GetControl<Galbenia.Windows.Controls.Button>("btnSearchClose");
            txtSearch = GetControl<Galbenia.Windows.Controls.TextEdit>("txtSearch");
            btnSearchUp = GetControl<Galbenia.Windows.Controls.Button>("btnSearchUp");
            btnSearchDown = GetControl<Galbenia.Windows.Controls.Button>("btnSearchDown");
            lblResult = GetControl<Galbenia.Windows.Controls.Label>("lblResult");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // __button1 to __button6 are positional layout names, and the local names here follow
            // the handler each one receives. Reordering those buttons in the layout therefore
            // changes which handler a click reaches, with no compile error.
            var addButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var addPosButton = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var deleteButton = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            CP = GetControl<Galbenia.Windows.Controls.Button>("CP");
            copy = GetControl<Galbenia.Windows.Controls.Button>("copy");
            vv = GetControl<Galbenia.Windows.Controls.Button>("vv");
            Bin = GetControl<Galbenia.Windows.Controls.Button>("Bin");
            CanBin = GetControl<Galbenia.Windows.Controls.Button>("CanBin");
            var helpButton = GetControl<Galbenia.Windows.Controls.Button>("__button4");
            dj = GetControl<Galbenia.Windows.Controls.Button>("dj");
            SETIP = GetControl<Galbenia.Windows.Controls.Button>("SETIP");
            ClearIP = GetControl<Galbenia.Windows.Controls.Button>("ClearIP");
            batchSetIPAddr = GetControl<Galbenia.Windows.Controls.Button>("batchSetIPAddr");
            batchClearIP = GetControl<Galbenia.Windows.Controls.Button>("batchClearIP");
            var limitLoginButton = GetControl<Galbenia.Windows.Controls.Button>("__button5");
            var limitTimeButton = GetControl<Galbenia.Windows.Controls.Button>("__button6");
            tree = GetControl<Galbenia.Windows.Controls.TreeView>("tree");
            grid1 = GetControl<Galbenia.Windows.Controls.XWGrid>("grid1");
            // The column name string must match exactly, including its separator characters. The
            // column is kept only long enough to hook its Change event.
            var selectColumn = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid1卍multiSelectColumn1");
            allPower = GetControl<Galbenia.Windows.Controls.HPanel>("allPower");
            btnAll = GetControl<Galbenia.Windows.Controls.Button>("btnAll");
            btnClear = GetControl<Galbenia.Windows.Controls.Button>("btnClear");
            hkSearch = GetControl<Galbenia.Windows.Controls.Hotkey>("hkSearch");

            // An InvalidCastException here means the form was paired with an action other than
            // PowerAction. Each += adds another subscription, so this method must run only once
            // per form.
            var action = (PowerAction)Action;
            // Selection changes on grid go to doChange, while clicks on tree nodes go to the
            // separate doChangeNode.
            grid.SelectionChanged += action.doChange;
            addButton.Click += action.doAdd;
            addPosButton.Click += action.doAddPos;
            deleteButton.Click += action.doDel;
            CP.Click += action.doEditPassword;
            copy.Click += action.doCopy;
            vv.Click += action.doV;
            Bin.Click += action.doBin;
            CanBin.Click += action.doCanBin;
            helpButton.Click += action.doHelp;
            dj.Click += action.multiLevelSet;
            SETIP.Click += action.setIPAddr;
            ClearIP.Click += action.clearIPAddr;
            batchSetIPAddr.Click += action.batchSetIPAddr;
            batchClearIP.Click += action.batchClearIP;
            limitLoginButton.Click += action.onLimitLogin;
            limitTimeButton.Click += action.doLimitTime;
            tree.TreeNodeRendering += action.DoTreeNodeRendering;
            tree.TreeNodeIsCheckedChanged += action.DoTreeNodeIsCheckedChanged;
            tree.TreeNodeClick += action.doChangeNode;
            // grid1 reports binding through AfterDataBind and row selection through the column's
            // Change event, and each goes to its own handler.
            grid1.AfterDataBind += action.doAfterDataBind;
            selectColumn.Change += action.doSelect;
            btnAll.Click += action.doSelAll;
            btnClear.Click += action.doClear;
        }
    }
}
