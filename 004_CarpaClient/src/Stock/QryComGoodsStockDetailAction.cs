/*
 * Prepares a stock detail query page. On start it puts the grid into standard display mode and
 * sets up four attribute-category selectors from the AssisttypeList in the server context. Event
 * handlers then reload the grid, switch the display mode, and keep the goods selector and the
 * goods-group selector mutually exclusive. Clearing either of those two fields makes the other
 * editable again.
 */
using System;
using System.Collections;
using Carpa;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Stock;
using CarpaServer.Stock.Proxy;
using CarpaClient.Selector;
using CarpaClient.Service;
using Carpa.Collections;
using CarpaClient.Controls;

namespace CarpaClient.Stock
{
    /// <summary>
    /// QryComGoodsStockDetailAction用于处理QryComGoodsStockDetailForm窗体的功能。
    /// </summary>
    public class QryComGoodsStockDetailAction : PageAction<QryComGoodsStockDetailForm, QryComGoodsStockDetailServiceProxy>
    {
        #region overrides
        public override void Initialize()
        {
            base.Initialize();
            // The radio list is set first and the grid reads its mode from it, so both start in
            // Standard and match the way DoChangeDisplayMode keeps them in step.
            Form.rblDisplayMode.Value = DressDisplayMode.Standard;
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
            InitAttribType();
        }

        private void InitAttribType()
        {
            // Entries 0 to 3 feed the four category selectors in order, each read for readonly,
            // fullname and typeid. A missing context key or a list with fewer than four items
            // makes this method throw.
            IList assisttypeList = ((GamlContext)ServerContext)["AssisttypeList"] as IList;
            IHashObject otype1 = (IHashObject)assisttypeList[0]; //获取属性类别一数据
            IHashObject otype2 = (IHashObject)assisttypeList[1]; //获取属性类别二数据
            IHashObject otype3 = (IHashObject)assisttypeList[2]; //获取属性类别三数据
            IHashObject otype4 = (IHashObject)assisttypeList[3]; //获取属性类别四数据

            //根据属性类别是否是只读设置属性类别下来列表框是否可编辑
            Form.sOtype1.IsEnabled = (bool)otype1["readonly"];
            Form.sOtype2.IsEnabled = (bool)otype2["readonly"];
            Form.sOtype3.IsEnabled = (bool)otype3["readonly"];
            Form.sOtype4.IsEnabled = (bool)otype4["readonly"];

            //设置属性类别标签
            Form.sOtype1.Label = otype1["fullname"].ToString();
            Form.sOtype2.Label = otype2["fullname"].ToString();
            Form.sOtype3.Label = otype3["fullname"].ToString();
            Form.sOtype4.Label = otype4["fullname"].ToString();

            //给属性类别隐藏域传值
            Form.otypeParentId1.Value = otype1["typeid"].ToString();
            Form.otypeParentId2.Value = otype2["typeid"].ToString();
            Form.otypeParentId3.Value = otype3["typeid"].ToString();
            Form.otypeParentId4.Value = otype4["typeid"].ToString();

            //设置属性下拉框list值
            SelectorUtils.SetSelectorEditParentId(Form.sOtype1, otype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype2, otype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype3, otype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(Form.sOtype4, otype4["typeid"].ToString());
        }
        #endregion

        #region 自定义事件
        internal void ShowData(object sender, EventArgs e)
        {
            IHashObject hash = Form.SaveData();

            // The _stat entry is set to true on top of the form's values before they are handed to
            // the pager.
            hash["_stat"] = true;
            Form.GetControl<DataGrid>("grid").Pager.Refresh(hash);
        }
        internal void DoChangeDisplayMode(object sender, EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void SelectPgrop(object sender, SelectorSelectedEventArgs e)
        {
            // Copies the chosen group's id and name from the group picker form into the Pgroup
            // field's value and its display text.
            var data = ((e.Form as PtypeGroupForm)).SaveData();
            Form.Pgroup.Value = ((e.Form as PtypeGroupForm).groupidt.Value).ToString();
            Form.Pgroup.Text = ((e.Form as PtypeGroupForm).groupname.Value).ToString();
        }
        internal void PtypeChange(object sender, EventArgs e)
        {
            // Pgroup stays editable only while no goods is chosen: an empty sPtype value enables
            // it and any other value disables it.
            Form.Pgroup.IsEnabled = Form.sPtype.Value.ToString() == "" ? true : false;
        }
        internal void PgroupChange(object sender, EventArgs e)
        {
            // Mirrors PtypeChange, so sPtype is editable only while no goods group is chosen.
            Form.sPtype.IsEnabled = Form.Pgroup.Value.ToString() == "" ? true : false;
        }
        #endregion
        public QryComGoodsStockDetailAction(QryComGoodsStockDetailForm form)
            : base(form)
        {
        }
        public QryComGoodsStockDetailAction()
        {
        }
        protected override QryComGoodsStockDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QryComGoodsStockDetailForm>("Stock/QryComGoodsStockDetail.gaml");
        }
    }
}
