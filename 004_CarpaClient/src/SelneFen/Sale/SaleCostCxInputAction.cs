/*
 * Drives the sales-cost query condition form. On start it can restore saved input and shows the
 * store panel only when stores are enabled. The bill selector is primed with the allowed bill type
 * codes and names. On confirm, the form values are copied into the parameters of a new
 * SaleCostCxAction page opened as an MDI child, and then the condition form closes. When
 * UserConfig.saveinput is on, the scheme object loads the saved input at start and registers the
 * current input as the default on confirm.
 */
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Windows;

using Galbenia.Windows.Controls;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Common;
using Carpa.Net;
using SelneFen.Utils;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Sale;

namespace SelneFen.Sale
{
    ///<summary>
    /// 销售成本查询条件输入
    /// </summary>
    public class SaleCostCxInputAction : ReportBasePager<SaleCostCxInputForm, SaleCostCxInputServiceProxy>
    {   
        public override void Initialize()
        {
            base.Initialize();
            // Restores the saved condition scheme only when the user setting saveinput is true,
            // after the base setup has run; the cast requires that setting to hold a boolean.
            if ((bool)(UserConfig.saveinput)) schemeEvent.LoadDatasource();
            //stypePanel控制门店相关内容
            Form.stypePanel.IsVisible = SysData.IfSType;
        } 

        ///单据类型选择框确定选择之后执行事件
        public void doBillDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillDataSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doBillSelect(object sender, EventArgs e)
        {
            String strBillType = String.Empty;
            String stryBillType = String.Empty;
            String cj2 = Convert.ToString(Form.test.Value);
            SelectorEdit edit = (SelectorEdit)sender;
            String strProductName = AppUtilsClient.produceName;
            String strQPVer = AppUtilsClient.QPVer;
            // Codes and names are parallel comma lists whose positions must stay matched. The
            // extra pair starts with a comma so it can be appended directly, which gives
            // "11,305,45,141,160,215,12,46" when combination products are on.
            String billType11 = ",12,46";
            String billName11 = ",组合品销售出库单,组合品销售退货单";
            strBillType = "11,305,45,141,160,215";
            stryBillType = "销售出库单,零售单,销售退货单,委托代销结算单,销售换货单,零售退货单";
            if (SysData.CombinAtionProduct)
            {
                strBillType += billType11;
                stryBillType += billName11;
            }

            edit.SelectorPageParams["billType"] = strBillType;
            edit.SelectorPageParams["billName"] = stryBillType;
            // The current value of Form.test goes to the selector page as the already selected
            // bill types.
            edit.SelectorPageParams["selectBillType"] = cj2;
            edit.SelectorPage = "~/Common/BillConfig.gaml";
        }
        ///<summary>
        ///设置单据选择框的数据源
        ///</summary>
        public void doBillSelectSelected(object sender, SelectorSelectedEventArgs e)
        {
            new BillTypeSelectorSelectedTraveler().doBillDataSelectorSelected(sender, e);
        }

        public void doConfirm(object sender, EventArgs e)
        {
             IHashObject ht = Form.SaveData();
             // The checkbox becomes the numeric flag dx: checked gives 1 and unchecked gives 0.
             if (ht.GetValue<bool>("chk")) ht["dx"] = 1; else ht["dx"] = 0;
             Galbenia.Windows.Controls.PageAction action=ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(SaleCostCxAction));
             ht.CopyTo(action.PageParams); 
            action.ExecuteMDI();
            // Only the default-scheme call depends on saveinput; Form.Close follows the if
            // statement and runs in every case.
            if ((bool)(UserConfig.saveinput)) schemeEvent.DefaultSchemeRegClick(true); Form.Close();//关闭条件窗口
        }


        public SaleCostCxInputAction(SaleCostCxInputForm form)
            :base(form)
        {
           
        }
        

        public SaleCostCxInputAction()
        {
        }

        protected override SaleCostCxInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SaleCostCxInputForm>("Sale/SaleCostCxInput.gaml");
        }

    }
}
