/*
 * Controls the wholesale order-progress report page. Initialize makes a change of the parent
 * selector sOParenttype clear the dependent child value, and fills the Opid1 and Opid3 lists from
 * server context. doStat checks both date ranges, shows or hides two groups of grid columns based
 * on vchtype, and reloads the grid through its pager. The remaining handlers open related pages in
 * MDI. The list and detail pages get a clone of the form data, and the backup-order page gets the
 * selected grid row.
 */
using System;
using System.Collections;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;

using CarpaClient.vch;
using CarpaClient.Selector;
using CarpaServer.PH.Proxy;

namespace CarpaClient.PH
{
	/// <summary>
	/// 四零五一 批发订货进度明细表 的操作类
	/// </summary>
    public class JMPHPtypeOrderAction : PageAction<JMPHPtypeOrderForm, JMPHPtypeOrderServiceProxy>
    {
        public JMPHPtypeOrderAction(JMPHPtypeOrderForm form)
            : base(form)
        {
        }

        public JMPHPtypeOrderAction()
        {
        }

        protected override JMPHPtypeOrderForm CreateForm()
        {
            return GamlReader.LoadForm<JMPHPtypeOrderForm>("PH/JMPHPtypeOrder.gaml");
        }

        #region 初始化
        /// <summary>
        /// 初始化时自动添加的事件处理定义
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            /*对应供应商选择：当供应商发生改变时，select=5的往来单位类型选择对应的供应商显示全称也要跟着清除*/
            SelectorUtils.SetSelectorReturnEvent(Form.sOParenttype, delegate(object sender, System.EventArgs e, IHashObject selecteddata)
            {
                // Value, Text and the ochildfullname data field are all reset, so none of them
                // keeps the previous child after the parent changes.
                Form.sOChildtype.Value = null;
                Form.sOChildtype.Text = null;
                Form.DataController.SetValue("ochildfullname", null);
            });

            IList list = (IList)ServerContext["Opid1"];
            string items = "";
            string value = "";
            // Only the items string is used. The "0=," prefix puts a key-0 entry with empty text
            // at the top, ahead of the server-provided operation types.
            VchUtils.GetOpTypeDataSource(list, out items, out value);
            Form.Opid1.ListItems = "0=," + items;


            IList list1 = (IList)ServerContext["Opid3"];
            string items1 = "";
            string value1 = "";
            VchUtils.GetOpTypeDataSource(list1, out items1, out value1);
            Form.Opid3.ListItems = "0=," + items1;

        }
        #endregion

        #region 生成统计结果按钮
        internal void doStat(object sender, System.EventArgs e)
        {
            // Each check shows its message and returns before the grid is cleared, so the previous
            // results stay on screen when input is invalid.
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
            // Equal start and end dates pass; only a start later than the end is rejected.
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
            // Parameters are read only after every check has passed. The copy is both the vchtype
            // source for the column toggles and the query sent to the pager.
            IHashObject param = Form.SaveData().Clone();

            ///清空数据表格
            Form.GetControl<XWGrid>("grid").Clear();
            //动态显示和隐藏XWGrid列
            string vchtype = param.GetValue<string>("vchtype");
            // 订货量 订货总额 完成量 未完成量 完成度
            Form.grid.Columns["dhqty"].IsVisible = Form.grid.Columns["dhqty"].DesignVisible = vchtype.IndexOf("221")>=0;
            // IndexOf is a substring test, so a vchtype holding both codes shows both column
            // groups. The chained assignment sets IsVisible and DesignVisible to the same value.
            Form.grid.Columns["dhtotal"].IsVisible = Form.grid.Columns["dhtotal"].DesignVisible = vchtype.IndexOf("221") >= 0;
            Form.grid.Columns["wcqty"].IsVisible = Form.grid.Columns["wcqty"].DesignVisible = vchtype.IndexOf("221") >= 0;
            Form.grid.Columns["wwcqty"].IsVisible = Form.grid.Columns["wwcqty"].DesignVisible = vchtype.IndexOf("221") >= 0;
            Form.grid.Columns["complete"].IsVisible = Form.grid.Columns["complete"].DesignVisible = vchtype.IndexOf("221") >= 0;

            // 备单订货量  备单订货总额 备单完成量  备单未完成量 备单完成度
            Form.grid.Columns["bdhqty"].IsVisible = Form.grid.Columns["bdhqty"].DesignVisible = vchtype.IndexOf("223") >= 0;
            Form.grid.Columns["bdhtotal"].IsVisible = Form.grid.Columns["bdhtotal"].DesignVisible = vchtype.IndexOf("223") >= 0;
            Form.grid.Columns["bwcqty"].IsVisible = Form.grid.Columns["bwcqty"].DesignVisible = vchtype.IndexOf("223") >= 0;
            Form.grid.Columns["bwwcqty"].IsVisible = Form.grid.Columns["bwwcqty"].DesignVisible = vchtype.IndexOf("223") >= 0;
            Form.grid.Columns["bcomplete"].IsVisible = Form.grid.Columns["bcomplete"].DesignVisible = vchtype.IndexOf("223") >= 0;

            // Runs after the columns are toggled, so the new rows load into the updated layout.
            Form.grid.Pager.Refresh(param);

        }
        #endregion

        #region 批发订货进度明细按钮
        internal void ShowList(object sender, System.EventArgs e)
        {
            PageAction pa = new JMPHPtypeOrderListAction();
            IHashObject param = Form.SaveData().Clone();
            pa.PageParams = param;
            pa.ExecuteMDI();

        }
        #endregion

        #region 商品批发订货单录入按钮
        internal void ShowDetail(object sender, System.EventArgs e)
        {
            PageAction pa = new JMPHPtypeOrderDetailAction();
            IHashObject param = Form.SaveData().Clone();
            pa.PageParams = param;
            pa.ExecuteMDI();
        }
        #endregion		

        #region 供应商全称选择按钮
        internal void OnOChildtypeClick(object sender, System.EventArgs e)
        {
            string selcode = Convert.ToString(Form.sOParenttype.Value);
            // With no parent type chosen, the child selector is not opened at all.
            if (string.IsNullOrEmpty(selcode)) return;
            SelectorUtils.NoControlCallSelector((object sender1, System.EventArgs e1, IHashObject selecteddata) =>
            {
                // A null result or a zero returndatacount means nothing was picked, and the
                // current value is left unchanged.
                if (selecteddata == null || selecteddata.GetValue<int>("returndatacount") == 0) return;
                IList listdata = selecteddata.GetValue<IList>("returndata");
                // Only the first returned row is used. The field read from it is the one named by
                // returndisplayfield.
                Form.sOChildtype.Value = (listdata[0] as IHashObject).GetValue<string>(selecteddata.GetValue<string>("returndisplayfield"));
            }, "O", "5", "", false, false, selcode);
        }
        #endregion

        #region 查看备单按钮
        internal void ShowBCtypeOrder(object sender, System.EventArgs e)
        {
            IHashObject param = Form.grid.SelectedRowData;
            // Nothing opens when no row is selected. Unlike the other handlers, this one passes
            // the row data itself as page parameters, without Clone().
            if (param == null) return;
            PageAction pa = new JMPHBtypeOrderAction();
            pa.PageParams = param;
            pa.ExecuteMDI();
        }
        #endregion

    }
}
