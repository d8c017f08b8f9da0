/*
 * Serves as the query dialog shared by two sale-plan reports, chosen by PageParams "ntype". For
 * ntype "2", Initialize retitles the form and its label and shows the stype field when
 * SysData.IfSType is set. doBillSelect fills the bill-type selector's page parameters before it
 * opens, and doBillSelectSelected hands the selection to BillTypeSelectorSelectedTraveler.
 * doConfirm requires either both plan dates or neither. It may save the input scheme, then either
 * closes with Ok for a notre-1 caller or opens the matching report action as an MDI window with
 * the form's data and closes itself.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.SalePlan
{
    public class SalePlanExecuteStatusQueryAction : ReportBasePager<SalePlanExecuteStatusQueryForm, CarpaServer.SalePlan.Proxy.SalePlanExecuteStatusQueryServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            // Any other ntype keeps the title from the GAML layout and leaves stypeFullName as
            // laid out.
            if (PageParams.GetValue<string>("ntype") == "2")
            {
                Form.Title = "销售计划执行情况";
                Form.lbtitle.Text = Form.Title;
                Form.stypeFullName.IsVisible = SysData.IfSType;
            }
        }

        /// <summary>
        /// 单据类型选择器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillSelectSelected(object sender, Galbenia.Windows.Controls.SelectorSelectedEventArgs e)
        {
            // A new traveler is created per selection, so this action keeps no selector state of
            // its own.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            string billvalue = string.Empty;
            string billname = string.Empty;

            IHashObject hbj = Form.SaveData();
            // The bill types already chosen on the form are passed to the selector as
            // selectBillType, next to the fixed list.
            string selectBillType = hbj.GetValue<string>("billType");
            string fxOrNet = hbj.GetValue<string>("fxOrNet");
            // The cast means this handler must be wired to a SelectorEdit; any other sender throws
            // InvalidCastException.
            var selector = (Galbenia.Windows.Controls.SelectorEdit)sender;
            // The id and name lists are parallel: the nth id pairs with the nth name, so 11 goes
            // with 销售出库单 and 215 with 零售退货单. Any change must keep both lists the same length and
            // order.
            billvalue = "11,45,160,305,141,215";
            billname = "销售出库单,销售退货单,销售换货单,零售单,委托代销结算单,零售退货单";
            selector.SelectorPageParams["billType"] = billvalue;
            selector.SelectorPageParams["billName"] = billname;
            selector.SelectorPageParams["selectBillType"] = selectBillType;
            // The page is set after its parameters, so it opens with all three values present.
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            //销售计划日期如果有填了开始日期，则结束日期需填
            if (Form.tstartdate.Text == "" && Form.tenddate.Text != "")
            {
                // Only exact empty text counts as missing. A blank start with a filled end stops
                // here, and no report opens.
                MessageBox.Show("填写了结束时间，开始时间必须填写！");
                return;
            }
            if (Form.tstartdate.Text != "" && Form.tenddate.Text=="")
            {
                MessageBox.Show("填写了开始时间，结束时间必须填写！");
                return;
            }
            // The action stays null in the DoOk branch; it is assigned only when a report window
            // is opened.
            PageAction action = null;
            if (UserConfig.saveinput)
            {
                 // Runs before either branch closes the dialog, and only when the saveinput user
                 // setting is on.
                 schemeEvent.DefaultSchemeRegClick(true);
            }
            if (PageParams.GetValue<int>("notre") == 1)
            {
                this.Form.DoOk();
            }
            else
            {
                // Only ntype "1" opens the all-plans list; "2", a missing value or any other value
                // opens the execution-status report.
                if (PageParams.GetValue<string>("ntype") == "1")
                {
                    action = ObjectFactory.Create<PageAction>(typeof(SalePlanAllListAction));
                }
                else
                {
                    action = ObjectFactory.Create<PageAction>(typeof(SalePlanExecuteStatusAction));
                }              
                // SaveData is called again here, so the report gets the form's current values
                // rather than anything cached earlier.
                action.PageParams = Form.SaveData();
                action.ExecuteMDI();
                this.Form.Close();
            }

          
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public SalePlanExecuteStatusQueryAction(SalePlanExecuteStatusQueryForm form)
            : base(form)
        {
        }

        public SalePlanExecuteStatusQueryAction()
        {
        }
        protected override SalePlanExecuteStatusQueryForm CreateForm()
        {
            return GamlReader.LoadForm<SalePlanExecuteStatusQueryForm>("SalePlan/SalePlanExecuteStatusQuery.gaml");
        }

    }
}
