/*
 * Opens a small date-range form for order processing, set to the last 30 days by default. On
 * confirm, it passes the form's values to a newly created JcOrderBillAction.
 */
using System;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WdShop.Proxy;

namespace CarpaClient.WdShop
{
    /// <summary>
    ///更新压单时间
    /// </summary>
    public class JcOrderBillInputAction : PageAction<JcOrderBillInputForm, JcOrderBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The start date is formatted with the current culture's short date pattern, while the
            // end date is taken as it stands from the system's current date string.
            Form.strStartDate.Text = DateTime.Now.AddDays(-30).ToShortDateString();
            Form.strEndDate.Text = SysData.CruDate;
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false,true);
            // The collected data and this form go to the new order action together, through the
            // shared MDI execute helper.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(JcOrderBillAction)), data, Form);
        }
        /// <summary>
        /// 构造方法
        /// </summary>
        public JcOrderBillInputAction(JcOrderBillInputForm form)
            : base(form)
        {

        }
        public JcOrderBillInputAction()
            : base()
        {
        }

        /// <summary>
        /// 创建界面
        /// </summary>
        /// <returns></returns>
        protected override JcOrderBillInputForm CreateForm()
        {
            return GamlReader.LoadForm<JcOrderBillInputForm>("WdShop/JcOrderBillInput.gaml");
        }
    }
}
