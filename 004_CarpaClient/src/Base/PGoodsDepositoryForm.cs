/*
 * Looks up the goods-depository list's grid, print controls and nine buttons by name, then passes
 * their events to PGoodsDepositoryAction. The grid's row rendering, double-click and hover go to
 * the action, as does each button: add, copy, edit, search, start, stop, display, delete and
 * import. The hidden parent field, print button and print area are only looked up.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;



namespace CarpaClient.Base
{
    public class PGoodsDepositoryForm : Form
    {
        #region 自动生成
        /// <summary>
        /// All fields here are private, so only this form touches the controls directly; the action
        /// works through the events it receives.
        /// </summary>
        HiddenField parid;
        XWGrid grid;
        XWPrintButton btnPrint;
        HSpacer printPannel;
        Button btnAddNew;
        Button btnCopy;
        Button btnEdit;
        Button btnSearch;
        Button btnStart;
        Button btnStop;
        Button btnDisplay;
        Button btnDelete;
        Button btnImport;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            // The lookups must finish before the wiring, because each subscription dereferences
            // its field.
            parid = GetControl<HiddenField>("parid");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            btnAddNew = GetControl<Button>("btnAddNew");
            btnCopy = GetControl<Button>("btnCopy");
            btnEdit = GetControl<Button>("btnEdit");
            btnSearch = GetControl<Button>("btnSearch");
            btnStart = GetControl<Button>("btnStart");
            btnStop = GetControl<Button>("btnStop");
            btnDisplay = GetControl<Button>("btnDisplay");
            btnDelete = GetControl<Button>("btnDelete");
            btnImport = GetControl<Button>("btnImport");
            //下为自动生成
            PGoodsDepositoryAction act = (PGoodsDepositoryAction)Action;
            //注册事件
            grid.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(act.doRending);
            grid.RowDoubleClick += new EventHandler(act.doRowDbClick);
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            btnAddNew.Click += new EventHandler(act.doAdd);
            // The copy button calls doReplicate.
            btnCopy.Click += new EventHandler(act.doReplicate);
            btnEdit.Click += new EventHandler(act.doEdit);
            btnSearch.Click += new EventHandler(act.doSearch);
            btnStart.Click += new EventHandler(act.doStart);
            btnStop.Click += new EventHandler(act.doStop);
            // The display button calls its own handler, doDisplay.
            btnDisplay.Click += new EventHandler(act.doDisplay);
            btnDelete.Click += new EventHandler(act.doDelete);
            btnImport.Click += new EventHandler(act.doImport);
        }
        #endregion
    }
}
