/*
 * Price page with a product grid (fdbgrid) filtered by the form's data. Selecting a product
 * reloads the price grid for that product's ptypeid. Three handlers open modal pages for the
 * selected product, each passing its ptypeid and its name taken from "ptypeid_pfullname". The
 * modify-price and maintain-price pages also get the form's "mode" and refresh the product grid
 * when they close.
 */
using System;

using Carpa;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

using CarpaClient.Controls;

using CarpaServer.PriceSet.Proxy;

namespace CarpaClient.PriceSet
{
    public class UWarePriceAction : PageAction<UWarePriceForm, UWarePriceServiceProxy>  
    {
        private string seltype;

        public override void Initialize()
        {
            base.Initialize();            

        }


        /// <summary>
        /// The whole saved form data is passed as the filter for the product grid.
        /// </summary>
        internal void doStat(object sender, EventArgs e)
        {
            IHashObject condition = Form.SaveData();
            Form.fdbgrid.Pager.Refresh(condition);
        }


        internal void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            seltype = (e.RowData as HashObject)["type"].ToString();
            switch (seltype)
            {
                case "D"://禁用的商品
                    break;
                case "M":
                    break;
                case "R":
                    break;
                case "S":
                    break;
                   
            }
        }

        /// <summary>
        /// This does nothing without a selected row. Otherwise the price grid is refreshed with a
        /// condition that holds only "selptypeid", set to the row's ptypeid.
        /// </summary>
        internal void onChanged(object sender, EventArgs e)
        {
            //当商品类别选择改变时，价格目录方案要跟着改变
            IHashObject condition = new HashObject();
            IHashObject row = Form.fdbgrid.SelectedRowData;
            if (row == null)
                return;
            condition["selptypeid"] = row["ptypeid"].ToString();
            Form.pricegrid.Pager.Refresh(condition);
            
        }

        /// <summary>
        /// The page receives ptypeid, pfullname and the form's current "mode". When its form
        /// closes, the product grid's pager is refreshed.
        /// </summary>
        internal void doModifyPrice(object sender, EventArgs e)
        {
            IHashObject row = Form.fdbgrid.SelectedRowData;
            if (row == null)
                return;
            IHashObject condition = Form.SaveData();
            //打开修改价格方案页面
            PageAction modifyPriceAction = new UWJModifyPriceAction();
            string ptypeid = row["ptypeid"].ToString();
            string pptypename = row["ptypeid_pfullname"].ToString();
            modifyPriceAction.PageParams["ptypeid"] = ptypeid;
            modifyPriceAction.PageParams["pfullname"] = pptypename;
            modifyPriceAction.PageParams["mode"] = condition["mode"].ToString();
            modifyPriceAction.ExecuteModal();
            Form form = modifyPriceAction.Form;
            form.Closed += new EventHandler((sender1, e1) =>
            {
                Form.fdbgrid.Pager.Refresh();
            });

        }

        /// <summary>
        /// This follows the same steps as doModifyPrice but opens UCreatePriceAction: it passes
        /// ptypeid, pfullname and "mode", then refreshes the product grid when that form closes.
        /// </summary>
        internal void doPrice(object sender, EventArgs e)
        {
            IHashObject row = Form.fdbgrid.SelectedRowData;
            if (row == null)
                return;
            IHashObject condition = Form.SaveData();
            //打开维护价格页面 
            PageAction priceAction = new UCreatePriceAction();
            string ptypeid = row["ptypeid"].ToString();
            string pptypename = row["ptypeid_pfullname"].ToString();
            priceAction.PageParams["ptypeid"] = ptypeid;
            priceAction.PageParams["pfullname"] = pptypename;
            priceAction.PageParams["mode"] = condition["mode"].ToString();
            priceAction.ExecuteModal();
            Form form = priceAction.Form;
            form.Closed += new EventHandler((sender1, e1) =>
            {
                Form.fdbgrid.Pager.Refresh();
            });
        }


        /// <summary>
        /// The history page gets only ptypeid and pfullname, with no mode. No grid refresh is
        /// attached after it closes.
        /// </summary>
        internal void doHistory(object sender, EventArgs e)
        {
            IHashObject row = Form.fdbgrid.SelectedRowData;
            if (row == null)
                return;
            string ptypeid = row["ptypeid"].ToString();
            string pptypename = row["ptypeid_pfullname"].ToString();
            //打开价格变更历史页面 
            PageAction priceHistoryAction = new UPriceHistoryAction();

            priceHistoryAction.PageParams["ptypeid"] = ptypeid;
            priceHistoryAction.PageParams["pfullname"] = pptypename;
            priceHistoryAction.ExecuteModal();
        }

        #region 构造函数
        public UWarePriceAction(UWarePriceForm form)
			: base(form)
        { 
        }

        public UWarePriceAction()
		{ 
        }
        #endregion

        #region 创建 Form Controller Service
        protected override UWarePriceForm CreateForm()
        {
		    // The form layout comes from "PriceSet/UWarePrice.gaml".
		    return GamlReader.LoadForm<UWarePriceForm>("PriceSet/UWarePrice.gaml");
        }
        #endregion

        #region 方法
        #endregion
    }
}
