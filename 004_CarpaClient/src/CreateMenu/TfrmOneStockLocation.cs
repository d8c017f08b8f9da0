/*
 * Asks for one product and one warehouse in a modal input page, with usesl=1 set on the warehouse
 * selector. It then opens the OneStockLocation report as an MDI page with the picked values plus
 * the current user as operator.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.Report;
using CarpaClient.Report.ReportPage;
using CarpaClient.Tc;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClientScheme.Input;

namespace CarpaClient.CreateMenu
{
    internal class TfrmOneStockLocation : BaseMenu
    {
        
        public override void ExecuteCreatPage()
        {
            InputBasePageAction iaction = new InputBasePageAction();
            // Only the product mode name is set here, while the warehouse selector below is
            // resolved so that its Param can be written.
            iaction.Form.Ptype.ModeName = "ponenoserver";
            InputMode mode = new InputMode();
            mode.Units.Add(InputUnit.Ptype);
            iaction.Form.Ktype.Mode = GraspSelectorManager.FindSelector(iaction.Form.Ktype.TypeName, iaction.Form.Ktype.ModeName);
            iaction.Form.Ktype.Mode.Param["usesl"] = "1";
            mode.Units.Add(InputUnit.Ktype);
            iaction.PageParams["mode"] = mode;
            iaction.Form.Ok += delegate (object sender1, CancelEventArgs e1)
            {
                IHashObject temp = iaction.result;
                // A product is required: an empty or "00000" ptypeid passes a true condition to
                // UIUtils.CheckError, with the message, before any report is created.
                UIUtils.CheckError((temp.GetValue<string>("ptypeid") == "") || (temp.GetValue<string>("ptypeid") == "00000"), "必须填入商品全名！");
                OneStockLocation action = new OneStockLocation();
                temp["operator"] = UserInfo.UserID;
                action.PageParams = temp;
                action.ExecuteMDI();
            };
            iaction.ExecuteModal();
        }
    }
}
