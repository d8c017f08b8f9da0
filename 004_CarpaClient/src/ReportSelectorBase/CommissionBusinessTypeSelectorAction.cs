/*
 * Drives a single-choice type picker dialog whose layout is loaded from
 * CommissionBusinessTypeSelector.gaml. Filtering refreshes the grid's pager with the typed text,
 * and it hides the previous and next buttons while a filter is set. A double click or Enter on a
 * row drills down through btnNext when the row has children (sonnum above zero), and otherwise
 * confirms. Confirming stores the selected row in RowData and closes the form with DoOk.
 * Initialize must run before any confirm, because it creates RowData.
 */
using System;                      
using System.ComponentModel;      
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.ReportSelectorBase.Proxy;
using System.Windows;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 类型对话框
    /// </summary>
    public class CommissionBusinessTypeSelectorAction : PageAction<CommissionBusinessTypeSelectorForm, CommissionBusinessTypeSelectorServiceProxy>
    {
        /// <summary>
        /// Holds the chosen row after a confirm and is empty when no row was selected.
        /// </summary>
        public IHashObject RowData { get; set; }

        /// <summary>
        /// 初始化类型参数
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RowData = new HashObject();
        }

        #region 事件
        /// <summary>
        /// 进行过滤查询所有数据
        /// </summary>
        internal void doFilter(object sender, EventArgs e)
        {
            // Convert.ToString turns a null filter value into an empty string, so an empty box
            // shows the navigation buttons again.
            string strCode = Convert.ToString(Form.filter.Value);
            _SetBtnIsVisible(string.IsNullOrEmpty(strCode));

            IHashObject m = new HashObject();
            m["filter"] = strCode;
            // For example, the text "ab" refreshes the pager with { filter: "ab" }, and the
            // buttons stay hidden.
            Form.grid.Pager.Refresh(m);

        }

        internal void doEnterPress(object sender, CancelEventArgs e)
        {
            doRowDbClick(sender, e);
        }

        /// <summary>
        /// 行双击事件，直接做确定或者下钻
        /// </summary>
        internal void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject RowDataTemp = Form.grid.SelectedRowData;
            if (RowDataTemp == null) return;
            // A row without a sonnum entry counts as 0 and is treated as a leaf.
            if (RowDataTemp.GetValue<int>("sonnum", 0) > 0)
            {
                Form.btnNext.DoClick();
            }
            else
                this.doConfirm(sender, e);
        }

        /// <summary>
        /// 选择数据
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            // Clearing first means a confirm with no selected row leaves RowData empty.
            RowData.Clear();
            IHashObject RowDataTemp = Form.grid.SelectedRowData;
            if (RowDataTemp == null) return;
            if (RowDataTemp.GetValue<int>("sonnum", 0) > 0)
            {
                // A parent row is not returned. The click moves down a level instead.
                Form.btnNext.DoClick();
            }
            else
            {
                RowData = RowDataTemp;
                Form.DoOk();
            }
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // Expects a non-null filter entry in PageParams. Buttons show only when that filter is
            // empty.
            _SetBtnIsVisible(string.IsNullOrEmpty(PageParams["filter"].ToString()));
        }

        private void _SetBtnIsVisible(bool flag)
        {
            Form.btnPre.IsVisible = flag;
            Form.btnNext.IsVisible = flag;
        }
        #endregion

    public CommissionBusinessTypeSelectorAction(CommissionBusinessTypeSelectorForm form)
            : base(form)
        {
        }

        public CommissionBusinessTypeSelectorAction()
            : base()
        {
        }

        protected override CommissionBusinessTypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CommissionBusinessTypeSelectorForm>("ReportSelectorBase/CommissionBusinessTypeSelector.gaml");
        }
    }
}
