/*
 * Collects query conditions for the combination-product sales statistics report, then either
 * returns to the caller or opens the report list with them. Initialize sets the default dates and
 * the title, hides one option and shows the store panel by SysData.IfSType. doConfirm turns the
 * saved form data into the flag values the report uses. The bill-type selector handlers fill the
 * BillConfig selector page's parameters and hand the picked entry to a traveler. What doConfirm
 * does after building the parameters depends on the page parameters "notre" and "flag".
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Gaml;

using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Vch.Combination.Proxy;
using CarpaClient.Vch;
using CarpaClient.Plug;

namespace CarpaClient.Vch.Combination
{
    public class CombinationQueryTypeInputAction : ReportBasePager<CombinationQueryTypeInputForm, CombinationQueryTypeInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.tstartData.Text = SysData.MothFirstDay;
            Form.tendData.Text = SysData.CruDate;
            string sTitle = string.Empty;
            sTitle = "组合品销售统计";
            Form.Title = sTitle;
            Form.lblReport.Text = sTitle;


            Form.chkBoxpt.IsVisible = false;
            Form.Hstype.IsVisible = SysData.IfSType;
        }

        /// <summary>
        /// 搜索
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, System.EventArgs e)
        {
            IHashObject hashData = Form.SaveData(false, true).Clone(true);
            hashData["ptypeid"] = returnParams(hashData);
            // Checkbox values arrive as booleans and become the strings "1" or "0"; chkXs and
            // chkPt are forced to "0" whatever the form holds, while chkRed and delView are set to
            // the integer 0.
            hashData["chkXs"] = "0";
            hashData["chkDx"] = hashData.GetValue<bool>("chkDx") == true ? "1" : "0";
            hashData["chkDiscountQuery"] = hashData.GetValue<bool>("chkDiscountQuery") == true ? "1" : "0";
            hashData["chkPe"] = hashData.GetValue<bool>("chkPe") == true ? "1" : "0";
            hashData["chkPf"] = hashData.GetValue<bool>("chkPf") == true ? "1" : "0";
            hashData["chkPt"] = "0";
            hashData["chkRed"] = 0;
            hashData["delView"] = 0;
            // Passed through from the page parameters, defaulting to false when absent.
            hashData["isshowservice"] = PageParams.GetValue<bool>("isshowservice", false);
            // Guarantees an atypeid entry, empty when the form did not supply one.
            if (!hashData.ContainsKey("atypeid")) hashData["atypeid"] = "";
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // notre equal to 1, or a flag entry with any value, closes the dialog without opening
            // the report.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else if (PageParams.ContainsKey("flag"))
            {
                Form.DoOk();
            }
            else
            {
                // Otherwise the built parameters become the report action's page parameters, and
                // it opens as an MDI window before this dialog closes.
                PageAction pageAction1 = ObjectFactory.Create<PageAction>(typeof(CombinationStatTypeListBaseAction));
                pageAction1.PageParams = hashData;
                pageAction1.ExecuteMDI();
                Form.DoOk();
            }
        }

        /// <summary>
        /// An empty ptypeid is replaced by the fixed value "00000"; e.g. "" gives "00000", while
        /// "A01" stays "A01".
        /// </summary>
        private string returnParams(IHashObject hashParams)
        {
            string ptypeid = "";
            ptypeid = hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString();
            return ptypeid;
        }

        /// <summary>
        /// 选择的时候处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        /// <summary>
        /// 默认单据类型选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doBillSelect(object sender, System.EventArgs e)
        {
            string billType = string.Empty;
            string billNames = string.Empty;
            // Only the current billType is read from the form, to mark the existing choice; the
            // offered types and names are fixed comma-separated lists.
            var billTypes = Form.SaveData();
            string selectBillType = billTypes.GetValue<string>("billType");
            SelectorEdit selecter = (SelectorEdit)sender;
            string produceName = AppUtilsClient.produceName;
            string qpVer = AppUtilsClient.QPVer;
            billType = "12,46,305";
            billNames = "组合品销售出库单,组合品销售退货单,零售单";

            ((IDictionary<string, object>)selecter.SelectorPageParams)["billType"] = billType;
            ((IDictionary<string, object>)selecter.SelectorPageParams)["billName"] = billNames;
            ((IDictionary<string, object>)selecter.SelectorPageParams)["selectBillType"] = selectBillType;
            selecter.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Handling of the picked bill types is passed to a new traveler object, just as
            // doBillDataSelectorSelected does for data selectors.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public CombinationQueryTypeInputAction(CombinationQueryTypeInputForm form)
            : base(form)
        {
        }

        public CombinationQueryTypeInputAction()
        {
        }

        protected override CombinationQueryTypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<CombinationQueryTypeInputForm>("Vch/Combination/CombinationQueryTypeInput.gaml");
        }
    }
}
