/*
 * Sets up a purchase-order query page and opens related pages from it. Initialize fills the two
 * operation-type lists from server-context data. ShowData checks the date range and then reloads
 * the grid's pager with a copy of the form values. ShowList and ShowDetail open other pages in the
 * MDI host with the current form values. ShowGoodsInDetail adds the selected row's product to the
 * grid's current query parameters.
 */
using System;
using System.Collections;

using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;

using CarpaServer.Buy.Proxy;
using CarpaClient.vch;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 采购单 : 查询
    /// </summary>
    public class QuerybuyAction : PageAction<QuerybuyForm, QuerybuyServiceProxy>
    {
        #region 逻辑方法
        public override void Initialize()
        {
            base.Initialize();
            // VchUtils fills typeStr from the server list, and typeIdStr is not used here. The
            // same steps repeat below for Opid3.
            IList typeItems = (IList)ServerContext["Opid2"];
            string typeStr = "";
            string typeIdStr = "";
            VchUtils.GetOpTypeDataSource(typeItems, out typeStr, out typeIdStr);
            // The "0=," prefix puts an entry with key 0 and empty text before the server items, so
            // the list has a blank choice first.
            Form.Opid2.ListItems = "0=," + typeStr;
            IList typeItems1 = (IList)ServerContext["Opid3"];
            string typeStr1 = "";
            string typeIdStr1 = "";
            VchUtils.GetOpTypeDataSource(typeItems1, out typeStr1, out typeIdStr1);
            Form.Opid3.ListItems = "0=," + typeStr1;

        }
        #endregion 逻辑方法
        #region Action
        internal void ShowData(object sender, EventArgs e)
        {
            // The checks run in order: missing start, missing end, then start after end. Only the
            // first failure shows a message, and the grid keeps its current rows. Equal dates
            // pass.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
            }
            else if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
            }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
            }
            else
            {
                // Clone gives the pager its own copy of the form values, not the object SaveData
                // returned.
                IHashObject queryParams = Form.SaveData().Clone();              
                // The grid is cleared before the pager refreshes, so old rows do not show while
                // the new query loads.
                Form.GetControl<XWGrid>("QuerybuyGrid").Clear();
                Form.GetControl<XWGrid>("QuerybuyGrid").Pager.Refresh(queryParams);

            }
        }
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction action = new QuerybuyListAction();
            // Unlike ShowData, this passes the form values without checking dates and without
            // cloning.
            IHashObject queryParams = Form.SaveData();
            action.PageParams = queryParams;
            action.ExecuteMDI();
        }
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction action = new QuerybuyDetailAction();
            IHashObject queryParams = Form.SaveData();
            action.PageParams = queryParams;
            action.ExecuteMDI();
        }
        internal void ShowGoodsInDetail(object sender, EventArgs e)
        {
            IHashObject rowData = Form.QuerybuyGrid.SelectedRowData;
            // If no row is selected, nothing opens.
            if (rowData == null)
                return;
            // Starting from the pager's parameters gives the detail page the grid's last filter
            // plus the selected product's id and full name.
            IHashObject queryParams = Form.QuerybuyGrid.Pager.QueryParams;
            queryParams["ptypeid"] = rowData["ptypeid"].ToString();
            queryParams["pfullname"] = rowData["ptypeid_pfullname"].ToString();
            PageAction action = new LoadInGoodsDetailAction();
            action.PageParams = queryParams;
            action.ExecuteMDI();
        }        
        #endregion
        #region 构造函数

        public QuerybuyAction() { }
        public QuerybuyAction(QuerybuyForm form) : base(form) { }
        protected override QuerybuyForm CreateForm()
        {
            return GamlReader.LoadForm<QuerybuyForm>("Buy/Querybuy.gaml");
        }

        #endregion 构造函数
    }
}
