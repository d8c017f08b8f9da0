// Written after DiySysBgModifyBrandAction beside it, its form's handlers and 005's DiySysBgApointedGoodsService (the goods list Goodslist, SaveApointGoods).
using System;
using System.Collections;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Test.DIYsys.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Test.DIYsys
{
    /// <summary>
    /// 指定商品(DIY 后台的【设置商品】打开，页面参数 DIYtypeid)：按编号、名称、拼音码查商品，
    /// 双击行选中或取消，选中的商品指定给该 DIY 类型
    /// </summary>
    public class DiySysBgApointedGoodsAction : PageAction<DiySysBgApointedGoodsForm, DiySysBgApointedGoodsServiceProxy>
    {
        /// <summary>
        /// 查询商品：编号、名称、拼音码按包含匹配，空的不限
        /// </summary>
        public void doFindGoods(object sender, EventArgs e)
        {
            IHashObject queryParams = new HashObject();
            queryParams["DIYtypeid"] = PageParams["DIYtypeid"];
            queryParams["usercode"] = "%" + Form.edusercode.Text.Trim() + "%";
            queryParams["fullname"] = "%" + Form.edfullname.Text.Trim() + "%";
            queryParams["entrycode"] = "%" + Form.edentrycode.Text.Trim() + "%";
            Form.GoodsList.Pager.Refresh(queryParams);
        }

        /// <summary>
        /// 选中或取消双击的商品行
        /// </summary>
        public void doSelected(object sender, EventArgs e)
        {
            if (Form.GoodsList.SelectedRowData == null) return;
            Form.GoodsList.SelectedRowSelected = !Form.GoodsList.SelectedRowSelected;
        }

        /// <summary>
        /// 查看当前行商品的详细信息
        /// </summary>
        public void doShowPtypeinfo(object sender, EventArgs e)
        {
            if (Form.GoodsList.SelectedRowData == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PtypeEditAction));
            action.PageParams["typeid"] = Form.GoodsList.SelectedRowData["typeid"].ToString();
            action.PageParams["ifptypedetail"] = 1;
            action.ExecuteModal();
        }

        /// <summary>
        /// 把选中的商品(逗号分隔的 typeid)指定给 DIY 类型，成功后关闭
        /// </summary>
        public void ApointGoods(object sender, EventArgs e)
        {
            IList rows = Form.GoodsList.SelectedItems;
            if (rows.Count == 0) return;
            string ptypeidlist = string.Empty;
            foreach (IHashObject row in rows)
            {
                ptypeidlist += (ptypeidlist == string.Empty ? "" : ",") + row["typeid"].ToString();
            }
            IHashObject hash = new HashObject();
            hash["DIYtypeid"] = PageParams["DIYtypeid"].ToString();
            hash["ptypeidlist"] = ptypeidlist;
            Service.SaveApointGoods(hash, saved =>
            {
                if (saved) Form.Close();
            });
        }

        public DiySysBgApointedGoodsAction(DiySysBgApointedGoodsForm form)
            : base(form)
        {
        }

        public DiySysBgApointedGoodsAction()
        {
        }

        protected override DiySysBgApointedGoodsForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DiySysBgApointedGoodsForm>("Test/DIYsys/DiySysBgApointedGoods.gaml");
        }
    }
}
