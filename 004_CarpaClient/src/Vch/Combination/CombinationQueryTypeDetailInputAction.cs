/*
 * Collects the criteria for the combination product sales detail report and launches it. doConfirm
 * turns the saved form data into the parameters the report uses: checkbox booleans become "1" or
 * "0" strings, some flags are fixed, and an empty product id gets a default. Depending on notre
 * and flag in PageParams, it either just closes with DoOk or first opens
 * CombinationQueryTypeDetailAction in the MDI area with those parameters. doBillSelect prepares
 * the bill type selector, and the two Selected handlers pass their events to shared traveler
 * classes.
 */
using System;
using System.Windows.Controls;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System.Windows;
using CarpaClient.Vch;
using CarpaServer;

namespace CarpaClient.Vch.Combination
{
    /// <summary>
    /// 组合品销售统计明细表查询录入
    /// </summary>
    public class CombinationQueryTypeDetailInputAction : ReportBasePager<CombinationQueryTypeDetailInputForm, CarpaServer.Vch.Combination.Proxy.CombinationQueryTypeDetailInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            this.Form.tstartData.Text = SysData.MothFirstDay;
            this.Form.tendData.Text = SysData.CruDate;
            string sRepotName = string.Empty;
            


                // The report name is fixed and is used for both the window title and the heading
                // label.
                sRepotName = "组合品销售统计明细表查询";
                
                Form.Title = sRepotName;
                Form.lblReport.Text = sRepotName;

            
        }

        public void doConfirm(System.Object sender, System.EventArgs e)
        {
            IHashObject hashParams = Form.SaveData(false, true).Clone(true);
            // parid carries the product id, or "00000" when none is chosen.
            hashParams["parid"] = returnParams(hashParams);
            // chkXs and chkPt are always sent as "0", whatever the form held, while chkDx,
            // chkDiscountQuery, chkPe and chkPf follow their checkboxes.
            hashParams["chkXs"] = "0";
            hashParams["chkDx"] = hashParams.GetValue<bool>("chkDx") ? "1" : "0";
            hashParams["chkDiscountQuery"] = hashParams.GetValue<bool>("chkDiscountQuery") ? "1" : "0";
            hashParams["chkPe"] = hashParams.GetValue<bool>("chkPe") ? "1" : "0";
            hashParams["chkPf"] = hashParams.GetValue<bool>("chkPf") ? "1" : "0";
            hashParams["chkPt"] = "0";
            // chkRed and delView are set to the integer 0, not to strings like the flags above.
            hashParams["chkRed"] = 0;
            hashParams["delView"] = 0;
            // isshowservice comes from the caller's PageParams and defaults to false.
            hashParams["isshowservice"] = PageParams.GetValue<bool>("isshowservice", false);
            // atypeid defaults to an empty string when the form did not supply one.
            if (!hashParams.ContainsKey("atypeid")) hashParams["atypeid"] = "";
                        
            if (UserConfig.saveinput) { 
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // If notre is 1 or any flag key is present, the form only raises Ok and no report is
            // opened.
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
                PageAction action = ObjectFactory.Create<PageAction>(typeof(CombinationQueryTypeDetailAction));
                // The report action receives hashParams itself as its PageParams.
                action.PageParams = hashParams;
                action.ExecuteMDI();
                Form.DoOk();
            }
        }
        /// <summary>
        /// ptypeid must be present and non-null, because ToString is called on it. An empty value
        /// maps to "00000", and "0001" is returned unchanged.
        /// </summary>
        private string returnParams(IHashObject hashParams)
        {
            string ptypeid = "";
            ptypeid = (hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString());
            return ptypeid;
        }

        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Data selector results are handled by BillDataSelectorSelectedTraveler, and bill type
            // results in doBillSelectSelected by BillTypeSelectorSelectedTraveler.
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doBillSelect(System.Object sender, System.EventArgs e)
        {
            string billType = string.Empty;
            string billName = string.Empty;
            IHashObject queryInfo = Form.SaveData();
            string selectBillType = queryInfo.GetValue<string>("billType");
            SelectorEdit selector = (SelectorEdit)sender;
            string productName = AppUtilsClient.produceName;
            string QPVer = AppUtilsClient.QPVer;
           

                // The three bill type codes and the three names are listed in the same order.
                billType = "12,46,305";
                billName = "组合品销售出库单,组合品销售退货单,零售单";
            

            // The selector receives the allowed types, their names, the form's current billType
            // and the BillConfig page to open.
            selector.SelectorPageParams["billType"] = billType;
            selector.SelectorPageParams["billName"] = billName;
            selector.SelectorPageParams["selectBillType"] = selectBillType;
            selector.SelectorPage = "~/Common/BillConfig.gaml";
        }
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
       


        public CombinationQueryTypeDetailInputAction(CombinationQueryTypeDetailInputForm form)
            : base(form)
        {
        }

        public CombinationQueryTypeDetailInputAction()
        {
        }

        protected override CombinationQueryTypeDetailInputForm CreateForm()
        {
            CombinationQueryTypeDetailInputForm form = GamlReader.LoadForm<CombinationQueryTypeDetailInputForm>("Vch/Combination/CombinationQueryTypeDetailInput.gaml");
            return form;
        }
    }
}
