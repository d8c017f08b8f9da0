/*
 * One criteria page serves several sales statistics reports, and the inputType parameter picks
 * among customer, product, warehouse, clerk, department, area, salesman and "BR". Initialize sets
 * the title and panel visibility from that type, the product name and system settings. doConfirm
 * turns the saved form values into a query parameter set. Depending on notre and flag, it then
 * just closes or opens a line page or a list page. The selector handlers build the bill-type list
 * offered when choosing bills.
 */
using System;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stat.Proxy;

namespace CarpaClient.Stat
{  
    public class QueryTypeDraftInputAction : ReportBasePager<QueryTypeDraftInputForm, QueryTypeDraftInputServiceProxy>
    {
        public override void Initialize()
        {

            // Built before base.Initialize runs, from inputType followed by flag with "0" as
            // default. For example, "B" with no flag gives "B0".
            inputtype = PageParams["inputType"].ToString() + PageParams.GetValue<string>("flag", "0");



            base.Initialize();

            // The default date range runs from the first day of the month to the current date.
            Form.tstartData.Text = SysData.MothFirstDay;
            Form.tendData.Text = SysData.CruDate;

            // The service-item filter shows only when the caller passed isshowservice as true.
            Form.ptypeproperty.IsVisible = PageParams.GetValue<bool>("isshowservice", false);

            string inputType = PageParams.GetValue<string>("inputType");
            string title = string.Empty;
            // A type not listed here leaves the title empty. "S" also relabels the clerk field as
            // salesman.
            switch (inputType)
            {
                case "B":
                    title = "客户销售统计";
                    break;
                case "P":
                    title = "商品销售统计";
                    break;
                case "K":
                    title = "仓库销售统计";
                    break;
                case "E":
                    title = "职员销售统计";
                    break;
                case "D":
                    title = "部门销售统计";
                    break;
                case "A":
                    title = "地区销售统计";
                    break;
                case "S":
                    Form.etype.Label = "业 务 员：";
                    title = "业务员销售统计";
                    break;
                case "BR":
                    title = "业务员统计表";
                    break;
            }
            Form.Title = title;
            Form.lblReport.Text = title;
            // Type "BR" swaps the customer panel for the salesman panel, and every other type
            // keeps the customer panel.
            Form.btypeHPanel.IsVisible = (inputType != "BR");
            Form.salesManHPanel.IsVisible = (inputType == "BR");

            Form.chkBoxpt.IsVisible = false;

            // Example: type "P" with FxOrNet true and product "QP" shows this panel only when
            // QPVer is "4". Type "K" never shows it.
            Form.Hchkpf.IsVisible = (inputType != "K") && (SysData.FxOrNet == true) && (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8" || (AppUtilsClient.produceName == "QP" && AppUtilsClient.QPVer == "4"));

            // V3 and A8 get the price-protection-plus-rebate wording, and all other products get
            // the rebate-only wording.
            Form.chkBoxpf.Label = (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") ? "显示价保、返利后销售数据" : "显示返利后销售数据";


            Form.atype.IsVisible = (inputType == "A");

            // An absent or empty flag is stored as "0", which doConfirm later reads as the list
            // report.
            Form.flag.Value = PageParams.GetValue<string>("flag", "") == "" ? "0" : PageParams.GetValue<string>("flag", "");

            Form.Hstype.IsVisible = SysData.IfSType;
            // These lines come after the settings above, so for "S" they override the rebate
            // panel. smpanel is also hidden whenever invoicing is off.
            if (inputType == "S")
            {
                Form.Hchkpf.IsVisible = false;
                Form.smpanel.IsVisible = false;
            }
            if (!SysData.IsInvoice)
                Form.smpanel.IsVisible = false;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject param = Form.SaveData(false, true).Clone(true);

            // flag and inputType are read from the saved form data, not from PageParams, so they
            // reflect the form's fields.
            string flag = param.GetValue<string>("flag");
            string inputType = param.GetValue<string>("inputType");


            // parid is the id chosen for the current type, or a root default when none was chosen.
            // See returnParams.
            param["parid"] = returnParams(param, inputType);
            param["chkXs"] = "0";
            // Checkbox values go out as "1" or "0" strings. chkXs and chkPt are always "0". chkRed
            // and delView are sent as the integer 0.
            param["chkDx"] = param.GetValue<bool>("chkDx") == true ? "1" : "0";
            param["chkDiscountQuery"] = param.GetValue<bool>("chkDiscountQuery") == true ? "1" : "0";
            param["chkPe"] = param.GetValue<bool>("chkPe") == true ? "1" : "0";
            param["chkPf"] = param.GetValue<bool>("chkPf") == true ? "1" : "0";
            param["chkPt"] = "0";
            param["chkRed"] = 0;
            param["delView"] = 0;
            param["isshowservice"] = PageParams.GetValue<bool>("isshowservice", false);
            param["ptypeproperty"] = Form.ptypeproperty.Value;
            // The area field shows only for type "A", so atypeid may be missing from the saved
            // data. Setting it to empty gives every type the key.
            if (!param.ContainsKey("atypeid"))
                param["atypeid"] = "";
            if (UserConfig.saveinput)
            {
                // When the user keeps inputs, the current criteria are registered as the default
                // scheme before the report opens.
                schemeEvent.DefaultSchemeRegClick(true);
            }
            // With notre 1 the page only closes with OK and opens no report.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                // Flag "1" opens the line report and any other flag opens the list report. Either
                // one receives param as its PageParams, and then this page closes.
                if (flag == "1")
                {
                    PageAction lineAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeLineBasePhAction), new object[0]);
                    lineAction.PageParams = param;
                    lineAction.ExecuteMDI();
                }
                else
                {
                    PageAction listAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(StatTypeDraftListBaseAction), new object[0]);
                    listAction.PageParams = param;
                    listAction.ExecuteMDI();
                }

                Form.DoOk();
            }

        }

        /// <summary>
        /// Maps the upper-cased inputType to its id field and returns that id. Empty ids fall back
        /// to "00000", or to "00001" for "E", "S" and "BR". For example, type "p" with an empty
        /// ptypeid gives "00000". A type not listed returns "".
        /// </summary>
        private string returnParams(Carpa.Collections.IHashObject hashParams, string inputType)
        {
            string parid = "";
            switch (inputType.ToUpper())
            {
                case "P":
                    parid = hashParams["ptypeid"].ToString() == "" ? "00000" : hashParams["ptypeid"].ToString();
                    break;
                case "B":
                    parid = hashParams["dealbtypeid"].ToString() == "" ? "00000" : hashParams["dealbtypeid"].ToString();
                    break;
                case "E":
                case "S":
                    parid = hashParams["etypeid"].ToString() == "" ? "00001" : hashParams["etypeid"].ToString();
                    break;
                case "K":
                    parid = hashParams["ktypeid"].ToString() == "" ? "00000" : hashParams["ktypeid"].ToString();
                    break;
                case "D":
                    parid = hashParams["dtypeid"].ToString() == "" ? "00000" : hashParams["dtypeid"].ToString();
                    break;
                case "A":
                    parid = hashParams["atypeid"].ToString() == "" ? "00000" : hashParams["atypeid"].ToString();
                    break;
                case "BR"://业务员统计表按照业务员查询的
                    parid = hashParams["etypeid1"].ToString() == "" ? "00001" : hashParams["etypeid1"].ToString();
                    break;
            }

            return parid;
        }

        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            // Builds two parallel comma lists of bill type numbers and names. Their order must
            // match item for item.
            string sfildNumber = string.Empty;
            string sfildName = string.Empty;
            var _sender = (SelectorEdit)sender;
            if (Form.inputType.Value.ToString() == "BR")
            {
                sfildNumber = "305,215";
                sfildName = "零售单,零售退货单";
            }
            else
            {
                string _name = AppUtilsClient.produceName;

                // Appended after the base list only when combination products are enabled.
                string sfildnumber1 = ",12,46";
                string sfildname1 = ",组合品销售出库单,组合品销售退货单";

                // V1 and V3 start from the same five types. V3 with invoicing adds 402 and 403. A
                // draft parameter of "1" adds 140 and 142 for both products.
                if ((_name == "V3" || _name == "V1"))
                {
                    sfildNumber = "11,45,305,160,215";
                    sfildName = "销售出库单,销售退货单,零售单,销售换货单,零售退货单";
                    if (SysData.CombinAtionProduct)
                    {
                        sfildNumber += sfildnumber1;
                        sfildName += sfildname1;
                    }
                    if (_name == "V3")
                    {
                        if (SysData.IsInvoice)
                        {
                            sfildNumber += ",402,403";
                            sfildName += ",发出商品出库单,发出商品退货单";
                        }

                    }
                    //委托代销
                    if (PageParams.GetValue<string>("draft") == "1")
                    {
                        sfildNumber += ",140,142";
                        sfildName += ",委托代销发货单,委托代销退货单";
                    }
                }
                else if (_name == "A8")
                {
                    sfildNumber = "11,45,305,160,215,140,142";
                    sfildName = "销售出库单,销售退货单,零售单,销售换货单,零售退货单,委托代销发货单,委托代销退货单";
                    if (SysData.IsInvoice)
                    {
                        sfildNumber += ",402,403";
                        sfildName += ",发出商品出库单,发出商品退货单";
                    }
                    if (PageParams.GetValue<string>("inputType") == "S")
                    {
                        sfildNumber = "11,45,305,160,215";
                        sfildName = "销售出库单,销售退货单,零售单,销售换货单,零售退货单";
                    }
                    if (SysData.CombinAtionProduct)
                    {
                        sfildNumber += sfildnumber1;
                        sfildName += sfildname1;
                    }
                }
                // The selector page receives both lists plus the bill type currently chosen on the
                // form, so it can show what is already selected.
                _sender.SelectorPageParams["billType"] = sfildNumber;
                _sender.SelectorPageParams["billName"] = sfildName;
                _sender.SelectorPageParams["selectBillType"] = System.Convert.ToString(Form.sbillType.Value);
                _sender.SelectorPage = "~/Common/BillConfig.gaml";
            }
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public QueryTypeDraftInputAction(QueryTypeDraftInputForm form)
            : base(form)
        {
        }

        public QueryTypeDraftInputAction()
        {
        }

        protected override QueryTypeDraftInputForm CreateForm()
        {
            return GamlReader.LoadForm<QueryTypeDraftInputForm>("Stat/QueryTypeDraftInput.gaml");
        }
    }
}
