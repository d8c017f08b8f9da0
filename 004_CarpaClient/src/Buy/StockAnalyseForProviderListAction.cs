/*
 * Runs a grid query page and opens a detail page for a row. Initialize builds the Opid2 and Opid3
 * drop-down items from server lists, and ShowData checks the date range before refreshing the grid
 * pager with the saved form data. Detail opens StockAnalyseForProviderListForBillDetailAction in
 * MDI, passing the last query parameters plus the selected row's ptypeid and name.
 */
using System;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Buy.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.vch;

namespace CarpaClient.Buy
{
    public class StockAnalyseForProviderListAction : PageAction<StockAnalyseForProviderListForm, StockAnalyseForProviderListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            object objOpid2;               //显示字段为1的单据类型
            object objOpid3;               //显示字段为2的单据类型
            string strValues2;
            string strValues3;
 
            objOpid2 = ServerContext["Opid2"];
            objOpid3 = ServerContext["Opid3"];
 
            // Only the first out value of each call is used; the swapped arguments in the second
            // call put Opid3's names into strValues3.
            VchUtils.GetOpTypeDataSource((System.Collections.IList)objOpid2, out strValues2, out strValues3);                       //取得柜台类型名称
            Form.Opid2.ListItems = "0=," + strValues2;
            VchUtils.GetOpTypeDataSource((System.Collections.IList)objOpid3, out strValues3, out strValues2);                       //取得柜台类型名称
            Form.Opid3.ListItems = "0=," + strValues3;

        }

        internal void ShowData(object sender, EventArgs e)
        {
            // At most one message is shown per click; the pager refreshes only when both dates are
            // set and the start is not after the end.
            if (Form.startdate.Value == null) { MessageBox.Show("请正确设置开始日期！"); }
            else if (Form.enddate.Value == null) { MessageBox.Show("请正确设置结束日期！"); }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value)) { MessageBox.Show("开始日期不能大于结束日期！"); }
            else
            {
                IHashObject hs = Form.SaveData();
                Form.GetControl<DataGrid>("grid").Pager.Refresh(hs);
            }
        }

        internal void Detail(object sender, EventArgs e)
        {
            PageAction action = new StockAnalyseForProviderListForBillDetailAction();
            IHashObject hsData = Form.grid.SelectedRowData;
            if (hsData == null) return;
            // This is the pager's own QueryParams object, not a copy, so the two keys set below
            // stay in the grid's query parameters after the detail page opens.
            IHashObject newQueryParams = Form.grid.Pager.QueryParams;
            // A null value under ptypeid or ptypeid_pfullname in the row makes ToString throw
            // here.
            newQueryParams["ptypeid"] = hsData["ptypeid"].ToString();
            newQueryParams["pfullname"] = hsData["ptypeid_pfullname"].ToString();

            action.PageParams = newQueryParams;
            action.ExecuteMDI();
        }

        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public StockAnalyseForProviderListAction(StockAnalyseForProviderListForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public StockAnalyseForProviderListAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override StockAnalyseForProviderListForm CreateForm()
        {
            return GamlReader.LoadForm<StockAnalyseForProviderListForm>("Buy/StockAnalyseForProviderList.gaml");
        }

        #endregion
    }
}
