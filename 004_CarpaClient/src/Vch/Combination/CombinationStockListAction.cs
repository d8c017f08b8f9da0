/*
 * Controls the combination stock summary report grid. doConfirm reopens the input dialog and
 * refreshes the grid with the new query. doShowDetail switches between a summary view and one with
 * per-product detail columns, and IsDetailVisible keeps the column set in step with that mode. The
 * current mode is read from the pager's query parameters rather than held in a field. ExportLimit
 * and PrintLimit gate export and print by permission flags, and CreateForm loads the layout from
 * CombinationStockList.gaml.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;

namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// 组合装拆卸商品汇总表表CombinationStockListAction。
    /// </summary>
    public class CombinationStockListAction : ReportBasePager<CombinationStockListForm, CarpaServer.Vch.Combination.Proxy.CombinationStockListServiceProxy>
    {
        /// <summary>
        /// 覆盖Initialize函数。
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }
      
        #region 事件
        /// <summary>
        /// Returns an empty string when LIMIT_CHECKCOSTPRICE is true and four asterisks otherwise;
        /// doShowDetail uses the result as ReplaceText for the price and costtotal columns.
        /// </summary>
        private string ShowCostPrice()
        {
            return Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";

        }
        /// <summary>
        /// Opens CombinationStockInputAction modally with flag set to 1 plus the current form data,
        /// so the dialog starts from the present query.
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject args = Form.SaveData();

            var action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CombinationStockInputAction));
            action.PageParams.Add("flag", 1);
            args.CopyTo(action.PageParams);
            action.ExecuteModal();
            // When the dialog raises Ok, its values are copied into this page's parameters, and
            // the merged parameters are then copied back into data.
            action.Form.Ok += (sender1, e1) =>
            {
                Carpa.Collections.IHashObject data = action.Form.SaveData();
                data.CopyTo(this.PageParams);
                this.PageParams.CopyTo(data);
                // The grid is refreshed with the merged data, so the new inputs and the earlier
                // page parameters both reach the query.
                GridPagerRefresh.doGridPagerRefresh(data, null, null, base.Form.grid);
            };

        }
        /// <summary>
        /// A row double-click does nothing on this report.
        /// </summary>
        public void doRowDbClick(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// 控制明细列可见性
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            int isShowDetail = 0;
            Carpa.Collections.IHashObject Q = Form.grid.Pager.QueryParams;
            Carpa.Collections.IHashObject param = new Carpa.Collections.HashObject();
            // The toggle treats 1 as detail shown and any other value as detail hidden.
            isShowDetail = Q.GetValue<int>("IsShowDetail");
            // Example: with IsShowDetail at 1, the button text changes to 显示明细商品, the detail
            // columns are hidden and the pager reloads with IsShowDetail at 0, so the next click
            // takes the else branch.
            if (isShowDetail == 1)
            {
                Form.btnIsShowDetail.Text = "显示明细商品";
                param["IsShowDetail"] = 0;
                IsDetailVisible(0);
                Form.grid.Pager.Refresh(param);
                // Adding columns is allowed only while the detail columns are shown.
                Form.grid.AllowAddColumn = false;
            }
            else
            {
                Form.btnIsShowDetail.Text = "不显示明细商品";
                param["IsShowDetail"] = 1;
                IsDetailVisible(1);
                Form.grid.Pager.Refresh(param);
                Form.grid.AllowAddColumn = true;
                // The masking is set again each time detail is shown, so price and costtotal
                // follow the current cost-price permission.
                Form.grid.FindColumn("price").ReplaceText = ShowCostPrice();
                Form.grid.FindColumn("costtotal").ReplaceText = ShowCostPrice();
                
            }
        }
        /// <summary>
        /// 控制明细列可见性
        /// </summary>
        /// <param name="isShowDetail">是否显示明细</param>
        public void IsDetailVisible(int isShowDetail)
        {
            // Only 0 hides the columns; any other value shows all fourteen detail columns.
            if (isShowDetail == 0)
            {
                Form.grid.FindColumn("ptypecode").IsVisible = false;
                Form.grid.FindColumn("ptypename").IsVisible = false;
                Form.grid.FindColumn("ptypestandard").IsVisible = false;
                Form.grid.FindColumn("ptypetype").IsVisible = false;
                Form.grid.FindColumn("ptqty").IsVisible = false;
                Form.grid.FindColumn("zmqty").IsVisible = false;
                Form.grid.FindColumn("rkqty").IsVisible = false;
                Form.grid.FindColumn("ckqty").IsVisible = false;
                Form.grid.FindColumn("jjqty").IsVisible = false;
                Form.grid.FindColumn("jcqty").IsVisible = false;
                Form.grid.FindColumn("ycgdhqty").IsVisible = false;
                Form.grid.FindColumn("yxsdhqty").IsVisible = false;
                Form.grid.FindColumn("price").IsVisible = false;
                Form.grid.FindColumn("costtotal").IsVisible = false;
            }
            else
            {
                Form.grid.FindColumn("ptypecode").IsVisible = true;
                Form.grid.FindColumn("ptypename").IsVisible = true;
                Form.grid.FindColumn("ptypestandard").IsVisible = true;
                Form.grid.FindColumn("ptypetype").IsVisible = true;
                Form.grid.FindColumn("ptqty").IsVisible = true;
                Form.grid.FindColumn("zmqty").IsVisible = true;
                Form.grid.FindColumn("rkqty").IsVisible = true;
                Form.grid.FindColumn("ckqty").IsVisible = true;
                Form.grid.FindColumn("jjqty").IsVisible = true;
                Form.grid.FindColumn("jcqty").IsVisible = true;
                Form.grid.FindColumn("ycgdhqty").IsVisible = true;
                Form.grid.FindColumn("yxsdhqty").IsVisible = true;
                Form.grid.FindColumn("price").IsVisible = true;
                Form.grid.FindColumn("costtotal").IsVisible = true;
                
            }
        }
        /// <summary>
        /// Export and print rights come from the REPORTCOMBSET_STOCK limits and do not depend on
        /// the detail mode.
        /// </summary>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STOCK_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_REPORTCOMBSET_STOCK_PRINT;
        }
        #region "--构造函数--"
        public CombinationStockListAction(CombinationStockListForm form)
            : base(form) { }
        public CombinationStockListAction()
            : base() { }
        #endregion

        /// <summary>
        /// 创建一个业务单据以外的表单(如：报表)类、系统模块类。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override CombinationStockListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationStockListForm>("Vch/Combination/CombinationStockList.gaml");
        }
    }
}
