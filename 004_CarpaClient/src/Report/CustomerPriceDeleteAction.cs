/*
 * Page action that pairs a CustomerPriceDeleteForm with its service proxy, builds the form from a
 * GAML layout, and routes a confirm event to the form's DoOk.
 */
namespace CarpaClient.Report
{
    using System;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.Report.Proxy;
    
    public class CustomerPriceDeleteAction : PageAction<CustomerPriceDeleteForm, CustomerPriceDeleteServiceProxy>
    {
        #region ***** 构造函数 *****
        
        public CustomerPriceDeleteAction(CustomerPriceDeleteForm form)
            : base(form)
        { }

        public CustomerPriceDeleteAction()
        {
        }
        
        #endregion

        #region ***** 事件 *****

        /// <summary>
        /// Has an EventHandler signature so it can be attached to an event; sender and e are
        /// ignored.
        /// </summary>
        internal void Confirm(object sender, EventArgs e)
        {
            this.Form.DoOk();
        }
        #endregion

        #region ***** 方法 *****

        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region ***** 继承方法 *****

        protected override CustomerPriceDeleteForm CreateForm()
        {
            // The form comes from the GAML layout at this relative path, not from a direct
            // constructor call.
            return GamlReader.LoadForm<CustomerPriceDeleteForm>("Report/CustomerPriceDelete.gaml");
        }
        #endregion
    }
}
