/*
 * Runs the period-end exchange adjustment. doConfirm requires at least one business-type box and
 * at least one data-type box to be ticked. It then sends the form data to the service's CalData.
 * On success, a message shows the generated bill code, and closing that message confirms the form
 * with DoOk. Initialize only shows or hides the unit panel according to SysData.IfSType.
 */
using System;
using CarpaServer.Account.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;

namespace CarpaClient.Account
{
    public class ExchangeDealAction : PageAction<ExchangeDealForm, ExchangeDealServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //初始化核算单位模式
            Form.StypePanel.IsVisible = SysData.IfSType;
        }
        #region url:ExchangeDealAction/doConfirm 确认
        internal void doConfirm(object sender, EventArgs e)
        {
            // CheckError receives true when none of YingS, YuS or Currency is ticked.
            UIUtils.CheckError(!CheckIsEmptyForBusiness(), "请勾选业务类型！");
            // CheckError receives true when neither IsZero nor IsNoZero is ticked.
            UIUtils.CheckError(!CheckIsEmptyForData(), "请勾选数据类型！");
            // The call is asynchronous; the success handler gets the bill code, and Form.DoOk runs
            // only after the user closes the message box.
            var data = Form.SaveData();
            //调用后台服务做处理
            Service.CalData(data,new Carpa.Net.WebServiceSucceedEventHandler<string>(
                billcode=>
            MessageBox.Show(string.Format("期末调汇处理成功，生成单据【{0}】", billcode),
                new MessageBoxShowClosedHandler(()=>Form.DoOk()))));                
        }
        #endregion

        #region 复选框单击

        private bool CheckIsEmptyForBusiness()
        {
            return Form.YingS.IsChecked || Form.YuS.IsChecked
                || Form.Currency.IsChecked;
        }

        private bool CheckIsEmptyForData()
        {
            return Form.IsZero.IsChecked || Form.IsNoZero.IsChecked;
        }

        #endregion
        #region 构造

        public ExchangeDealAction(ExchangeDealForm form)
            : base(form)
        {
        }

        public ExchangeDealAction()
        {
        }

        #endregion
        #region 窗体

        protected override ExchangeDealForm CreateForm()
        {
            return GamlReader.LoadForm<ExchangeDealForm>("Account/ExchangeDeal.gaml");
        }
        #endregion

        #region Service 异步回调

        /// <summary>
        /// Shows the same success message as the inline handler in doConfirm and closes the form
        /// through messageBoxClosed.
        /// </summary>
        private void billcode(string billcode)
        {
            MessageBox.Show(string.Format("期末调汇处理成功，生成单据【{0}】", billcode),
                new MessageBoxShowClosedHandler(messageBoxClosed));
        }

        void messageBoxClosed()
        {
            Form.DoOk();
        }
        #endregion
    }
}
