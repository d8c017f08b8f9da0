/*
 * Looks up the form's hidden fields, labels, grid, report object, navigation buttons and command
 * buttons, then routes lifecycle, grid and button events to StockStartBaseAction. Loading and
 * Loaded go to DoFormLoading and DoFormLoaded. Editing can start either from a double-click on a
 * grid row without a next layer or from BtnEdit, and both call doEditStart. Each remaining button
 * maps to one handler, and two of those buttons are found only by the names "__button1" and
 * "__button2".
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using SelneFen.Serial;
using Galbenia;
using SelneFen.Stock;

using Carpa.Silverlight;
using SelneFen.Controls;
using CarpaClient.Service;

namespace SelneFen.Service
{
    /// <summary>
    ///    Class Description: 期初始化视图类
    /// </summary>
    public class StockStartBaseForm : Form
    {
        internal HiddenField parid;
        internal HiddenField ktypeid;
        internal HiddenField costing;
        internal HiddenField inicanmodify;
        internal HiddenField editStartEnabled;
        internal Label repName;
        internal TextLabel typePath;
        internal XWGrid grid;
        /// <summary>
        /// PrintObject is looked up as a ReportAction control, and it gets no handler in this
        /// method, nor do printPannel, btnPre or btnNext.
        /// </summary>
        internal ReportAction PrintObject;
        internal HSpacer printPannel;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button BtnEdit;
        internal Button btnSerial;
        internal Button btnExportSaveAccount;
        internal Button showLine;
        internal Button queryCond;
        internal Button btnImport;

        protected override void InitializeAction()
        {
            parid = GetControl<HiddenField>("parid");
            ktypeid = GetControl<HiddenField>("ktypeid");
            costing = GetControl<HiddenField>("costing");
            inicanmodify = GetControl<HiddenField>("inicanmodify");
            editStartEnabled = GetControl<HiddenField>("editStartEnabled");
            repName = GetControl<Label>("repName");
            typePath = GetControl<TextLabel>("typePath");
            grid = GetControl<XWGrid>("grid");
            PrintObject = GetControl<ReportAction>("PrintObject");
            printPannel = GetControl<HSpacer>("printPannel");
            btnPre = GetControl<XWPrevLayerButton>("btnPre");
            btnNext = GetControl<XWNextLayerButton>("btnNext");
            BtnEdit = GetControl<Button>("BtnEdit");
            btnSerial = GetControl<Button>("btnSerial");
            // Found only by the name "__button1" and kept in a local, so its Click subscription to
            // ShowStockDis is its only link to the action.
            Button stockDisButton = GetControl<Button>("__button1");
            btnExportSaveAccount = GetControl<Button>("btnExportSaveAccount");
            showLine = GetControl<Button>("showLine");
            queryCond = GetControl<Button>("queryCond");
            // Found only by the name "__button2" and kept in a local. Its single role here is to
            // call doTishi when clicked.
            Button tipButton = GetControl<Button>("__button2");
            btnImport = GetControl<Button>("btnImport");
            // The explicit cast throws InvalidCastException unless the form's Action is a
            // StockStartBaseAction, so every subscription below depends on it.
            StockStartBaseAction action = (StockStartBaseAction)Action;
            Loading += action.DoFormLoading;
            Loaded += action.DoFormLoaded;
            // NonNextLayerDoubleClick and BtnEdit.Click share doEditStart, so that handler's
            // signature must fit both event delegate types.
            grid.NonNextLayerDoubleClick += action.doEditStart;
            grid.RowMouseEnter += action.doRowMouseEnter;
            // Grid hover and selection changes each go to their own handler.
            grid.SelectionChanged += action.OnSelectionChanged;
            BtnEdit.Click += action.doEditStart;
            btnSerial.Click += action.doEditSerial;
            stockDisButton.Click += action.ShowStockDis;
            btnExportSaveAccount.Click += action.btnExportSaveAccountClick;
            showLine.Click += action.doShowLine;
            queryCond.Click += action.doQueryCond;
            tipButton.Click += action.doTishi;
            btnImport.Click += action.doImport;
        }
    }
}
