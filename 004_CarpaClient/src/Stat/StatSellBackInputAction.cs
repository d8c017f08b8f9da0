/*
 * Collects the conditions for sales-return statistics and opens the matching list report, either
 * by customer or by product depending on the inputType page parameter. Initialize sets the default
 * period from SysData and sets the title from inputType. doConfirm turns the saved form data into
 * the list page's parameters. doBillSelect configures the bill-type selector each time it opens,
 * and a shared traveler handles the selection.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
namespace CarpaClient.Stat
{
    /// <summary>
    /// 销售退货统计
    /// </summary>
    public class StatSellBackInputAction : ReportBasePager<StatSellBackInputForm, StatSellBackInputServiceProxy>
    {
        public override void Initialize()
        {
            // inputType is read into the inherited inputtype field before base.Initialize runs;
            // the local copy below reads the same parameter again.
            this.inputtype = base.PageParams.GetValue<string>("inputType");
            base.Initialize();

            Form.tstartData.Text = SysData.MothFirstDay;
            Form.tendData.Text = SysData.CruDate;
            string inputtype = PageParams.GetValue<string>("inputType");
            string formtitle = string.Empty;
            // Any inputType other than B or P leaves the window title and report label empty.
            switch (inputtype)
            {
                case "B":
                    formtitle = "客户销售退货统计";
                    break;
                case "P":
                    formtitle = "商品销售退货统计";
                    break;
            }
            Form.Title = formtitle;
            Form.lblReport.Text = formtitle;
        }

        /// <summary>
        /// 确定
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject obj = Form.SaveData();
            string inputtype = PageParams.GetValue<string>("inputType");
            PageAction page = null;

            // When the save-input setting is on, the default-scheme registration runs before the
            // list page is built.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            switch (inputtype)
            {
                case "B":
                    page = ObjectFactory.Create<PageAction>(typeof(StatBtypeSellBackListAction));
                    break;
                case "P":
                    page = ObjectFactory.Create<PageAction>(typeof(StatPtypeSellBackListAction));
                    // An empty product selection sets both parid and ptypeid to 00000; otherwise
                    // parid copies the chosen ptypeid.
                    if (obj["ptypeid"].ToString() == "")
                    {
                        obj["parid"] = "00000";
                        obj["ptypeid"] = "00000";
                    }
                    else
                    {
                        obj["parid"] = obj["ptypeid"].ToString();
                    }
                    break;
            }
            page.PageParams = obj;
            //若从屏蔽统计进入，则屏幕弹出的窗体重用
            if (base.PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                page.ExecuteMDI();
                Form.DoOk();
            }
        }
        public void doBillSelect(object sender, EventArgs e)
        {
            // The combination-product codes and names are kept separately and are appended only
            // when SysData.CombinAtionProduct is set, keeping both lists the same length.
            string strBillType1 = ",12,46", strBillType2 = ",组合品销售出库单,组合品销售退货单";
            //弹出类型改变
            string billType = "11,45,305,141,160,215", billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
            if (SysData.CombinAtionProduct)
            {
                billType += strBillType1;
                billName += strBillType2;
            }
            IHashObject obj = Form.SaveData();
            // The current selection comes from the saved form data, so the popup opens with it
            // preselected; the selector page and its parameters are reset on every open.
            string temBill = obj.GetValue<string>("billType");
            SelectorEdit se = (SelectorEdit)sender;

            se.SelectorPageParams["billType"] = billType;
            se.SelectorPageParams["billName"] = billName;
            se.SelectorPageParams["selectBillType"] = temBill;
            se.SelectorPage = "~/Common/BillConfig.gaml";
        }
        /// <summary>
        /// 单据类型选择
        /// </summary>
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // The chosen bill types are written back to the form by
            // BillTypeSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        public StatSellBackInputAction(StatSellBackInputForm form)
            : base(form)
        {

        }

        public StatSellBackInputAction() { }

        #region CreateForm
        protected override StatSellBackInputForm CreateForm()
        {
            return GamlReader.LoadForm<StatSellBackInputForm>("Stat/StatSellBackInput.gaml");
        }

        #endregion
    }
}
