/*
 * Drives the form where the user enters conditions for the purchase request bill query. Initialize
 * fills both date boxes with the current system date and shows the branch panel only when branches
 * are enabled. doConfirm collects the entered values and either confirms the form for the caller
 * or opens the query report with those values. CreateForm supplies the form layout from a gaml
 * file.
 */
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Framework;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using ObjectFactory = CarpaClient.Plug.ObjectFactory;

namespace CarpaClient.Buy
{
    /// <summary>
    /// 采购部门请购单查询输入Action
    /// </summary>
    public class BuyRequestBillQueryInputAction : ReportBasePager<BuyRequestBillQueryInputForm, BuyRequestBillQueryInputServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // The base setup runs first so that Form is ready before its fields are filled.
            base.Initialize();
            Form.startdate.Text = Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 提交事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            // If the user setting to save input is on, the current inputs are registered as the
            // default scheme before the form is left.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);

            // When the "notre" page parameter is 1, the form only confirms through DoOk, leaving
            // the caller to read the values. Any other value sends the data, this form and a new
            // BuyRequestBillQueryAction to doExecuteMdiClose.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyRequestBillQueryAction)), data, Form);
            }
        }
        /// <summary>
        /// 初始化Action
        /// </summary>
        /// <param name="form"></param>
        public BuyRequestBillQueryInputAction(BuyRequestBillQueryInputForm form)
            : base(form)
        {
        }
        public BuyRequestBillQueryInputAction()
        {
        }
        /// <summary>
        /// 创建窗体
        /// </summary>
        /// <returns></returns>
        protected override BuyRequestBillQueryInputForm CreateForm()
        {
            // The layout is read from this gaml path, so renaming or moving the file breaks form
            // creation.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BuyRequestBillQueryInputForm>("Buy/BuyRequestBillQueryInput.gaml");
        }
    }
}
