/*
 * A purchase statistics page grouped by supplier. Initialize clears the child product type
 * whenever a parent type is picked, and builds the Opid2 list items from a ServerContext list.
 * doStat checks the entry and delivery date ranges, clears the grid and refreshes its pager with a
 * copy of the form data. ShowList opens a detail list page with the same kind of copy.
 * ShowPtypeOrder opens a product order page with the selected row as its parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;
using Galbenia.Web;
using Carpa.Collections;

using CarpaServer.Buy.Proxy;

using CarpaClient.Selector;
using CarpaClient.vch;

namespace CarpaClient.Buy
{
    public class BuyBtypeOrderAction : PageAction<BuyBtypeOrderForm, BuyBtypeOrderServiceProxy>
    {
        #region 像模态窗口一样的启动页面一定要有这3个构造函数。

        public BuyBtypeOrderAction(BuyBtypeOrderForm form)
            : base(form)
        {
        }

        public BuyBtypeOrderAction()
        {
        }

        protected override BuyBtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<BuyBtypeOrderForm>("Buy/BuyBtypeOrder.gaml");
        }

        #endregion 像模态窗口一样的启动页面一定要有这3个构造函数。


        #region 初始化

        public override void Initialize()
        {
            base.Initialize();

            //第一级中选中的商品类别，要设置到第二级的参数里去 
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, ClearChildType);

            //层级1倒序列表
            System.Collections.IList listRIJX1 = (System.Collections.IList)ServerContext["Opid2"];

            string listRIJXView1 = "";
            string pValue1 = "";
            // Only the view string is used below; pValue1 receives a value but is not read.
            VchUtils.GetOpTypeDataSource(listRIJX1, out  listRIJXView1, out pValue1);

            // Puts an entry "0=" before the built items, which gives a blank choice whose value is
            // 0.
            Form.Opid2.ListItems = "0=," + listRIJXView1;
        }

        #endregion 初始化

        #region 查询
        internal void doStat(object sender, System.EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置录单开始日期！");
                return;
            }

            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置录单结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("录单开始日期不能大于录单结束日期！");
                return;
            }

            if (Form.jhstartdate.Value == null)
            {
                MessageBox.Show("请正确设置交货开始日期！");
                return;
            }

            if (Form.jhenddate.Value == null)
            {
                MessageBox.Show("请正确设置交货结束日期！");
                return;
            }

            if (Convert.ToDateTime(Form.jhstartdate.Value) > Convert.ToDateTime(Form.jhenddate.Value))
            {
                MessageBox.Show("交货开始日期不能大于交货结束日期！");
                return;
            }

            IHashObject param = Form.SaveData().Clone();
            // Removes the rows already shown before the pager reloads with the new parameters.
            Form.GetControl<Galbenia.Windows.Controls.XWGrid>("grid").Clear();
            Form.grid.Pager.Refresh(param);
        }
        #endregion

        #region 显示明细
        internal void ShowList(object sender, System.EventArgs e)
        {
            //页面Control已经存在，不能复用的。
            PageAction act = new BuyBtypeOrderListAction();
            IHashObject param = Form.SaveData().Clone();  //1）创建启动参数。每次复用都会增加参数，所以每次都重新new一个出来
            act.PageParams = param; // 2）启动参数，每个页面都必须有一个
            act.ExecuteMDI();
        }
        #endregion 显示明细


        #region 查看商品订货
        internal void ShowPtypeOrder(object sender, System.EventArgs e)
        {
            // When no row is selected, nothing opens.
            IHashObject sData = Form.grid.SelectedRowData;
            if (sData == null)
                return;

            PageAction act = new BuyPtypeOrderAction();
            // The selected row object itself becomes the new page's start parameters, without
            // being cloned.
            act.PageParams = sData;
            act.ExecuteMDI();
        }
        #endregion 查看商品订货


        /// <summary>
        /// Clears the value, the text and the bound ochildfullname field, so the form data saved
        /// later carries no leftover child type.
        /// </summary>
        private void ClearChildType(object sender, EventArgs e, IHashObject selecteddata)
        {
            Form.sOChildtype.Value = null;//选完之后清三级联动的数据
            Form.sOChildtype.Text = null;
            Form.DataController.SetValue("ochildfullname", null);
        }
    }
}
