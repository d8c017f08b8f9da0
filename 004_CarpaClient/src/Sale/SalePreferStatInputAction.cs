/*
 * Collects the filter conditions for the sales discount statistics report and passes them on.
 * Initialize fills default dates and adapts fields to system and user settings. doConfirm copies
 * the entered data into PageParams and then either returns to the caller or opens the statistics
 * report. doBillSelect prepares the bill-type selector with matching lists of codes and names, and
 * doBillSelectSelected hands the selection to a shared handler.
 */
using System.Collections.Generic;
using System.Windows;
using CarpaClient.Plug;
using CarpaServer.Sale.Proxy;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
namespace CarpaClient.Sale
{
    /// <summary>
    /// 销售优惠统计条件输入
    /// </summary>
    public class SalePreferStatInputAction : ReportBasePager<SalePreferStatInputForm, SalePreferStatInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The date range defaults to the first day of the current month through the current
            // date.
            this.Form.startdate.Text = SysData.MothFirstDay;
            this.Form.enddate.Text = SysData.CruDate;
            this.Form.stypePanel.IsVisible = SysData.IfSType;
            // The business-unit selector's type name switches on the UserConfig.BtypeAll setting.
            Form.btype.TypeName = UserConfig.BtypeAll ? "rmbtype": "rmjtype";
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            // Copying into PageParams means the "notre" check below and any saved scheme see the
            // values just entered.
            data.CopyTo(PageParams);
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // When "notre" is 1 the dialog only closes with DoOk; otherwise the report opens
            // through doExecuteMdiClose with the entered data and this form.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                ActionFormEvent cc = new ActionFormEvent();
                cc.doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(SalePreferStatAction)), data, Form);
            }
        }
        
        public void doBillSelect(object sender, System.EventArgs e)
        {
            string billType = string.Empty;
            string billName = string.Empty;
            IHashObject item = Form.SaveData();
            string selectBillType = item.GetValue<string>("billType");
            string fxOrNet = item.GetValue<string>("fxOrNet");
            SelectorEdit edit = (SelectorEdit)sender;

            // Both strings start with a comma so they can be appended directly to the base lists
            // below.
            string a = ",12,46";
            string b = ",组合品销售出库单,组合品销售退货单";

            // Codes and names line up by position, so 11 pairs with 销售出库单. When combination
            // products are enabled, the lists become "11,45,160,305,215,12,46" with two extra
            // names in the same order.
            billType = "11,45,160,305,215";
            billName = "销售出库单,销售退货单,销售换货单,零售单,零售退货单";
            if (SysData.CombinAtionProduct)
            {
                billType = billType + a;
                billName = billName + b;
            }


            edit.SelectorPageParams["billType"] = billType;
            edit.SelectorPageParams["billName"] = billName;
            edit.SelectorPageParams["selectBillType"] = selectBillType;
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        /// <summary>
        /// 表单选择器选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillSelectSelected(object sender,SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        /// <summary>
        /// 变更统计口径改变历史
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doStatTypeChange(object sender,System.EventArgs e)
        {

        }

        public SalePreferStatInputAction(SalePreferStatInputForm form) : base(form) { }

        public SalePreferStatInputAction() { }

       protected override SalePreferStatInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SalePreferStatInputForm>("Sale/SalePreferStatInput.gaml");
        }
    }
}
