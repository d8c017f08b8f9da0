/*
 * Sets up and runs a grid query page. Initialize puts the radio list and the grid in Standard
 * display mode, fills the four sOtype selectors from the server's AssisttypeList, and builds the
 * Opid2 and Opid3 drop-down items from server lists. ShowData checks the date range before
 * refreshing the grid pager with the form data plus _stat. Two handlers copy the display-mode
 * radio and the show-total checkbox onto the grid.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Buy.Proxy;
using CarpaClient.Other;
using Galbenia.Windows.Common;
using CarpaClient.Selector;
using System.Windows.Controls;
using CarpaClient.Controls;
using CarpaClient.vch;
using Carpa;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Buy
{
    public class StockAnalyseForGoodsDetailAction : PageAction<StockAnalyseForGoodsDetailForm, StockAnalyseForGoodsDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The radio and the grid both start on Standard; DoChangeDisplayMode repeats the same
            // cast whenever the radio changes later.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
            InitAttribType();


            object objOpid2;               //显示字段为1的单据类型
            object objOpid3;               //显示字段为2的单据类型
            string strValues2;
            string strValues3;

            objOpid2 = ServerContext["Opid2"];
            objOpid3 = ServerContext["Opid3"];

            // Only the first out value of each call is kept. The second call swaps the arguments
            // so that strValues3 receives Opid3's first output, and the second outputs are never
            // used.
            VchUtils.GetOpTypeDataSource((System.Collections.IList)objOpid2, out strValues2, out strValues3);                       //取得柜台类型名称
            // The "0=" item is placed first, ahead of the items built from the server list.
            Form.Opid2.ListItems = "0=," + strValues2;
            VchUtils.GetOpTypeDataSource((System.Collections.IList)objOpid3, out strValues3, out strValues2);                       //取得柜台类型名称
            Form.Opid3.ListItems = "0=," + strValues3;

        }

        /// <summary>
        /// 初始化柜台类型
        /// </summary>
        private void InitAttribType()
        {
            // Needs at least four entries, each an IHashObject with readonly, fullname and typeid;
            // fewer entries, or a null or non-bool readonly, throws here.
            var attribTypes = ServerContext["AssisttypeList"] as System.Collections.IList;
            var sotype1 = (IHashObject)attribTypes[0];
            var sotype2 = (IHashObject)attribTypes[1];
            var sotype3 = (IHashObject)attribTypes[2];
            var sotype4 = (IHashObject)attribTypes[3];

            // Each selector's IsEnabled takes the entry's readonly value as it is.
            Form.sOtype1.IsEnabled = (bool)sotype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)sotype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)sotype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)sotype4["readonly"];

            Form.sOtype1.Label = sotype1["fullname"].ToString();
            Form.sOtype2.Label = sotype2["fullname"].ToString();
            Form.sOtype3.Label = sotype3["fullname"].ToString();
            Form.sOtype4.Label = sotype4["fullname"].ToString();

            // Each typeid is written both to an otypeParentId field and as the parent id of the
            // matching selector, one entry per selector in list order.
            Form.otypeParentId1.Value = sotype1["typeid"].ToString();
            Form.otypeParentId2.Value = sotype2["typeid"].ToString();
            Form.otypeParentId3.Value = sotype3["typeid"].ToString();
            Form.otypeParentId4.Value = sotype4["typeid"].ToString();

            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, sotype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, sotype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, sotype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, sotype4["typeid"].ToString());
        }

        internal void ShowData(object sender, EventArgs e)
        {

            // Only the first failed check shows a message; the query runs only when both dates are
            // set and the start is not after the end.
            if (Form.startdate.Value == null) { MessageBox.Show("请正确设置开始日期！"); }
            else if (Form.enddate.Value == null) { MessageBox.Show("请正确设置结束日期！"); }
            else if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value)) { MessageBox.Show("开始日期不能大于结束日期！"); }
            else
            {
                IHashObject hs = Form.SaveData();
                // _stat is added to the saved form data on every query from this page.
                hs["_stat"] = true;
                Form.GetControl<DataGrid>("grid").Pager.Refresh(hs);
            }
        }

        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            // The radio's Value is unboxed directly to DressDisplayMode.
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoDressGridShowTotal(object sender, EventArgs e)
        {
            Form.grid.ShowTotal = Form.DressGridShowTotal.IsChecked;
        }

        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public StockAnalyseForGoodsDetailAction(StockAnalyseForGoodsDetailForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public StockAnalyseForGoodsDetailAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override StockAnalyseForGoodsDetailForm CreateForm()
        {
            return GamlReader.LoadForm<StockAnalyseForGoodsDetailForm>("Buy/StockAnalyseForGoodsDetail.gaml");
        }

        #endregion
    }
}
