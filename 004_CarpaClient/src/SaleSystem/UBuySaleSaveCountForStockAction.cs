/*
 * Runs the statistics page loaded from UBuySaleSaveCountForStock.gaml. Its only handler, doStat,
 * checks the date range and then refreshes the paged grid with the form's saved values.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SysUtils;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UBuySaleSaveCountForStockAction : PageAction<UBuySaleSaveCountForStockForm, UBuySaleSaveCountForStockServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 自定义事件

        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure with a message: a missing
            // start date, a missing end date, then a start later than the end. Equal dates are
            // accepted.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The grid rows depend only on the form values captured at the moment of the click.
            IHashObject pagedQueryParams = this.Form.SaveData();
            Form.grid.Pager.Refresh(pagedQueryParams);
        }
        #endregion

        public UBuySaleSaveCountForStockAction(UBuySaleSaveCountForStockForm form) : base(form) { }

        public UBuySaleSaveCountForStockAction() { }

        protected override UBuySaleSaveCountForStockForm CreateForm()
        {
            return GamlReader.LoadForm<UBuySaleSaveCountForStockForm>("SaleSystem/UBuySaleSaveCountForStock.gaml");
        }
    }
}
