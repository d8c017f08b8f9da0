/*
 * Validates order-entry and delivery date ranges, fills the grid through its pager, and opens
 * related pages with the same filter values. Initialize wires the parent type selector so that
 * picking a parent clears the child type, and it fills the Opid2 list from ServerContext.
 * OnOChildtypeClick opens the child type selector only once a parent type is set, passing the
 * parent id to limit the choice. ShowList, ShowDetail and ShowBtypeOrder each open a new MDI page
 * whose PageParams are either the form's data or the selected grid row.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Buy.Proxy;
using CarpaClient.Selector;
using CarpaClient.vch;
using Carpa.Net;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 品类订单日统计动作对象
    /// </summary>
    public class BuyPtypeOrderAction : PageAction<BuyPtypeOrderForm, BuyPtypeOrderServiceProxy>
    {
        #region 构造函数

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="form">页面对象</param>
        public BuyPtypeOrderAction(BuyPtypeOrderForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造
        /// </summary>
        public BuyPtypeOrderAction()
        { }
        #endregion

        #region 继承内容

        /// <summary>
        /// 从GAML装载页面对象
        /// </summary>
        /// <returns>页面对象</returns>
        protected override BuyPtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<BuyPtypeOrderForm>("Buy/BuyPtypeOrder.gaml");
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            #region 大类型弹出时引发子类型赋值
            // Clearing Value, Text and the bound ochildfullname field together keeps a child type
            // picked under an earlier parent from staying in the query.
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, EventArgs e, IHashObject selecteddata)
            {
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });
            #endregion

            //单据类型下拉控件渲染
            IList loOpid2 = (IList)ServerContext["Opid2"];
            string lsListItems = "";
            string lsEnableObjProperties = "";
            // VchUtils builds the item string from the Opid2 list held in ServerContext; the cast
            // requires that entry to be an IList.
            VchUtils.GetOpTypeDataSource(loOpid2, out lsListItems, out lsEnableObjProperties);
            // The fixed "0=" item is placed ahead of the items VchUtils returns.
            Form.Opid2.ListItems = "0=," + lsListItems;
        }
        #endregion

        #region 操作内容

        /// <summary>
        /// 统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doStat(object sender, EventArgs e)
        {
            // The checks run in order and stop at the first failure: entry start, entry end, entry
            // range, then the same three for delivery; equal start and end dates pass, since only
            // a start later than the end is rejected.
            if (this.Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
            }
            else if (this.Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
            }
            else if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
            }
            else if (this.Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
            }
            else if (this.Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
            }
            else if (Convert.ToDateTime(this.Form.jhstartdate.Value) > Convert.ToDateTime(this.Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
            }
            else
            {
                // The grid is emptied, then its pager reruns the query with a clone of the current
                // filter values.
                IHashObject loQuery = Form.SaveData().Clone();
                Form.GetControl<XWGrid>("grid").Clear();
                Form.grid.Pager.Refresh(loQuery);
            }
        }

        /// <summary>
        /// 显示分类统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowList(object sender, EventArgs e)
        {
            // The list and detail pages each get a clone of the current filter values as
            // PageParams and open as separate MDI windows.
            PageAction pageaction = new BuyPtypeOrderListAction();
            IHashObject loQuery = Form.SaveData().Clone();
            pageaction.PageParams = loQuery;
            pageaction.ExecuteMDI();
        }

        /// <summary>
        /// 显示明细统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction pageaction = new BuyPtypeOrderDetailAction();
            IHashObject loQuery = Form.SaveData().Clone();
            pageaction.PageParams = loQuery;
            pageaction.ExecuteMDI();
        }
        #endregion

        #region 补充操作

        /// <summary>
        /// 小类型点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnOChildtypeClick(object sender, EventArgs e)
        {
            string oparenttypeid = Convert.ToString(Form.sOParenttype.Value);
            // Without a parent type the click does nothing, because the child selector is filtered
            // by the parent id passed as its last argument.
            if (string.IsNullOrEmpty(oparenttypeid)) return;

            SelectorUtils.NoControlCallSelector(
                delegate(object sender1, EventArgs e1, IHashObject selecteddata)
                {
                    // A null result or a "returndatacount" of 0 leaves the current child value
                    // untouched; otherwise the first row's display column becomes the value.
                    if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                    IList returndata = selecteddata.GetValue<IList>("returndata");
                    Form.sOChildtype.Value
                        = (returndata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
                }, "O", "5", "", false, false, oparenttypeid);
        }
        /// <summary>
        /// 显示选中行的往来单位订单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowBtypeOrder(object sender, EventArgs e)
        {
            // With no selected row nothing opens; otherwise the whole row is passed to the new
            // page as its parameters.
            IHashObject SelectedRowData = Form.grid.SelectedRowData;
            if (SelectedRowData == null)
                return;

            BuyBtypeOrderAction action = new BuyBtypeOrderAction();
            action.PageParams = SelectedRowData;
            action.ExecuteMDI();
        }
        #endregion
    }
}
