/*
 * Runs a paged stock distribution report. Initialize hides the show-zero button and clears column
 * footer replacement text before each bind. It also hides the sort button when none of four
 * quantity or cost columns would show. Product filtering, zero-stock toggling, unit changes and
 * sorting each build query parameters and refresh the grid pager; the product filter and sort
 * values are also kept in PageParams. Printing the full report runs the button's action only after
 * a confirmation.
 */
using System;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
///////////////////////////////////////////////////////////////
//    * 创建时间   : 2016/10/17
//    * 描    述   : 库存分布状况表
///////////////////////////////////////////////////////////////
using Carpa.Collections;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    /// <summary>
    /// NewStockDistributingLineAction Class
    /// </summary>
    public class NewStockDistributingLineAction : ReportBasePager<NewStockDistributingLineForm,
        CarpaServer.Stock.Proxy.NewStockDistributingLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The page starts with only the hide-zero button visible; each toggle swaps the two
            // buttons inside its refresh callback.
            Form.btnShowZero.IsVisible = false;
            // Hooked here so that every data bind of the grid first resets the footer replacement
            // text.
            Form.grid.BeforeDataBind += grid_BeforeDataBind;

            //若同时没有“库存数量”，“账面数量”，“成本价”“成本金额”这四个选项，就去掉“排序”按钮
            if (!Form.grid.Columns["sumqty"].IsVisible
                && !Form.grid.Columns["nqty"].IsVisible
                && !(Form.grid.Columns["sumcostprice"].IsVisible && Limit.LIMIT_CHECKCOSTPRICE)
                && !(Form.grid.Columns["sumcosttotal"].IsVisible && Limit.LIMIT_CHECKCOSTPRICE)
                )
            {
                // Cost columns count only when the user also holds LIMIT_CHECKCOSTPRICE, so a
                // visible cost column without that right still leaves the button hidden.
                Form.btnorderby.IsVisible = false;
            }
        }

        /// <summary>
        /// 是否有导出权限，重载子类实现
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT;
        }
        /// <summary>
        /// 是否有打印权限，由子类重载实现
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT;
        }

        public void doQuery(object sender, EventArgs e)
        {
            // Opens the product range filter; FilterResult is the callback that receives the
            // chosen usercode, fullname and entrycode.
            CommonHelper.GetBaseFilterRange("ptype", FilterResult);
        }
        /// <summary>
        /// 商品选择
        /// </summary>
        /// <param name="usercode"></param>
        /// <param name="fullname"></param>
        /// <param name="entrycode"></param>
        private void FilterResult(string usercode, string fullname, string entrycode)
        {
            // Clones the pager's current query so the other filters stay, then overwrites the
            // three product fields. PageParams keeps the same values, so doorderyby's refresh from
            // PageParams carries them.
            var param = Form.grid.Pager.QueryParams.Clone();
            param["usercode"] = usercode;
            param["fullname"] = fullname;
            param["entrycode"] = entrycode;

            PageParams["usercode"] = usercode;
            PageParams["fullname"] = fullname;
            PageParams["entrycode"] = entrycode;
            Form.grid.Pager.Refresh(param);
        }
        private void grid_BeforeDataBind(object sender, EventArgs e)
        {

            foreach (var item in ((XWGrid)sender).Columns)
            {
                // The sender is cast to XWGrid, so this handler only works when an XWGrid raises
                // it; it sets every column's replacement footer text to null.
                item.FooterReplaceText = null;
            }
        }

        /// <summary>
        /// 选择隐藏零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            // The new parameter set holds only showzeroqty, with "0" for hiding; the buttons swap
            // only after the refresh callback runs.
            data["showzeroqty"] = "0";
            Form.grid.Pager.Refresh(data, () =>
             {
                 Form.btnHiddenZero.IsVisible = false;
                 Form.btnShowZero.IsVisible = true;
             });
        }
        /// <summary>
        /// 选择显示零库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["showzeroqty"] = "1";
            Form.grid.Pager.Refresh(data, () =>
            {
                Form.btnHiddenZero.IsVisible = true;
                Form.btnShowZero.IsVisible = false;
            });
        }

        /// <summary>
        /// 点击打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden print button does nothing. Otherwise the button's own Action runs only
            // after the user confirms the large-data warning.
            if (!(sender as Button).IsVisible)
            {
                return;
            }
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？"
            , delegate()
            {
                ((sender as Button).Action as IAction).Execute();
            }
            );
        }

        public void doonchange(object sender, EventArgs e)
        {
            // This refresh uses all saved form values plus the selected unit as a string, not the
            // pager's current query or PageParams.
            var parm = Form.SaveData();
            parm["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(parm);
        }
        internal void doorderyby(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(StockDistributingSortingAction));
            // The Ok handler reads sort from the sorting form's PageParams and puts it into this
            // page's PageParams along with the current unit, then refreshes with them.
            action.ExecuteModal();
            action.Form.Ok += (sendSort, eSort) =>
            {
                var data = action.Form.PageParams;
                PageParams["unitconvert"] = Form.unit.Value.ToString();
                PageParams["sort"] = data["sort"];
                Form.grid.Pager.Refresh(PageParams);
            };
        }
        
        internal void DoSelect(object sender, EventArgs e)
        {
            // Hands this form to the menu class named after the distributing-search right, which
            // builds the page through ExecuteCreatPage.
            var creatMenu = new CreateMenu.LIMIT_GOODS_DISTRIBUTING_SEARCH();
            creatMenu._Form = this.Form;
            creatMenu.ExecuteCreatPage();
        }

       

        public NewStockDistributingLineAction(NewStockDistributingLineForm form)
            : base(form)
        {

        }

        public NewStockDistributingLineAction()
        {

        }


        /////////////////////////////////////////////////////////////////
        //    * @Attribute  : Abstract Method
        /////////////////////////////////////////////////////////////////

        protected override NewStockDistributingLineForm CreateForm()
        {
            string url = "Stock/NewStockDistributingLine.gaml";

            return GamlReader.LoadForm<NewStockDistributingLineForm>(url);
        }
     

    }
}
