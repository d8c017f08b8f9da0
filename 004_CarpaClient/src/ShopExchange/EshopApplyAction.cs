/*
 * Opens the e-commerce interface functions from one menu form. Each handler opens its page
 * modally, then closes this form. Both goods handlers open EshopGoodsBaseInfoAction with a
 * different FormTag: 1 for base info and 2 for stock. Order download opens
 * EshopOrderDownloadAction, and freight matching opens EshopFreightDownloadAction. The form layout
 * comes from the ShopExchange GAML file.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.ShopExchange.Proxy;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Gaml;

namespace CarpaClient.ShopExchange
{
    /// <summary>
    /// 电商订单接口程序
    /// </summary>
    [GamlBind(typeof(EshopApplyForm))]
    public class EshopApplyAction : PageAction<EshopApplyForm, EshopApplyServiceProxy>
    {
         
        /// <summary>
        /// 初始化类
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
           
        }

        /// <summary>
        /// 更新商品基本信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RenewalGoods(object sender, EventArgs e)
        {
            // Created as the concrete EshopGoodsBaseInfoAction type, because FormTag has to be set
            // on it before it runs.
            EshopGoodsBaseInfoAction action = ObjectFactory.Create<EshopGoodsBaseInfoAction>(typeof(EshopGoodsBaseInfoAction));
            // FormTag is the only difference from UpdateGoodsStock, which opens the same page with
            // 2.
            action.FormTag = 1;
            action.ExecuteModal();
            // This menu form is closed after the chosen page is opened.
            this.Form.Close();
        }

        /// <summary>
        /// 更新商品库存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void UpdateGoodsStock(object sender, EventArgs e)
        {
            EshopGoodsBaseInfoAction action = ObjectFactory.Create<EshopGoodsBaseInfoAction>(typeof(EshopGoodsBaseInfoAction));
            action.FormTag = 2;
            action.ExecuteModal();
            this.Form.Close();
        }
       /// <summary>
       /// 订单下载
       /// </summary>
       /// <param name="sender"></param>
       /// <param name="e"></param>
        public void OrderDownload(object sender, EventArgs e)
        {
            // Order download needs no parameters, so the action is created only as a PageAction.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopOrderDownloadAction));
            action.ExecuteModal();
            this.Form.Close();
        }
        //运费匹配
        /// <summary>
        /// 运费匹配
        /// </summary>
        public void FreightDownload(object sender, EventArgs e)
        {
            // Freight matching opens its own page the same way as order download, with no
            // parameters.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(EshopFreightDownloadAction));
            action.ExecuteModal();
            this.Form.Close();
        }
        /// <summary>
        /// 新建动作类
        /// </summary>
        /// <param name="form">窗体</param>
        public EshopApplyAction(EshopApplyForm form)
            : base(form)
        { 
        
        }

        public EshopApplyAction()
        {
 
        }


        protected override EshopApplyForm CreateForm()
        {
            // Builds the bound form from the ShopExchange GAML layout.
            return GamlReader.LoadForm<EshopApplyForm>("ShopExchange/EshopApply.gaml");
        }
    }
}
