/*
 * Page action for the sale-order-to-bill input form. CreateForm loads the layout from the
 * Sale/SaleOrderToBillInput.gaml resource, and the confirm handler hands control to the form's
 * DoOk. Initialize adds nothing beyond the base class.
 */
using System;
using System.Windows;
using System.Windows.Controls;


using CarpaClient.Utils;
using CarpaClient.Plug;

using CarpaServer.Sale.Proxy;
using CarpaClient.Common;

using Galbenia.Windows.Controls;
using CarpaClient.Selector;

using CarpaClient.Base;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;



namespace CarpaClient.Sale
{
    /// <summary>
    /// 主页面
    /// </summary>
    public class SaleOrderToBillInputAction : PageAction<SaleOrderToBillInputForm, SaleOrderToBillInputServiceProxy>
    {

      
        /// <summary>
        /// 页面初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

        
            }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            // Confirmation is left entirely to the form's own DoOk; the action adds no checks or
            // data handling of its own here.
            Form.DoOk();
           
        }


        public SaleOrderToBillInputAction(SaleOrderToBillInputForm form)
            : base(form)
        {
        }

        public SaleOrderToBillInputAction()
            : base()
        {

        }




        /// <summary>
        /// Called by the base PageAction when it needs a form instance, for example when the
        /// parameterless constructor is used.
        /// </summary>
        protected override SaleOrderToBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<SaleOrderToBillInputForm>("Sale/SaleOrderToBillInput.gaml");
        }
    }
}
