/*
 * Opens the goods sales and inventory cost list. A modal condition page collects goods, unit,
 * employee and warehouse filters. Its Ok handler adds fixed query flags and the current user to
 * the result, then opens QryDataGoodsSaleCostList as an MDI window using that result as its
 * parameters.
 */
using CarpaClient.Common;
using CarpaClientScheme.Input;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using Carpa.Collections;

namespace CarpaClient.CreateMenu
{
    /// <summary>
    /// 按商品统计销售库存成本
    /// </summary>
    internal class TSaleCost_Ptype : BaseMenu
    {
        /// <summary>
        /// 执行创建
        /// </summary>
        public override void ExecuteCreatPage()
        {
            var action = new InputBasePageAction();
            var mode = new InputMode
            {
                DataMode = InputDataMode.NoBill,
                Units =
                {
                     InputUnit.Ptype,
                     InputUnit.Unit,
                     InputUnit.Employee,
                     InputUnit.Warehouse
                },
                Lable = { InputUnit.EndDate, InputUnit.Ptype, InputUnit.Unit, InputUnit.Employee, InputUnit.Warehouse }
            };
            action.PageParams["mode"] = mode;
            //窗体关闭事件处理
            action.Form.Ok += (sender1, e1) =>
            {
                // The result object is used directly as the report's parameters, so the keys added
                // here go into it.
                IHashObject pdata = action.result;
                // Fixed query values: "vchtypeid" 0 and "drafttag" 2, together with the current
                // user as operator.
                pdata["vchtypeid"] = 0;
                pdata["drafttag"] = 2;
                pdata["operator"] = UserInfo.UserID;
                new QryDataGoodsSaleCostList { PageParams = pdata }.ExecuteMDI();
            };
            //窗体模态显示加载窗体  
            action.ExecuteModal();
        }
    }
}
