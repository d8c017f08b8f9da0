/*
 * Collects the query conditions for the appraisal bill report and passes them on. Initialize
 * presets the date range to run from the first day of the current month to the current date. It
 * shows the stype panel only when SysData.IfSType is set. doConfirm adds fixed root query values,
 * then either finishes this form through DoOk or opens the list page with the query. The bill-type
 * selector is limited to two bill types.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Buy.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;





namespace CarpaClient.Buy
{
    /// <summary>
    /// 验货单
    /// </summary>
    public class BuyAppraisalCXInputAction : ReportBasePager<BuyAppraisalCXInputForm,BuyAppraisalCXInputServiceProxy>
    {

        public BuyAppraisalCXInputAction(BuyAppraisalCXInputForm form)
            : base(form)
        {
        }

        public BuyAppraisalCXInputAction()
        {
        }

        protected override BuyAppraisalCXInputForm CreateForm()
        {
            return GamlReader.LoadForm<BuyAppraisalCXInputForm>("Buy/BuyAppraisalCXInput.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;

        }

        /// <summary>
        /// 查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject queryData = Form.SaveData(false, true);
            // The query always starts from the root "00000" with empty code and name filters,
            // whatever the form held.
            queryData["parid"] = "00000";
            queryData["usercode"] = "";
            queryData["fullname"] = "";
            // When UserConfig.saveinput is on, the current inputs are registered as the default
            // scheme before the query goes on.
            if (UserConfig.saveinput)
                schemeEvent.DefaultSchemeRegClick(true);
            // A "notre" page parameter of 1 ends with DoOk on this form. Any other value opens
            // BuyAppraisalCXListAction in the MDI area with queryData and closes this form.
            if (this.PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();

            }
            else
            {
                ActionFormEvent af = new ActionFormEvent();
                af.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(BuyAppraisalCXListAction)), queryData, this.Form);
            }
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBillSelect(object sender, EventArgs e)
        {
            string billtype = string.Empty;
            string billname = string.Empty;
            IHashObject queryData = Form.SaveData();
            string selectedbilltype = queryData.GetValue<string>("billtype");
            SelectorEdit source = (SelectorEdit)sender;
            // The selector is given exactly two bill-type codes, which pair by position with the
            // two names in billName. The current selection is passed along in selectBillType.
            billtype = "400,401";
            billname = "暂估入库单,暂估退货单";
            source.SelectorPageParams["billType"] = billtype;
            source.SelectorPageParams["billName"] = billname;
            source.SelectorPageParams["selectBillType"] = selectedbilltype;
            source.SelectorPage = "~/Common/BillConfig.gaml";
        }

        internal void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            BillTypeSelectorSelectedTraveler bse = new BillTypeSelectorSelectedTraveler();
            bse.doBillDataSelectorSelected(sender, e);
        }

    }
}
