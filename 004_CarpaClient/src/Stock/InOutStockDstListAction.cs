/*
 * Runs a date-bounded stock in/out query page whose form is loaded from a GAML file. On Initialize
 * it configures eight auxiliary category selectors from the AssisttypeList entry in server
 * context: each entry sets one selector's enabled state, label and parent type id. ShowData checks
 * both dates and their order, then passes the form's saved data to the grid pager.
 */
using System;
using CarpaClient;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using CarpaClient.Stock;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaClient.Service;
using System.Windows.Controls;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 单ob汇总店面区域/地区出入库
    /// </summary>
    public class InOutStockDstListAction : PageAction<InOutStockDstListForm, InOutStockDstListServiceProxy>
    {
        public InOutStockDstListAction(InOutStockDstListForm form)
            : base(form)
        {
        }

        public InOutStockDstListAction()
        {
        }

        protected override InOutStockDstListForm CreateForm()
        {
            return GamlReader.LoadForm<InOutStockDstListForm>("Stock/InOutStockDstList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //设置页面商品分类信息
            InitAttribType();
            
        }

        /// <summary>
        /// 设置页面商品分类信息
        /// </summary>
        private void InitAttribType()
        {
            // AssisttypeList must hold at least eight entries; entry i configures sOtype(i+1) and
            // otypeParentId(i+1), and fewer entries make the indexing throw.
            var typelist = ServerContext["AssisttypeList"] as System.Collections.IList;
            var atype1 = (IHashObject)typelist[0];
            var atype2 = (IHashObject)typelist[1];
            var atype3 = (IHashObject)typelist[2];
            var atype4 = (IHashObject)typelist[3];
            var atype5 = (IHashObject)typelist[4];
            var atype6 = (IHashObject)typelist[5];
            var atype7 = (IHashObject)typelist[6];
            var atype8 = (IHashObject)typelist[7];
           
            // Each entry's "readonly" flag is assigned straight to IsEnabled and must be a boxed
            // bool, or the cast throws.
            this.Form.sOtype1.IsEnabled = (bool)atype1["readonly"];
            this.Form.sOtype2.IsEnabled = (bool)atype2["readonly"];
            this.Form.sOtype3.IsEnabled = (bool)atype3["readonly"];
            this.Form.sOtype4.IsEnabled = (bool)atype4["readonly"];
            this.Form.sOtype5.IsEnabled = (bool)atype5["readonly"];
            this.Form.sOtype6.IsEnabled = (bool)atype6["readonly"];
            this.Form.sOtype7.IsEnabled = (bool)atype7["readonly"];
            this.Form.sOtype8.IsEnabled = (bool)atype8["readonly"];
            //设置标签
            this.Form.sOtype1.Label = atype1["fullname"].ToString();
            this.Form.sOtype2.Label = atype2["fullname"].ToString();
            this.Form.sOtype3.Label = atype3["fullname"].ToString();
            this.Form.sOtype4.Label = atype4["fullname"].ToString();
            this.Form.sOtype5.Label = atype5["fullname"].ToString();
            this.Form.sOtype6.Label = atype6["fullname"].ToString();
            this.Form.sOtype7.Label = atype7["fullname"].ToString();
            this.Form.sOtype8.Label = atype8["fullname"].ToString();

            // The type id is kept both in a form field, which is saved with the query data, and as
            // the selector's parent id below.
            this.Form.otypeParentId1.Value = atype1["typeid"].ToString();
            this.Form.otypeParentId2.Value = atype2["typeid"].ToString();
            this.Form.otypeParentId3.Value = atype3["typeid"].ToString();
            this.Form.otypeParentId4.Value = atype4["typeid"].ToString();
            this.Form.otypeParentId5.Value = atype5["typeid"].ToString();
            this.Form.otypeParentId6.Value = atype6["typeid"].ToString();
            this.Form.otypeParentId7.Value = atype7["typeid"].ToString();
            this.Form.otypeParentId8.Value = atype8["typeid"].ToString();

            //设置选择器的ParentId

            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype1, atype1["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype2, atype2["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype3, atype3["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype4, atype4["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype5, atype5["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype6, atype6["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype7, atype7["typeid"].ToString());
            SelectorUtils.SetSelectorEditParentId(this.Form.sOtype8, atype8["typeid"].ToString());
        }

        internal void ShowData(object sender, EventArgs e)
        {
            // Missing dates stop the query with a message before any conversion is tried.
            if (this.Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (this.Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            // Equal dates pass; only a start later than the end is rejected, for example a start
            // of the 5th with an end of the 4th.
            if (Convert.ToDateTime(this.Form.startdate.Value) > Convert.ToDateTime(this.Form.enddate.Value))
            {
                Galbenia.Windows.Common.MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // Unlike the stock-distribution page, the saved data is passed on without a clone.
            var QueryPara = this.Form.SaveData();
             
            this.Form.GetControl<Galbenia.Windows.Controls.DataGrid>("grid").Pager.Refresh(QueryPara);
        }

    }
}
