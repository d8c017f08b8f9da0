/*
 * Drives one query form shared by several sales statistics reports, chosen by the inputType page
 * parameter. Initialize uses inputType to set the title and label and to decide which panels show,
 * and it seeds the date range. doConfirm reads the form back, turns checkbox values into "1"/"0"
 * strings, picks a parent id through returnParams, and opens either the cross-table or the list
 * report, unless notre is 1. doBillSelect fills the bill type selector according to the product
 * name and system flags. The two Selected handlers pass their work to traveler helpers.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Stat;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaClient.Plug;
using CarpaServer.Stat.Proxy;
using System.Windows;

namespace CarpaClient.Stat
{
    public class QueryTypeInputAction : ReportBasePager<QueryTypeInputForm, QueryTypeInputServiceProxy>
    {
        public override void Initialize()
        {
            // Combines the report kind and the flag, which defaults to "0", and is assigned before
            // base.Initialize runs. The indexer call throws if inputType is absent, while the
            // later GetValue call would return null instead.
            inputtype = PageParams["inputType"].ToString() + PageParams.GetValue<string>("flag", "0");
            base.Initialize();

            Form.tstartData.Text = SysData.MothFirstDay;
            Form.tendData.Text = SysData.CruDate;
            Form.ptypeproperty.IsVisible = PageParams.GetValue<bool>("isshowservice", false);

            // A value that matches no case leaves pageName empty, so the title and report label
            // come out blank.
            string inputType = PageParams.GetValue<string>("inputType"); //S-业务员销售统计,BR-业务员统计表
            string pageName = string.Empty;

            switch (inputType)
            {
                case "B":
                    pageName = "客户销售统计";
                    break;
                case "P":
                    pageName = "商品销售统计";
                    break;
                case "K":
                    pageName = "仓库销售统计";
                    break;
                case "E":
                    pageName = "职员销售统计";
                    break;
                case "D":
                    pageName = "部门销售统计";
                    break;
                case "A":
                    pageName = "地区销售统计";
                    break;
                case "S":
                    Form.etype.Label = "业 务 员：";//业务员
                    pageName = "业务员销售统计";
                    break;
                case "BR":
                    pageName = "业务员统计表";
                    break;
            }
            Form.Title = pageName;
            Form.lblReport.Text = pageName;
            // The "BR" report shows the salesman panel in place of the btype panel. Every other
            // kind shows the btype panel.
            Form.btypeHPanel.IsVisible = (inputType != "BR");
            Form.salesManHPanel.IsVisible = (inputType == "BR");
            Form.chkBoxpt.IsVisible = false;

            //根据看款账来定是否显示试算(以前是根据V3/A8来判断,这样不对)
            Form.Hchkpf.IsVisible = inputType != "K" && SysData.FxOrNet && ((AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") || (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "4"));
            Form.chkBoxpf.Label = ((AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8")) ? "显示价保、返利后销售数据" : "显示返利后销售数据";
            Form.atype.IsVisible = (inputType == "A");
            
            // A missing or empty flag becomes "0", so the flag field is never left blank.
            Form.flag.Value = PageParams.GetValue<string>("flag", "") == "" ? "0" : PageParams.GetValue<string>("flag", "");
            //半生产
            Form.Hstype.IsVisible = SysData.IfSType;
            // This runs after the general visibility rules and overrides them for "S" only.
            if (inputType == "S") //业务员销售统计暂时不显示组合品信息
            {
                Form.Hchkpf.IsVisible = false;
                Form.smpanel.IsVisible = false;
            }
            // With invoicing off, smpanel stays hidden whatever the report kind.
            if (!SysData.IsInvoice) Form.smpanel.IsVisible = false;
        }
        public void doConfirm(object sender, EventArgs e)
        {
            // The report page receives a clone of the form data, so the edits below do not change
            // the form's own saved values.
            var data = Form.SaveData(false, true).Clone(true);
            string pageType = data.GetValue<string>("flag");
            string inputType = data.GetValue<string>("inputType");
            // The parent id depends on the report kind. For example, with inputType "K" and an
            // empty ktypeid, returnParams gives "00000".
            data["parid"] = returnParams(data, inputType);
            // chkXs and chkPt are always sent as "0", whatever the form holds. chkRed and delView
            // are sent as integer 0, not as strings.
            data["chkXs"] = "0";
            data["chkDx"] = data.GetValue<bool>("chkDx") ? "1" : "0";
            data["chkDiscountQuery"] = data.GetValue<bool>("chkDiscountQuery") ? "1" : "0";
            data["chkPe"] = data.GetValue<bool>("chkPe") ? "1" : "0";
            data["chkPf"] = data.GetValue<bool>("chkPf") ? "1" : "0";
            data["chkPt"] = "0";
            data["chkRed"] = 0;
            data["delView"] = 0;//所有单据中是否显示已经作废单据,默认为0

            data["isshowservice"] = PageParams.GetValue<bool>("isshowservice", false);
            data["ptypeproperty"] = Form.ptypeproperty.Value;

            // Ensures that the atypeid key exists, because the atype field only shows for the "A"
            // report.
            if (!data.ContainsKey("atypeid"))
                data["atypeid"] = "";

            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }

            // When notre is 1, the dialog only confirms and closes, and no report page is opened.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
                return;
            }

            // A flag of "1" opens the cross-table page. Any other flag falls through to the list
            // page below.
            if (pageType == "1")
            {
                //销售交叉统计表
                PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypeLineBasePhAction), new object[0]);
                action.PageParams = data;
                action.ExecuteMDI();
                Form.DoOk();
                return;
            }

            PageAction lineAction = ObjectFactory.Create<PageAction>(typeof(StatTypeListBaseAction), new object[0]);
            lineAction.PageParams = data;
            lineAction.ExecuteMDI();
            Form.DoOk();
            return;
        }
        /// <summary>
        /// Maps the report kind, compared in upper case, to the id field that serves as the parent.
        /// An empty id is replaced by a fixed code: "00001" for the employee-based kinds "E", "S"
        /// and "BR", and "00000" for the rest. Unknown kinds return an empty string. A missing
        /// field or a null inputType throws.
        /// </summary>
        private string returnParams(IHashObject hashParams, string inputType)
        {
            string result = "";
            switch (inputType.ToUpper())
            {
                case "P":
                    result = hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString();
                    break;
                case "B":
                    result = hashParams["dealbtypeid"].ToString() == "" ? "00000" : hashParams["dealbtypeid"].ToString();
                    break;
                case "E":
                case "S":
                    result = hashParams["etypeid"].ToString() == "" ? "00001" : hashParams["etypeid"].ToString();
                    break;
                case "K":
                    result = hashParams["ktypeid"].ToString() == "" ? "00000" : hashParams["ktypeid"].ToString();
                    break;
                case "D":
                    result = hashParams["dtypeid"].ToString() == "" ? "00000" : hashParams["dtypeid"].ToString();
                    break;
                case "A":
                    result = hashParams["atypeid"].ToString() == "" ? "00000" : hashParams["atypeid"].ToString();
                    break;
                case "BR":
                    // "BR" reads etypeid1, the salesman field, and not etypeid.
                    result = hashParams["etypeid1"].ToString() == "" ? "00001" : hashParams["etypeid1"].ToString();
                    break;
            }
            return result;
        }
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BillDataSelectorSelectedTraveler bill = new BillDataSelectorSelectedTraveler();
            bill.doBillDataSelectorSelected(sender, e);
        }
        public void doBillSelect(object sender, EventArgs e)
        {
            string bType = string.Empty;
            string bName = string.Empty;
            SelectorEdit selector = (SelectorEdit)sender;

            // The "BR" report is limited to the retail and retail-return bill types.
            if (((object)Form.inputType.Value).ToString() == "BR")
            {
                bType = "305,215";
                bName = "零售单,零售退货单";
            }
            else
            {
                /**商品销售统计，客户销售统计时，组合品销售单据展示
                 * 注：非组合品门店暂不支持
                 * **/
                string compro = ",12,46";
                string compronm = ",组合品销售出库单,组合品销售退货单";

                #region
                // A product name that matches neither case leaves both lists empty.
                switch (AppUtilsClient.produceName)
                {
                    case "V3":
                    case "V1":
                        bType = "11,45,305,141,160,215";
                        bName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                        if (SysData.CombinAtionProduct)
                        {
                            bType += compro;
                            bName += compronm;
                        }
                        // The invoice bill types are added only for "V3", not for "V1". The
                        // combination-product codes are appended before them.
                        if (AppUtilsClient.produceName == "V3")
                        {
                            if (SysData.IsInvoice)
                            {
                                bType += ",402,403,405";
                                bName += ",发出商品出库单,发出商品退货单,销售发货开票";
                            }
                        }
                        break;
                    case "A8":
                        bType = "11,45,305,141,160,215";
                        bName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                        bType = "11,45,305,141,160,215";
                        bName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                        if (SysData.IsInvoice)
                        {
                            bType += ",402,403,405";
                            bName += ",发出商品出库单,发出商品退货单,销售发货开票";
                        }
                        // For the "S" report, the lists are reset to the base set, which drops the
                        // invoice codes added just above. The combination-product codes are still
                        // appended after the reset.
                        if (PageParams.GetValue<string>("inputType") == "S")
                        {
                            bType = "11,45,305,141,160,215";
                            bName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                        }
                        if (SysData.CombinAtionProduct)
                        {
                            bType += compro;
                            bName += compronm;
                        }
                        break;
                }
                #endregion

                // The code list and the name list are passed in parallel, position by position,
                // together with the current selection, so the config page can show the choices
                // already made.
                selector.SelectorPageParams["billType"] = bType;
                selector.SelectorPageParams["billName"] = bName;//暂时写死
                selector.SelectorPageParams["selectBillType"] = Convert.ToString(Form.sbillType.Value);
                selector.SelectorPage = "~/Common/BillConfig.gaml";
            }
        }
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            BillTypeSelectorSelectedTraveler bill = new BillTypeSelectorSelectedTraveler();
            bill.doBillDataSelectorSelected(sender, e);
        }
        public QueryTypeInputAction(QueryTypeInputForm form)
            : base(form)
        {

        }
        public QueryTypeInputAction()
            : base()
        {

        }
        protected override QueryTypeInputForm CreateForm()
        {
            return GamlReader.LoadForm<QueryTypeInputForm>("Stat/QueryTypeInput.gaml");
        }
    }
}
