/*
 * Drives a bill query page with a grid. Initialize sets both dates to the current date and shows
 * the branch panel and column only when SysData.IfSType is on. doQuery rejects start dates before
 * the period start and refreshes the grid pager with the form values. Checking rows is capped at
 * 150 selections. doShowBill checks a permission before opening a bill, and doConfirm closes the
 * form through DoOk.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Common;

namespace CarpaClient.Stat
{
    /// <summary>
    /// 物流情况表
    /// </summary>
    [CommonAttribute.ExtendMap()]
    public class SelectTransportBillAction : PageAction<SelectTransportBillForm, CarpaServer.Stat.Proxy.SelectTransportBillServiceProxy>
    {
        #region 控件事件



        #region 初始化
        public override void Initialize()
        {
            base.Initialize();
            Form.startdate.Text = SysData.CruDate;
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
            // The branch name comes from the "sfullname" page parameter.
            Form.stype.Text = PageParams.GetValue<string>("sfullname");
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            
        }
        #endregion
        #region 判断单据选择数量
        /// <summary>
        /// 多选框选择改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
            IList m_SelectedItems = Form.grid.SelectedItems;
            IHashObject CurData = e.RowData as IHashObject;

            // Only checking a row is limited; unchecking is never cancelled.
            if (CurData.GetValue<bool>("selected"))
            {
                int count = m_SelectedItems.Count;
                // The test is strictly greater than, so a count of 150 passes and 151 cancels the
                // change with a message.
                if (count > 150)
                {
                    e.Cancel = true;
                    MessageBox.Show("选中后单据超过了150行，请确认！");
                }
            }
        }
        #endregion
        #region 单据调阅按钮单击
        public void doShowBill(object sender, EventArgs e)
        {
            // The code is passed to GetLoadBillLimit; a false result raises the error before any
            // bill is opened.
            int limitecode = 414;
            if (!AppUtils.GetLoadBillLimit(limitecode))
                UIUtils.CheckError(true, "你没有此单据的调阅权限！");

            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBillBanlance(Form.grid);
        }
        #endregion
        #region 确定按钮单击事件
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
        #endregion
        #region 查询事件
        public void doQuery(object sender, EventArgs e)
        {
            IHashObject query = Form.SaveData(false);
            // A start date earlier than SysData.MonthProcDate raises the error; a start date equal
            // to it passes.
            if (query.GetValue<DateTime>("startdate") < Convert.ToDateTime(SysData.MonthProcDate))
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "开始时间不能小于本期开始时间！");
            }
            // The saved form values become the pager's query.
            Form.grid.Pager.Refresh(query);
        }
        #endregion
        #endregion
        #region 扩展
        public SelectTransportBillAction(SelectTransportBillForm form)
            : base(form)
        {

        }

        public SelectTransportBillAction()
        {

        }

        protected override SelectTransportBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectTransportBillForm>("Stat/SelectTransportBill.gaml");
        }
        #endregion
    }
}
