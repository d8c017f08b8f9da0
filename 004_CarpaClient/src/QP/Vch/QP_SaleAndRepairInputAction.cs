/*
 * Backs the input dialog for the sale-and-repair query. It prefills the date range, customer scope
 * and S-type visibility, and lets the user pick bill types through a shared selector page. On
 * confirm it turns the form into query parameters. Those parameters either end this dialog through
 * Form.DoOk when the page was opened with notre set to 1, or are copied into a new
 * QP_SaleAndRepairTreeAction that opens as an MDI page before this dialog closes.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using CarpaServer.QP.Vch.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Utils;
using Galbenia.Common;
using Carpa.Collections;

namespace CarpaClient.QP.Vch
{
    public class QP_SaleAndRepairInputAction : PageAction<QP_SaleAndRepairInputForm, QP_SaleAndRepairInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The default range runs from the month's processing date to the current date held in
            // SysData.
            Form.tstartdate.Text = SysData.MonthProcDate;
            Form.tenddate.Text = SysData.CruDate;
            // btypelx holds a string flag: "1" when the user configuration covers all customers,
            // otherwise "0".
            Form.btypelx.Value = UserConfig.BtypeAll ? "1" : "0";
            Form.HStype.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            // Both dates are turned into strings and the S-type value is rewritten before the data
            // is handed to the next page.
            data["startdate"] = DateUtils.DateToStr(data["startdate"]);
            data["enddate"] = DateUtils.DateToStr(data["enddate"]);
            data["stypeid"] =ReplaceStypeValue.doReplaceStypeValue(data, "stypeid"); 
            data["parid"] = "00000";

            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP_SaleAndRepairTreeAction));
            // When notre is 1 the dialog only returns its result, and the tree action created
            // above is never opened.
            if (PageParams.GetValue<int>("notre") == 1)
                Form.DoOk();
            else
            {
                // The parameters must be copied before ExecuteMDI so the tree page starts with
                // this query.
                data.CopyTo(action.PageParams);
                action.ExecuteMDI();
                Form.Close();
            }

        }


        private void SetControlIsEnabled(int billtype)
        {
            //单据类型为“零售单”或“零售退货单”或“销售出库单”或“销售退货单”或“车销收（卖）货单”或“车销退（换）货单”或“赠品出库单”或“销售费用单”或“销售费用返还单”或“销售换货单”或“维修出库单”或“维修返厂单”或“救援出库单”或“救援返厂”或“维修结算单”或“快修单”时，无客户选项为不可编辑状态
            if (AppUtilsClient.ListContains("17,9,14,21,57,16,159,78,5,10,173,174,175,187,188", billtype.ToString()))
            {
                // billtype is turned into a string and checked against the comma-separated code
                // list, so the customer field stays editable for any type not listed.
                Form.btypeFullName.IsEnabled = false;
            }

        }

        public void doEnterPress(object sender, EnterPressEventArgs e)
        {
            //选择系统编码
            e.Cancel = true;
            // The cast expects the event to come from a SelectorEdit; cancelling Enter and
            // allowing hand input lets the user type a value directly.
            SelectorEdit selector = (SelectorEdit)sender;
            selector.AllowHandInput = true;
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            string str1 = string.Empty, str2 = string.Empty;
            var input = Form.SaveData();
            string selectBillType = input.GetValue<string>("billType");
            string fxOrNet = input.GetValue<string>("fxOrNet");
            //单据类型增加销售换货单和保修换货单
            SelectorEdit selector = (SelectorEdit)sender;
            // Under QP version 2 the list leaves out codes 195 and 196. Each code in str1 pairs
            // with the name at the same position in str2, e.g. 195 with 维修结算单 and 178 with 快修单.
            if (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "2")
            {
                str1 = "11,45,305,141,160,178";
                str2 = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,快修单";
            }
            else
            {
                str1 = "11,45,305,141,160,195,178,196";
                str2 = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,维修结算单,快修单,救援单";
            }  
           
            selector.SelectorPageParams["billType"] = str1;//单据类型
            selector.SelectorPageParams["billName"] = str2;//显示的单据名称
            selector.SelectorPageParams["selectBillType"] = selectBillType;//选择的单据类型
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {

            // Handling of the chosen bill types is passed to a shared traveler object.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }


        #region 构造函数
        public QP_SaleAndRepairInputAction(QP_SaleAndRepairInputForm form)
            : base(form)
        {
        }

        public QP_SaleAndRepairInputAction() { }

        protected override QP_SaleAndRepairInputForm CreateForm()
        {
            // The form layout is loaded from the GAML file at this relative path.
            return GamlReader.LoadForm<QP_SaleAndRepairInputForm>("QP/Vch/QP_SaleAndRepairInput.gaml");
        }
        #endregion
    }
}
