/*
 * Query-condition page for product-category sales statistics. Initialize fills the start and end
 * date boxes from SysData and sets the title. The user then picks bill types and confirms.
 * doBillSelect builds the bill-type choices from the product name and system switches before the
 * selector page opens, and the two selected handlers pass the chosen values to traveler helpers.
 * doConfirm collects the form's values, can save them as the default scheme, opens
 * StatTypePTypeCategoryListBaseAction with them as page parameters and then calls DoOk on this
 * form.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Stat.Proxy;


using CarpaClient.Plug;
namespace CarpaClient.Stat
{
    /// <summary>
    /// 商品类别销售统计
    /// </summary>
    public class QueryPTypeCategoryTypeInputAction : ReportBasePager<QueryPTypeCategoryTypeInputForm, QueryPTypeCategoryTypeInputServiceProxy>
    {	
        #region 抽象方法

        /// <summary>
        /// 执行初始化
        /// </summary>
        public override void Initialize()
        {
            // inputType is read before base.Initialize() runs, so inputtype already holds it
            // during the base initialization; a missing key gives "PC".
            inputtype = PageParams.GetValue<string>("inputType", "PC");
            base.Initialize();
            #region 界面基本值
            #region 界面赋值
            //界面赋值
            this.Form.tstartData.Text = SysData.MothFirstDay;
            this.Form.tendData.Text = SysData.CruDate;
            string pageName = "商品类别销售统计";
            this.Form.Title = pageName;
            this.Form.lblReport.Text = pageName;
            // The Hstype row is shown only when SysData.IfSType is true; the detail page uses the
            // same switch for its stypeid column.
            this.Form.Hstype.IsVisible = SysData.IfSType;
            #endregion
            #endregion
        }


        /// <summary>
        /// 确认
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // The form's current values, with parid added as an empty string, become the
            // PageParams of the result page opened below.
            IHashObject save = this.Form.SaveData(false, true).Clone(true);
            //在这里增加参数 
            save["parid"] = "";
            #region 保存设置
            // With saveinput on, the current conditions are stored through the default scheme
            // handler before the result page opens; otherwise nothing is saved.
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);//保存
            }
            #endregion
            // The result action is created through ObjectFactory, given the collected values and
            // opened as an MDI page; DoOk on this form is called only after that.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StatTypePTypeCategoryListBaseAction));
            action.PageParams = save;
            action.ExecuteMDI();
            this.Form.DoOk();
        }
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e) //选中单据之后的效果
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }
        /// <summary>
        /// 单据选择
        /// </summary>
        public void doBillSelect(object sender, EventArgs e)
        {
            String billType = string.Empty;
            String billName = string.Empty;
            // The cast assumes the event comes from a SelectorEdit; any other sender throws
            // InvalidCastException.
            SelectorEdit selectorEdit = (SelectorEdit)sender;
            String produceName = AppUtilsClient.produceName;
            // billType and billName are parallel comma lists, so every code appended must be
            // matched by a name at the same position; each extra therefore starts with a comma.
            String combination1 = ",12,46";
            String combination2 = ",组合品销售出库单,组合品销售退货单";
            // V1 and V3 share the six base codes and the combination codes, and only V3 adds the
            // invoice codes. Any product name other than V1, V3 or A8 leaves both lists empty.
            if (produceName == "V3" || produceName == "V1")
            {
                billType = "11,45,305,141,160,215";
                billName = "销售出库单,销售退货单,零售单," + "委托代销结算单,销售换货单,零售退货单";
                if (SysData.CombinAtionProduct)  //加上组合品销售出入库
                {
                    billType += combination1;
                    billName += combination2;
                }
                if (produceName == "V3")  //发出商品，增加发货开票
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
                billName = "销售出库单,销售退货单,零售单," + "委托代销结算单,销售换货单,零售退货单";
                billType = "11,45,305,141,160,215";
                billName = "销售出库单,销售退货单,零售单," + "委托代销结算单,销售换货单,零售退货单";
                // A8 appends the invoice codes before the combination codes, the reverse of V3.
                // With both switches on, A8 gives "11,45,305,141,160,215,402,403,405,12,46" while
                // V3 gives "11,45,305,141,160,215,12,46,402,403,405".
                if (SysData.IsInvoice)
                {
                    billType += ",402,403,405";
                    billName += ",发出商品出库单,发出商品退货单,销售发货开票";
                }
                if (SysData.CombinAtionProduct)  //加上组合品销售出入库
                {
                    billType += combination1;
                    billName += combination2;
                }
            }

            // Both lists go to the selector as page parameters, with BillConfig.gaml set as its
            // page.
            selectorEdit.SelectorPageParams["billType"] = billType;
            selectorEdit.SelectorPageParams["billName"] = billName;
            // The currently chosen bill types are passed as selectBillType; a null value becomes
            // an empty string through Convert.ToString.
            selectorEdit.SelectorPageParams["selectBillType"] = Convert.ToString(this.Form.sbillType.Value);
            selectorEdit.SelectorPage = "~/Common/BillConfig.gaml";
        }

        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Unlike doBillDataSelectorSelected, the chosen bill types are handled by
            // BillTypeSelectorSelectedTraveler.
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e); ;
        }
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public QueryPTypeCategoryTypeInputAction(QueryPTypeCategoryTypeInputForm form)
            : base(form)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public QueryPTypeCategoryTypeInputAction()
        {

        }

        #endregion


        #region 方法(私有)


        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns></returns>
        protected override QueryPTypeCategoryTypeInputForm CreateForm()
        {

            return GamlReader.LoadForm<QueryPTypeCategoryTypeInputForm>("Stat/QueryPTypeCategoryTypeInput.gaml");
        }


        #endregion
    }
}
