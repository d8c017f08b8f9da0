/*
 * Backs the query-input dialog for the combination sale order bill query. Initialize sets both
 * dates to the system's current date and shows the branch panel only when SysData.IfSType is on.
 * doConfirm collects the entries and, when UserConfig.saveinput is on, first saves them as the
 * default scheme. With PageParams "notre" equal to 1, the dialog just closes with OK so the caller
 * can read its data. Otherwise it opens the bill query page in MDI with the data and closes this
 * form.
 */
using System;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Combination.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Vch.Combination
{
    public class CombinationQueryTypeSaleOrderBillInputAction : ReportBasePager<CombinationQueryTypeSaleOrderBillInputForm, CombinationQueryTypeSaleOrderBillInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.inputStartDate.Text = SysData.CruDate;
            Form.inputEndDate.Text = SysData.CruDate;
            Form.PanalStype.IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 点击确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);

            // The entries are saved as the default scheme before the dialog leaves, so they can be
            // reused as defaults.
            if (UserConfig.saveinput)
                this.schemeEvent.DefaultSchemeRegClick(true);
            // Only notre 1 returns to the opener. Any other value, including a missing one, opens
            // the result page.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent afevent = new ActionFormEvent();
                // Passes the collected data to the new CombinationQueryTypeSaleOrderBillAction
                // page and closes this form.
                afevent.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeSaleOrderBillAction)), data, Form);
            }
        }
        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public CombinationQueryTypeSaleOrderBillInputAction(CombinationQueryTypeSaleOrderBillInputForm form) : base(form) { }

        /// <summary>
        /// 创建新的实例.
        /// </summary>
        public CombinationQueryTypeSaleOrderBillInputAction()
            : base()
        {
        }

        /// <summary>
        /// 加载页面.
        /// </summary>
        /// <returns></returns>
        protected override CombinationQueryTypeSaleOrderBillInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CombinationQueryTypeSaleOrderBillInputForm>("Vch/Combination/CombinationQueryTypeSaleOrderBillInput.gaml");
        }
    }
}
