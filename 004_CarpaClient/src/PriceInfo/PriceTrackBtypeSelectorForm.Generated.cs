/*
 * Connects a selector form to PriceTrackBtypeSelectorAction; the form has a filter box, several
 * text editors, a layered multi-select grid and confirm buttons. InitializeAction resolves every
 * control by name. Hidden fields, editors, the grid and the layer buttons go into internal fields,
 * while the three unnamed buttons and the grid's multi-select column are held as locals. It then
 * subscribes the form's Loading and Loaded events, the filter and query triggers, grid binding,
 * layer changes, row selection and checkbox changes to methods on the action.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.PriceInfo
{
    public class PriceTrackBtypeSelectorForm : Form
    {
        internal HiddenField userid;
        internal HiddenField sysInputCount;
        internal HiddenField typeid;
        internal HiddenField fullname;
        internal HiddenField code;
        internal HiddenField partypeid;
        internal HiddenField big;
        internal HiddenField SelectList;
        internal TextEdit filter;
        internal TextEdit usercode;
        internal TextEdit pfullname;
        internal TextEdit entrycode;
        internal TextEdit dwgno;
        internal TextEdit area;
        internal TextEdit type;
        internal TextEdit generaltype;
        internal TextEdit generaldwgno;
        internal XWGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAll;
        internal Button btnAddType;

        protected override void InitializeAction()
        {
            userid = GetControl<HiddenField>("userid");
            sysInputCount = GetControl<HiddenField>("sysInputCount");
            typeid = GetControl<HiddenField>("typeid");
            fullname = GetControl<HiddenField>("fullname");
            code = GetControl<HiddenField>("code");
            partypeid = GetControl<HiddenField>("partypeid");
            big = GetControl<HiddenField>("big");
            SelectList = GetControl<HiddenField>("SelectList");
            filter = GetControl<TextEdit>("filter");
            Button __button1 = GetControl<Button>("__button1");
            usercode = GetControl<TextEdit>("usercode");
            pfullname = GetControl<TextEdit>("pfullname");
            entrycode = GetControl<TextEdit>("entrycode");
            dwgno = GetControl<TextEdit>("dwgno");
            area = GetControl<TextEdit>("area");
            type = GetControl<TextEdit>("type");
            generaltype = GetControl<TextEdit>("generaltype");
            generaldwgno = GetControl<TextEdit>("generaldwgno");
            Button __button2 = GetControl<Button>("__button2");
            grid = GetControl<XWGrid>("grid");
            // The column is looked up by its own control name, separate from the grid's, and is
            // used only for the Change subscription below.
            MultiSelectColumn __卍grid卍multiSelectColumn1 = GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            btnAll = GetControl<Button>("btnAll");
            btnAddType = GetControl<Button>("btnAddType");
            Button __button3 = GetControl<Button>("__button3");
            PriceTrackBtypeSelectorAction action = (PriceTrackBtypeSelectorAction)Action;
            // Loading and Loaded are events of the form itself, so they are subscribed without any
            // control lookup.
            Loading += new EventHandler(action.doFormLoading);
            Loaded += new EventHandler(action.doFormLoaded);
            // Filtering starts in two ways, by pressing Enter in the filter box or by clicking the
            // first unnamed button, and both lead to doFilter.
            filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            __button1.Click += new EventHandler(action.doFilter);
            __button2.Click += new EventHandler(action.doQuery);
            // doBindHistoryData is attached to BeforeDataBind, so it runs when that event fires on
            // the grid.
            grid.BeforeDataBind += new EventHandler(action.doBindHistoryData);
            // RowEnterPress supplies CancelEventArgs, so doEnterPress receives a Cancel flag that
            // it can set.
            grid.RowEnterPress += new EventHandler<System.ComponentModel.CancelEventArgs>(action.doEnterPress);
            grid.LayerChanging += new EventHandler<XWGridLayerChangingEventArgs>(action.DoLayerChanging);
            // Double-clicking a row calls doSelectData, which differs from doConfirm on the third
            // unnamed button.
            grid.RowDoubleClick += new EventHandler(action.doSelectData);
            __卍grid卍multiSelectColumn1.Change += new EventHandler<ColumnChangeEventArgs>(action.doCheckBox);
            btnAll.Click += new EventHandler(action.doAll);
            btnAddType.Click += new EventHandler(action.doAddType);
            __button3.Click += new EventHandler(action.doConfirm);
        }
    }
}
