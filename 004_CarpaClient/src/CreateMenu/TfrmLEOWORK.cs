/*
 * Opens a shift handover query report for cashiers. The modal form is set up with a cashier
 * selector, a store selector whose mode has mentype set to "3", and report type 5. On Ok, it first
 * asks FrmLEOWORKServiceProxy.QueryAtype for the account list matching a fixed id pattern. If more
 * than 200 accounts come back, a message box warns that only the first 200 will be shown, and the
 * report opens once the box is closed. Otherwise the report opens at once. Both paths fill
 * menname, menid and operator the same way.
 */
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaServer.Report.Proxy;
using CarpaClientScheme.Input;
using CarpaClient.Tc;

using SelneFen.Report;
namespace CarpaClient.CreateMenu
{
    class TfrmLEOWORK : BaseMenu
    {
        public override void ExecuteCreatPage()
        {
            InputSpecialPageAction formAction = new InputSpecialPageAction();

            formAction.Form.Title = "交接班查询";
            formAction.Form.TitleLable.Text = "交接班查询";
            formAction.Form.Etype.Label = "收银员";

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.BackEndDate;
            mode.Units.Add(InputUnit.Etype);
            mode.Lable.Add(InputUnit.StartingPoint);
            // The store selector's mode is looked up by its own type and mode names and assigned
            // back, so that its Param can be set on the next line.
            formAction.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(formAction.Form.Mdtype.TypeName, formAction.Form.Mdtype.ModeName);
            formAction.Form.Mdtype.Mode.Param["mentype"] = "3";
            formAction.PageParams["mode"] = mode;
            formAction.PageParams["type"] = 5;
            formAction.Form.Ok += (sender1, e1) =>
            {
                FrmLEOWORKServiceProxy fs = new FrmLEOWORKServiceProxy();         
                var hashObject = new HashObject();
                hashObject["v"] = "v";
                hashObject["operator"] = UserInfo.UserID;
                hashObject["atypeid"] = "0000100004%";
                // This query is only used to count accounts. Its rows are not passed to the
                // report.
                var list = fs.QueryAtype(hashObject);
                // For example, 250 accounts take this path, and the report opens only after the
                // user closes the warning. 200 or fewer go straight to the code below.
                if (list.Count > 200)
                { 
                    string nMsgStr = "会计科目超过了200,数据将只显示前200科目的数据!";
                    Galbenia.Windows.Common.MessageBoxShowClosedHandler nshow = null;
                    nshow = new Galbenia.Windows.Common.MessageBoxShowClosedHandler(() =>
                    {
                        IHashObject result = formAction.result;
                        FrmLEOWORK action = new FrmLEOWORK();
                        #region
                        // An empty store id or "00000" gives an empty store name and id. Any other
                        // id passes the chosen store's full name and id through.
                        result["menname"] = result.GetValue<string>("mdtypeid") == "" || result.GetValue<string>("mdtypeid") == "00000" ? "" : result.GetValue<string>("mdfullname");
                        result["menid"] = result.GetValue<string>("mdtypeid") == "" || result.GetValue<string>("mdtypeid") == "00000" ? "" : result.GetValue<string>("mdtypeid");
                        result["operator"] = UserInfo.UserID;
                        action.PageParams = result;
                        #endregion
                        action.ExecuteMDI();
                    });
                    CarpaClient.GraspMessageBox.Show(nMsgStr, nshow);
                    // This return stops the code below from opening a second report, since the
                    // box's closed handler already opens one.
                    return;
                }
                IHashObject result1 = formAction.result;
                FrmLEOWORK action1 = new FrmLEOWORK();
                #region
                result1["menname"] = result1.GetValue<string>("mdtypeid") == "" || result1.GetValue<string>("mdtypeid") == "00000" ? "" : result1.GetValue<string>("mdfullname");
                result1["menid"] = result1.GetValue<string>("mdtypeid") == "" || result1.GetValue<string>("mdtypeid") == "00000" ? "" : result1.GetValue<string>("mdtypeid");
                result1["operator"] = UserInfo.UserID;
                action1.PageParams = result1;
                #endregion
                action1.ExecuteMDI();
            };
            formAction.ExecuteModal();
        }
    }
}
