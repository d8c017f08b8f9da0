/*
 * Runs the statistics page loaded from UBuySaleSaveCount.gaml. doStat checks the date range and
 * then reloads the paged grid from the form's saved values. Two other handlers open further pages
 * in MDI windows and pass the same saved values as their PageParams.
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
    public class UBuySaleSaveCountAction : PageAction<UBuySaleSaveCountForm, UBuySaleSaveCountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        #region 自定义事件

        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure with a message: a missing
            // start date, then a missing end date, then a start later than the end. Equal dates
            // pass.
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

            // SaveData's output is passed unchanged to the pager as its query.
            IHashObject pagedQueryParams = this.Form.SaveData();
            Form.grid.Pager.Refresh(pagedQueryParams);
        }

        internal void doShowLine(object sender, EventArgs e)
        {
            // No date check is made here, so the list page gets whatever the form holds at the
            // moment of the click.
            var newaction = new UBuySaleSaveCountListAction();
            var param = Form.SaveData();
            newaction.PageParams = param;
            newaction.ExecuteMDI();
        }

        internal void doShowColorSizeMx(object sender, EventArgs e)
        {
            // This works the same way as doShowLine, but opens the detail action.
            var newaction = new UBuySaleSaveCountForDetailAction();
            var param = Form.SaveData();
            newaction.PageParams = param;
            newaction.ExecuteMDI();
        }
        #endregion

        public UBuySaleSaveCountAction(UBuySaleSaveCountForm form) : base(form) { }

        public UBuySaleSaveCountAction() { }

        protected override UBuySaleSaveCountForm CreateForm()
        {
            return GamlReader.LoadForm<UBuySaleSaveCountForm>("SaleSystem/UBuySaleSaveCount.gaml");
        }
    }
}
