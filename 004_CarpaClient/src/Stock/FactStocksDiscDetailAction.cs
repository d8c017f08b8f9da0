/*
 * Drives the physical stock distribution report: its grid pages through the service, and the
 * handlers here build query parameters and call Pager.Refresh. The product range, unit and sort
 * order are also written into PageParams, so a refresh issued from PageParams, as the sort
 * dialog's handler does, keeps the range chosen earlier. Two buttons swap visibility after each
 * zero-quantity refresh, so the one offered is the option not currently applied. Export and print
 * are gated by storage distribution permissions.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Silverlight;
using CarpaClient.Stock;
using CarpaServer.Stock;
using CarpaClient.Common;
using Carpa.Collections;


namespace CarpaClient.Stock
{
    [PageModule("Stock_Group_Distribute", true)]
    public  class FactStocksDiscDetailAction : ReportBasePager<FactStocksDiscDetailForm, FactStocksDiscDetailServiceProxy>  
	{
        public override void Initialize()
        {
            base.Initialize();
            // Only the hide-zero button is offered at first; ShowZeroButton and
            // ShowHiddenZeroButton swap the pair later.
            this.Form.btnShowZero.IsVisible = false;
            //浏览过程中的样式定制
            this.Form.grid.BeforeDataBind += grid_BeforeDataBind;
        }
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_DISTRIBUTE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_DISTRIBUTE_PRINT;
        }



        #region 实物库存分布查询影响执行方法


        #region 执行查询
        public void doQuery(object sender, EventArgs e)
        {
            // Opens the product range picker; the grid is refreshed only when OnPtypeRangeSelected
            // is called back.
            CommonHelper.GetBaseFilterRange("ptype", OnPtypeRangeSelected);
        }
        #endregion


        #region 清除合计行替换文本
        private void grid_BeforeDataBind(object sender, EventArgs e)
        {
            // Runs before each data bind and sets the footer replacement text of every grid column
            // to null, whatever was set earlier.
            foreach (Galbenia.Windows.Controls.Column grid in ((XWGrid)sender).Columns)
            {
                grid.FooterReplaceText = null;
            }
        }
        #endregion



        #region 设置显示、隐藏0库存数量
        //去掉库存数量为0的记录
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject postdata = new Carpa.Collections.HashObject();
            postdata["showzeroqty"] = "1";
            // Sends showzeroqty "1" and passes ShowZeroButton as the refresh callback, which hides
            // this button and shows the show-zero one.
            this.Form.grid.Pager.Refresh(postdata, ShowZeroButton);
        
        }
        //显示库存为0的记录
        public void doShowZeroQty(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject postdata = new Carpa.Collections.HashObject();
            postdata["showzeroqty"] = "0";
            // The reverse case: sends showzeroqty "0", and the callback brings the hide-zero
            // button back.
            this.Form.grid.Pager.Refresh(postdata, ShowHiddenZeroButton);
        }
        #endregion
        #region 完全报表
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            var confirmSender = sender;
            // A hidden button does nothing. A visible one first asks for confirmation, warning
            // that printing every product may leave the print manager unresponsive, and runs its
            // own Action only if the user accepts.
            if ((!(((Button)confirmSender).IsVisible)))
            {
                return;
            }
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的实物库存分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", delegate()
            {
                  (confirmSender as Button).Action.Execute();
            
            });
        }
        #endregion
        #region 计量单位点击事件
        /// <summary>
        /// 计量单位事件点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doonchange(object sender, EventArgs e)
        {
            var data = this.Form.SaveData();
            // Starts from the current form values and adds the selected unit as unitconvert, so
            // the refresh keeps the other criteria.
            data["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(data);
        }
        #endregion
        //排序 
        internal void doorderyby(object sender, EventArgs e)
        {
            StockDistributingSortingAction action = ObjFty.NewT<StockDistributingSortingAction>();
            action.PageParams["durl"] = "FactStocksDiscLine.gaml";
            action.ExecuteModal();
            action.Form.Ok += (sendSort, eSort) =>
            {
                Carpa.Collections.IHashObject value = action.Form.PageParams;
                // Both the unit and the chosen sort go into PageParams, and the whole PageParams
                // is refreshed, so a product range stored there earlier is kept.
                this.PageParams["unitconvert"] = this.Form.unit.Value.ToString();
                this.PageParams["sort"] = value["sort"];
                this.Form.grid.Pager.Refresh(this.PageParams);
            };

        }
        #endregion

        #region 库存分布查询
        internal void DoSelect(object sender, EventArgs e)
        {
           new CarpaClient.CreateMenu.LIMIT_GOODS_DISTRIBUTING_SEARCH() { _Form = this.Form }.ExecuteCreatPage();
        }
        #endregion

        #region 构造函数
        public FactStocksDiscDetailAction(FactStocksDiscDetailForm form) : base(form) { }
		public FactStocksDiscDetailAction(){ }
		
		protected override FactStocksDiscDetailForm CreateForm(){
			return GamlReader.LoadForm<FactStocksDiscDetailForm>("Stock/FactStocksDiscDetail.gaml");
		}
        #endregion



        #region 回调方法
        /// <summary>
        /// select选择回调
        /// </summary>
        /// <param name="usercode"></param>
        /// <param name="fullname"></param>
        /// <param name="entrycode"></param>
        private void OnPtypeRangeSelected(string usercode, string fullname, string entrycode)
        {
            // Cloning the pager's current query parameters keeps the existing criteria and leaves
            // the pager's own object unchanged; only the three range fields are replaced.
            Carpa.Collections.IHashObject p = this.Form.grid.Pager.QueryParams.Clone();
            p["usercode"] = usercode;
            p["fullname"] = fullname;
            p["entrycode"] = entrycode;
            // Also stored in PageParams, so later refreshes built from PageParams, such as after
            // sorting, keep this product range.
            this.PageParams["usercode"] = usercode;
            this.PageParams["fullname"] = fullname;
            this.PageParams["entrycode"] = entrycode;

            this.Form.grid.Pager.Refresh(p);
        }
        /// <summary>
        /// 设置是否显示按钮
        /// </summary>
        private void ShowZeroButton()
        {
            this.Form.btnHiddenZero.IsVisible = false;
            this.Form.btnShowZero.IsVisible = true;
        }
        private void ShowHiddenZeroButton()
        {
            this.Form.btnHiddenZero.IsVisible = true;
            this.Form.btnShowZero.IsVisible = false;
        
        }
       
        #endregion

    }
}
