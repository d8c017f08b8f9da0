/*
 * Looks up the account-item list's hidden fields, title, two grids, report action, print area and
 * three buttons by name, then passes their events to Ac_ItemsListLineAction. Loading, row hover,
 * cell rendering, double-click and selection on the main grid all go to the action, and so do the
 * edit, view and delete buttons. The detail grid, report and print area are only looked up here.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Base
{
    /// <summary>
    /// 科目目录
    /// </summary>
    public class Ac_ItemsListLineForm : Form
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public Ac_ItemsListLineForm() { }

        #region 自动生成
        HiddenField typename;
        HiddenField parid;
        HiddenField isCheck;
        HiddenField isUseAcSystem;
        Label lblTitle;
        XWGrid grid;
        XWGrid gridDetails;
        /// <summary>
        /// A ReportAction is looked up like a visual control, by name, from the same layout.
        /// </summary>
        ReportAction Ac_ItemsLine;
        HSpacer printPannel;
        Button btnEdit;
        Button btnView;
        Button btnDelete;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            // Lookups come first, because the subscriptions below dereference these fields.
            typename = GetControl<HiddenField>("typename");
            parid = GetControl<HiddenField>("parid");
            isCheck = GetControl<HiddenField>("isCheck");
            isUseAcSystem = GetControl<HiddenField>("isUseAcSystem");
            lblTitle = GetControl<Label>("lblTitle");
            grid = GetControl<XWGrid>("grid");
            gridDetails = GetControl<XWGrid>("gridDetails");
            Ac_ItemsLine = GetControl<ReportAction>("Ac_ItemsLine");
            printPannel = GetControl<HSpacer>("printPannel");
            btnEdit = GetControl<Button>("btnEdit");
            btnView = GetControl<Button>("btnView");
            btnDelete = GetControl<Button>("btnDelete");
            //下为自动生成
            Ac_ItemsListLineAction act = (Ac_ItemsListLineAction)Action;
            //注册事件
            Loaded += new EventHandler(act.doLoaded);
            // Cell rendering (doRending) runs per cell, while the other grid events here run per
            // row or per selection.
            grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
            grid.CellRendering += new EventHandler<DataGridCellRenderingEventArgs>(act.doRending);
            grid.RowDoubleClick += new EventHandler(act.RowDoubleClick);
            // A selection change reaches the action separately from double-click, so each handler
            // can react on its own.
            grid.SelectionChanged += new EventHandler(act.doSelectionChanged);
            btnEdit.Click += new EventHandler(act.doEdit);
            btnView.Click += new EventHandler(act.doView);
            btnDelete.Click += new EventHandler(act.doDelete);
        }
        #endregion
    }
}
