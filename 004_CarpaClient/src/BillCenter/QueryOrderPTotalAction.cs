/*
 * Backs an order totals query page. ShowData checks the date range and bill type before refreshing
 * the grid's pager with the form's saved values. ShowList and Detail open follow-up pages in MDI
 * windows, each seeded with those same saved values. The form itself is loaded from its GAML
 * layout by CreateForm.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.BillCenter.Proxy;
using System.Windows.Controls;
using Galbenia.Windows.Gaml;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.BillCenter
{
    public class QueryOrderPTotalAction:PageAction<QueryOrderPTotalForm,QueryOrderPTotalServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, so the grid is refreshed only when
        /// both dates are set, the start is not after the end, and a bill type is chosen.
        /// </summary>
        internal void ShowData(Object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // Convert.ToString turns a null value into an empty string, so an unset selector is
            // caught here as well.
            if (Convert.ToString(Form.sVtype.Value)=="")
            {
                Form.sVtype.Focus();
                Galbenia.Windows.Common.MessageBox.Show("请选择单据类型！");
                return;
            }
            var queryData = Form.SaveData();

            this.Form.GetControl<DataGrid>("grid").Pager.Refresh(queryData);
        }
        internal void ShowList(Object sender, EventArgs e)
        {
            // Both follow-up pages take the whole saved form data as their PageParams, so they
            // open with the filters set here.
            PageAction pageAction = new QueryOrderPTotalListAction();
            IHashObject PageParams = this.Form.SaveData();
            pageAction.PageParams = PageParams;
            pageAction.ExecuteMDI();
        }
        internal void Detail(Object sender, EventArgs e) {
            PageAction pageAction = new QueryOrderPTotalDetailAction();
            IHashObject PageParams = this.Form.SaveData();
            pageAction.PageParams = PageParams;
            pageAction.ExecuteMDI();
        }
		public QueryOrderPTotalAction(QueryOrderPTotalForm form)
            : base(form)
		{
		}

		public QueryOrderPTotalAction()
		{
		}

		protected override QueryOrderPTotalForm CreateForm()
		{
			return GamlReader.LoadForm<QueryOrderPTotalForm>("BillCenter/QueryOrderPTotal.gaml");
		}
    }
}
