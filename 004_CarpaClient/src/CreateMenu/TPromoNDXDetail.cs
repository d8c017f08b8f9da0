/*
 * Opens a promotion detail report from a modal condition form. The form is set up with back-end
 * date mode and customer, goods and warehouse selectors, and it is given the tag string in
 * mode.Other. On load, the three selectors get promotion-specific labels. When the user confirms,
 * the form's result, plus the chosen status index, becomes the PageParams of a PromoNDXDetail
 * report, which is then opened with ExecuteMDI.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaClient;
using CarpaClient;
using CarpaClient.Report;
using GraspControls;
using CarpaClient.Common;

namespace CarpaClient.CreateMenu
{
    class TPromoNDXDetail : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputOrderPageAction formAction = new InputOrderPageAction();

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BackEndDate;
            mode.Units.Add(InputUnit.Btype);
            mode.Units.Add(InputUnit.Ptype);
            mode.Units.Add(InputUnit.Ktype);
            mode.Other = "sdcxdmxcx";
          
            formAction.PageParams["mode"] = mode;

            // The labels are set in Loaded because FindControl looks the selectors up by name, so
            // they must already exist in the form.
            formAction.Form.Loaded += (sender1, e1) =>
            {
                formAction.Form.FindControl<GraspXWSelectorEdit>("Ptype").Label = "促销商品";
                 formAction.Form.FindControl<GraspXWSelectorEdit>("Btype").Label = "适用客户";
                 formAction.Form.FindControl<GraspXWSelectorEdit>("Ktype").Label = "适用仓库";
            };

            formAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject result = formAction.result;

                PromoNDXDetail action = new PromoNDXDetail();
                #region 设置参数
                // The index of the selected Status entry is stored, not its text, so the report
                // gets a number that starts at 0.
                result["status"] = formAction.Form.FindControl<GraspDropDownEdit>("Status").SelectedIndex; 

                // The result hash object itself becomes the report's parameter set, including the
                // status just added.
                action.PageParams = result;
                #endregion
                action.ExecuteMDI();
            };

            formAction.ExecuteModal();
        }
    }
}
