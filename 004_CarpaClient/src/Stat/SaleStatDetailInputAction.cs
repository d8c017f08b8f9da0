/*
 * Collects conditions for a sales statistics detail query and turns them into page parameters for
 * StatTypeDetailBaseAction. Initialize defaults the range from the month's first day to the
 * current date and picks the rebate checkbox label by produceName. doConfirm either just closes
 * with DoOk or first opens that page in an MDI window and then closes. doBillSelect fills the bill
 * type picker with matching lists of codes and names.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Common;

namespace CarpaClient.Stat
{
    public class SaleStatDetailInputAction : ReportBasePager<SaleStatDetailInputForm,SaleStatDetailInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();

            #region 设置时间查询
            //设置时间查询
            Form.tstartData.Text = SysData.MothFirstDay;
            Form.tendData.Text = SysData.CruDate;
            #endregion

            // Only produceName "V3" or "A8" gets the label that adds price protection to rebates;
            // every other value shows the rebates-only label.
            Form.chkBoxpf.Label = (AppUtilsClient.produceName == "V3" || AppUtilsClient.produceName == "A8") ? "显示价保、返利后销售数据" : "显示返利后销售数据";
            Form.Hstype.IsVisible = SysData.IfSType;
           
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject pageData = Form.SaveData(false,true).Clone(true);
            pageData["inputType"] = "P";
            // An empty ptypeid becomes "00000" in parid; otherwise parid repeats ptypeid. The
            // ptypeid key must exist in the saved data, or ToString throws.
            pageData["parid"] = pageData["ptypeid"].ToString() == "" ? "00000" : pageData["ptypeid"].ToString();
            // The three checkbox values go out as the strings "1" or "0", while chkRed is written
            // as the integer 0.
            pageData["chkPe"] = pageData.GetValue<bool>("chkPe") == true ? "1" : "0";
            pageData["chkPf"] = pageData.GetValue<bool>("chkPf") == true ? "1" : "0";
            pageData["chkDx"] = pageData.GetValue<bool>("chkDx") == true ? "1" : "0";
            pageData["chkRed"] = 0; 
            pageData["etypeid1"] = "";
            // isMenu is copied from this page's parameters and defaults to false when absent.
            pageData["isMenu"] = PageParams.GetValue<bool>("isMenu", false);
            pageData["brandtypeid"] = "";
            if (UserConfig.saveinput)
            {

                schemeEvent.DefaultSchemeRegClick(true);
            }
            // Here notre comes from PageParams. With 1, the form only closes; otherwise the detail
            // page opens in an MDI window with pageData as its parameters, and the form closes
            // afterwards.
            if (PageParams.GetValue<int>("notre") == 1)
            {
                Form.DoOk();
            }
            else
            {
                PageAction s = ObjectFactory.Create<PageAction>(typeof(StatTypeDetailBaseAction));
                s.PageParams = pageData;
                s.ExecuteMDI();
                Form.DoOk();
            }
        }
        #region 单据类型选择
        //单据类型选择
        internal void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)//单据类型选择
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender,e);

        }

        /// <summary>
        /// 当前单据类型条件选择框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doBillSelect(object sender, EventArgs e)//单据类型
        {
            string billType = string.Empty;//传入到单据类型选择界面的参数，返回数据条件
            string billName = string.Empty;//传入到单据类型选择界面的参数，返回标题
            // The sender is cast to SelectorEdit, so raising this handler from any other control
            // type throws InvalidCastException.
            SelectorEdit edit = (SelectorEdit)sender;
            string produceName = AppUtilsClient.produceName;
            // Codes and names grow in step, so each name lines up with its code by position. For
            // "V3" with both CombinAtionProduct and IsInvoice on, the codes end 12,46,402,403,405,
            // and the names end with the two combination names followed by the three invoice
            // names.
            if (produceName=="V3" || produceName=="V1")
            {
                billType = "11,45,305,141,160,215";
                billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                if (SysData.CombinAtionProduct)
                {
                    billType += ",12,46";
                    billName += ",组合品销售出库单,组合品销售退货单";
                }
                if (produceName == "V3")
                {
                    if (SysData.IsInvoice)
                    {
                        billType += ",402,403,405";
                        billName += ",发出商品出库单,发出商品退货单,销售发货开票";
                    }
                }
            }
            else if (produceName == "A8")
            {
                billType = "11,45,305,141,160,215";
                billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                billType = "11,45,305,141,160,215";
                billName = "销售出库单,销售退货单,零售单,委托代销结算单,销售换货单,零售退货单";
                if (SysData.IsInvoice)
                {
                    billType += ",402,403,405";
                    billName += ",发出商品出库单,发出商品退货单,销售发货开票";
                }
                if (SysData.CombinAtionProduct)
                {
                    billType += ",12,46";
                    billName += ",组合品销售出库单,组合品销售退货单";
                }

            }
            edit.SelectorPageParams["billType"] = billType;
            edit.SelectorPageParams["billName"] = billName;
            // The current selection in sbillType is passed as text; Convert.ToString turns a null
            // value into an empty string.
            edit.SelectorPageParams["selectBillType"] = Convert.ToString(Form.sbillType.Value);
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }

      

        #endregion

        public SaleStatDetailInputAction(SaleStatDetailInputForm form)
            : base(form)
        {

        }
        public SaleStatDetailInputAction()
            : base()
        {

        }

        protected override SaleStatDetailInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleStatDetailInputForm>("Stat/SaleStatDetailInput.gaml");
        }
    }
}
